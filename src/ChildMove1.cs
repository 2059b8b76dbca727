/*
 * Once busDrive.parkSchool is set, walks this object forward two units per second while its kid
 * animation plays.
 */
using UnityEngine;

public class ChildMove1 : MonoBehaviour
{
    void Start()
    {
    }
    void Update()
    {
        if (busDrive.parkSchool==true)
        {
            transform.Translate(Vector3.forward * 2 * Time.deltaTime);
            GetComponent<Animation>()["kidAnimation"].speed = .75f;
            GetComponent<Animation>().Play("kidAnimation");
        }
    }
}
