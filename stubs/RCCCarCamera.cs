// Stand-in for the car camera of a third-party car controller: nothing is rendered, it only holds
// the car it follows.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
}
