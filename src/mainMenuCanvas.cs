/*
 * Runs the main menu. Each button handler plays a click clip through the main camera's
 * AudioSource, swaps a pair of on/off toggle objects, and sets the static music or sound flag.
 * Update re-applies those flags every frame to the background music object and the camera volume.
 * An interstitial ad is loaded at start and reloaded after each one shown.
 */
using UnityEngine;
using UnityEngine.UI;
public class mainMenuCanvas : MonoBehaviour
{
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject musicOn;
	public GameObject musicOff;
	public GameObject BGmusic;
	public GameObject quitBox;
	/// <summary>
	/// Static, so the choice outlives this menu instance for the rest of the run; nothing here
	/// saves it between launches.
	/// </summary>
	public static bool music = true;
	public static bool sound = true;
	void Start ()
	{
		// Loads an ad up front so pressNo has one ready to show.
		AdmobAd.Instance ().LoadInterstitialAd(true);
	}
	void Update ()
	{
		// GetKey stays true while the key is held, so holding escape keeps re-opening the quit
		// box.
		if (Input.GetKey ("escape")) 
		{
			quitBox.SetActive (true);
		}
		// This only ever turns music off, and pressMusicOn is what re-enables it, so reloading
		// this scene with music false keeps BGmusic hidden.
		if (music == false) 
		{
			BGmusic.SetActive (false);
		}
		// The camera volume is forced from the flag every frame, so toggling sound needs nothing
		// else.
		if (sound == false) 
		{
			Camera.main.GetComponent<AudioSource> ().volume = 0;
		} 
		else 
		{
			Camera.main.GetComponent<AudioSource> ().volume = 1;
		}
	}
	public void pressPlay(AudioClip ButtonSound)
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot(ButtonSound);
		// Loads the scene at build index 1.
		Application.LoadLevel (1);
	}
	public void pressSoundOff(AudioClip ButtonSound)
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot(ButtonSound);
		soundOff.SetActive (false);
		soundOn.SetActive (true);
		sound = false;
	}
	public void pressSoundOn(AudioClip ButtonSound)
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot(ButtonSound);
		soundOn.SetActive (false);
		soundOff.SetActive (true);
		sound = true;
	}
	/// <summary>
	/// Takes no clip, so turning music off plays no click.
	/// </summary>
	public void pressMusicOff()
	{
		musicOff.SetActive (false);
		musicOn.SetActive (true);
		BGmusic.SetActive (false);
		music = false;
	}
	public void pressMusicOn(AudioClip ButtonSound)
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot(ButtonSound);
		musicOn.SetActive (false);
		musicOff.SetActive (true);
		BGmusic.SetActive (true);
		music = true;
	}
	public void pressMoreApps(AudioClip ButtonSound)
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot(ButtonSound);
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}
	public void pressYes(AudioClip ButtonSound)
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot(ButtonSound);
		Application.Quit ();
	}
	public void pressNo(AudioClip ButtonSound)
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot(ButtonSound);		
		// Shows the ad loaded earlier, then starts loading the next one for a later press.
		AdmobAd.Instance ().ShowInterstitialAd();
		AdmobAd.Instance ().LoadInterstitialAd(true);
		quitBox.SetActive (false);
	}
	public void pressRateUs(AudioClip ButtonSound)
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot(ButtonSound);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.schoolbus");
	}
}
