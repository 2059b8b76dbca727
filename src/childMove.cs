/*
 * Walks this object forward two units per second, in local space, with its kid animation at 0.75
 * speed once the bus has parked anywhere. Both branches do the same thing, so either flag triggers
 * the walk.
 */
using UnityEngine;

public class childMove : MonoBehaviour
{
    void Start()
    {
    }
    void Update()
    {
        if (busDrive.parkOther==true)
        {
            transform.Translate(Vector3.forward * 2 * Time.deltaTime);
            GetComponent<Animation>()["kidAnimation"].speed = .75f;
            GetComponent<Animation>().Play("kidAnimation");
        }
        else if(busDrive.parkSchool==true)
        {
            transform.Translate(Vector3.forward * 2 * Time.deltaTime);
            GetComponent<Animation>()["kidAnimation"].speed = .75f;
            GetComponent<Animation>().Play("kidAnimation");
        }
    }
}
