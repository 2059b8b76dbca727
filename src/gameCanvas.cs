/*
 * Runs the in-game HUD: each frame it mirrors the main-menu sound flag onto the camera audio and
 * watches gameManager's pass and fail flags. When either is set, it swaps the running canvas
 * (RCanvas) for the result canvas. Pause and resume work through Time.timeScale, and the other
 * buttons reload scenes.
 */
using UnityEngine;

public class gameCanvas : MonoBehaviour {

    public GameObject RCanvas;
    public GameObject canvas;
    public GameObject completePanel;
    public GameObject failPanel;
    public GameObject pausePanel;
    /// <summary>
    /// Limits interstitials to the first pass or fail after Start.
    /// </summary>
    bool showAd;
    public static bool pause;


    // Use this for initialization
    void Start()
    {
        showAd = true;
        pause = false;
        // Preloads an interstitial so one is ready when the level ends.
        AdmobAd.Instance().LoadInterstitialAd(true);
        
    }
    void Update()
    {
        if (mainMenuCanvas.sound == false)
        {
            Camera.main.GetComponent<AudioSource>().volume = 0;
        }
        else
        {
            Camera.main.GetComponent<AudioSource>().volume = 1;
        }
        if (gameManager.pass==true)
        {
            if(showAd==true)
            {
                AdmobAd.Instance().ShowInterstitialAd();
                AdmobAd.Instance().LoadInterstitialAd(true);
                showAd = false;
            }
            RCanvas.SetActive(false);
            canvas.SetActive(true);
            completePanel.SetActive(true);
            // Unlocks one more level only when the level just beaten is the highest unlocked one.
            // For example, UnLockedLevels 3 with LevelNo 3 becomes 4, while replaying level 2
            // leaves it at 3.
            if(PlayerPrefs.GetInt("UnLockedLevels") <= PlayerPrefs.GetInt("LevelNo"))
            {
                PlayerPrefs.SetInt("UnLockedLevels",PlayerPrefs.GetInt("UnLockedLevels") + 1);
            }
            // Clearing the flag makes this branch run once per pass.
            gameManager.pass = false;
        }
        
        else if (gameManager.fail==true)
        {
            // The fail flag is never cleared here, so these panels are re-enabled every frame
            // while it stays set.
            if (showAd == true)
            {
                AdmobAd.Instance().ShowInterstitialAd();
                AdmobAd.Instance().LoadInterstitialAd(true);
                showAd = false;
            }
            RCanvas.SetActive(false);
            canvas.SetActive(true);
            failPanel.SetActive(true);
        }
    }
    public void OnPressPause(AudioClip ButtonSound)
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        pause = true;
        RCanvas.SetActive(false);
        canvas.SetActive(true);
        pausePanel.SetActive(true);
        // Freezes physics and deltaTime-driven movement, including the timer. OnResume and
        // OnRestartFail set the scale back to 1.
        Time.timeScale = 0;


    }
    public void OnNext(AudioClip ButtonSound)
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        // Moves to the next level number and plays it directly, since level selection's Start resets
        // LevelNo to 1.
        PlayerPrefs.SetInt("LevelNo",PlayerPrefs.GetInt("LevelNo") + 1);
        Application.LoadLevel("GamePlay");
        Debug.Log("LE LE LE"+ PlayerPrefs.GetInt("LevelNo"));
    }
    public void OnMenu(AudioClip ButtonSound)
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd(true);
        Application.LoadLevel("mainMenu");

    }
    public void OnRestartPass(AudioClip ButtonSound)
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        Application.LoadLevel("GamePlay");

    }
    public void OnRestartFail(AudioClip ButtonSound)
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        Time.timeScale = 1;
        Application.LoadLevel("GamePlay");
    }
    public void OnResume(AudioClip ButtonSound)
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        canvas.SetActive(false);
        pausePanel.SetActive(false);
        RCanvas.SetActive(true);
        pause = false;
        Time.timeScale = 1;
    }
}
