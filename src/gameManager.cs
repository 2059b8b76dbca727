using UnityEngine;

/// <summary>
/// Static result flags read by gameCanvas; TimerScript sets fail.
/// </summary>
public class gameManager : MonoBehaviour
{
    static public bool pass;
    static public bool fail;
    bool parked;
    void Start()
    {
        // Statics survive scene loads, so a restarted level starts with neither result.
        pass = false;
        fail = false;
    }


    void Update()
    {
        // The level is won once, when the bus first parks at its objective.
        if (parked == false && (busDrive.parkSchool || busDrive.parkOther))
        {
            parked = true;
            pass = true;
        }
    }
}
