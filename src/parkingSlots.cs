/*
 * Empty component with no fields; attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class parkingSlots : MonoBehaviour 
{
	void Start () 
	{
	
	}

	void Update () 
	{
	}
}
