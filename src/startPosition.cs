/*
 * Places the bus at one of five spawn markers chosen from the saved LevelNo, with levels n and n+5
 * sharing a marker and turn.
 */
using UnityEngine;

public class startPosition : MonoBehaviour
{
	public GameObject pos1;
	public GameObject pos2;
	public GameObject pos3;
	public GameObject pos4;
	public GameObject pos5;

	public GameObject bus;

	private int levelNumber;


	void Start ()
	{
		levelNumber = PlayerPrefs.GetInt ("LevelNo");
		// Default spot, kept when LevelNo matches no branch, including the 0 returned for an unset
		// key.
		bus.transform.position = pos1.transform.position;
		// Example: LevelNo 7 matches the second branch, which moves the bus to pos2 and turns it
		// 270 degrees about Y.
		if (levelNumber == 1 || levelNumber == 6) 
		{
			bus.transform.position = pos1.transform.position;
			// Rotate adds to the bus's rotation in the scene rather than setting an absolute
			// heading.
			bus.transform.Rotate(new Vector3(0,180,0));
		}
		if (levelNumber == 2 || levelNumber == 7) 
		{
			bus.transform.position = pos2.transform.position;
			bus.transform.Rotate(new Vector3(0,270,0));
		}
		if (levelNumber == 3 || levelNumber == 8) 
		{
			bus.transform.position = pos3.transform.position;
			bus.transform.Rotate(new Vector3(0,270,0));
		}
		if (levelNumber == 4 || levelNumber == 9) 
		{
			bus.transform.position = pos4.transform.position;
			bus.transform.Rotate(new Vector3(0,180,0));
		}
		if (levelNumber == 5 || levelNumber == 10)  
		{
			bus.transform.position = pos5.transform.position;
			bus.transform.Rotate(new Vector3(0,90,0));
		}
	}
	void Update () 
	{
	}
}
