/*
 * Sets static flags when the bus enters an objective-tagged trigger: parkSchool for one named
 * ParkingS, parkOther for any other. Child walkers poll these flags, and Start clears both.
 */
using UnityEngine;

public class busDrive : MonoBehaviour
{
    static public bool parkOther;
    static public bool parkSchool;
    void Start()
    {
        parkSchool = false;
        parkOther = false;
    }


    void Update()
    {
    }
    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag=="objective")
        {
            if(other.gameObject.name=="ParkingS")
            {
                parkSchool=true;
            }
            else
            {
                parkOther = true;
            }
        }
    }
}
