/*
 * Activates one of two buses, hides the other and points the RCC camera at it. Because level is
 * fixed at 6, Start always picks bus2.
 */
using UnityEngine;

public class busManager : MonoBehaviour
{
    public RCCCarCamera cam;
    public GameObject bus1;
    public GameObject bus2;
    private int level = 6;
    void Start()
    {
        if (level > 5)
        {
            bus1.SetActive(false);
            cam.playerCar = bus2.transform;
        }
        else
        {
            
            bus2.SetActive(false);
            cam.playerCar = bus1.transform;
        }
    }

    
    void Update()
    {

    }
}
