using UnityEngine;
using UnityEngine.UI;

//script for timer called in gamePlay objects
public class TimerScript : MonoBehaviour {
    public static float sec;
    private int min;
    public Text Timer_Text;
    public bool startime;
    // Use this for initialization
    void Start()
    {
        sec = 60;
        min = 3;
    }

    // Update is called once per frame
    void Update()
    {
        if (startime == true)
        {
            //timer countdown.
            sec -= Time.deltaTime;
            // Flooring makes the rollover fire once under a whole second, so the display shows 1
            // and then jumps to the next minute at 60.
            if (Mathf.Floor(sec) <= 0)
            {
                sec = 60;
                min -= 1;
            }

            // Seconds are not zero-padded, so 2 minutes 5 seconds shows as "2:5".
            Timer_Text.text = min.ToString() + ":" + Mathf.Floor(sec).ToString();

            // if u time limit is over .
            if (min < 0)
            {
                // Starting at 3 minutes with a rolling 60, min turns negative only after about
                // four minutes of counting, and fail is set every frame from then on.
                gameManager.fail = true;
            }
        }

    }
}
