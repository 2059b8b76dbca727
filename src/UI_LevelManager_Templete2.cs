using UnityEngine;
using UnityEngine.SceneManagement; // Allow the script to use scene manager commands
using UnityEngine.UI;

public class UI_LevelManager_Templete2 : MonoBehaviour 
{
	public Sprite[] NormalImages; // Create sprite array for storing normal levels images
	public GameObject lockedDialog; // Create game object for storing dialog for locked levels
	public GameObject Level_Image_Display; // Create game object for storing level image
	public GameObject music; // Create game object for storing music for background
	void Update() // Update Method 
	{
		if(mainMenuCanvas.sound==false) // Checking sound flag variable of main menu canvas is false or not
		{
			Camera.main.GetComponent<AudioSource>().volume=0; // If sound flag is false then set camera audio volume as 0
		}
		else
		{
			Camera.main.GetComponent<AudioSource>().volume=1; // Else set the camera audio volume as 1
		}
		
		if(mainMenuCanvas.music==false) // Checking music flag variable of main menu canvas is false or not
		{
			music.SetActive(false); // If music flag is false then set music object state as false to diable
		}
		else
		{
			music.SetActive(true); // Else set the music object state as true to enable
		}
	}
	void Start () 
	{	
		// Selection always restarts at level 1 when this scene opens, whatever level was last
		// played.
		PlayerPrefs.SetInt("LevelNo",1);  //Setting player prefence level number as 1
		// PlayerPrefs returns 0 for a missing key, so a first run is treated as one unlocked
		// level.
		if(PlayerPrefs.GetInt("UnLockedLevels")==0) { // Checking player prefence unlocked levels is equal to 0 or not
			PlayerPrefs.SetInt("UnLockedLevels",1); // If player prefence unlocked levels is equal to 0 then set as 1
		}
		// Level 1 is always unlocked after the step above, so the lock overlay starts hidden.
		if(PlayerPrefs.GetInt("UnLockedLevels")>=PlayerPrefs.GetInt("LevelNo")) // Checking player prefence unlocked levels are greater than or equal to selected level number or not
		{
		// Child 0 of the level image is the lock overlay; its enabled state is what OnSelect later
		// reads to allow play.
		Level_Image_Display.transform.GetChild(0).GetComponent<Image>().enabled=false; // If unlocked levels number is greater than or equal to selected level number then level is unlocked so, set the locked image display as false which will unlock the level
		}	
	}
	 
	public void OnForward(AudioClip ButtonSound) // Method for setting level number by clicking on forward
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound); // Play button sound when clicking forward
		// Ten levels are assumed; NormalImages needs at least 10 sprites or the index below goes
		// out of range.
		if(PlayerPrefs.GetInt("LevelNo")<10)  // Checking selected level number is less than 10 or not
		{
			PlayerPrefs.SetInt("LevelNo",PlayerPrefs.GetInt("LevelNo")+1); // If selected level number is less than 10 then increment it by 1
			// Level numbers are 1-based and the sprite array is 0-based, so level 3 uses
			// NormalImages[2].
			Level_Image_Display.GetComponent<Image>().sprite=NormalImages[PlayerPrefs.GetInt("LevelNo") - 1]; // Show level image of the currently selected level from array on level image display
			LevelLock(); // Call LevelLock method
		}
	}

	public void OnBackward (AudioClip ButtonSound) // Method for setting level number by clicking on backward
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound); // Play button sound when clicking backward
		// Level 1 is the lower bound, so the index below never drops under 0.
		if(PlayerPrefs.GetInt("LevelNo")>1) // Checking selected level number is greater than 1 or not
		{
			PlayerPrefs.SetInt("LevelNo",PlayerPrefs.GetInt("LevelNo")-1); // If currently selected level number is greater than 1 then decrement by 1
			Level_Image_Display.GetComponent<Image>().sprite=NormalImages[PlayerPrefs.GetInt("LevelNo") - 1]; // Show level image of the currently selected level from array on level image display
			LevelLock();  // Call LevelLock method
		}
	}

	public void OnSelect (AudioClip ButtonSound) // Method for loading scene by clicking on Play button
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound); // Play button sound when clicking Play
		// This looks up the lock overlay by name, so it must be the object called "Level_Locked"
		// that LevelLock toggles.
		if(GameObject.Find("Level_Locked").GetComponent<Image>().enabled==false) // Checking of level_locked game object image display state is false or not.
		{	
			Application.LoadLevel("ControlSellection"); // If game object display state is false then load Control Selection
			// The ad is requested after the scene load call; the load only completes at the end of
			// the frame, so both ad calls still run.
			AdmobAd.Instance().ShowInterstitialAd(); // Show interstitial ad
			// Preloads the next interstitial so one is ready the next time an ad is shown.
			AdmobAd.Instance().LoadInterstitialAd (true); // Allow loading interstitial ad for next full screen add
		}
		else
		{
			lockedDialog.SetActive(true); // Else enable locked dialog 
		}
	}

	void LevelLock() // Method for unlock level image according to currently selected level
	{
		// Re-run on every level change so the overlay always matches the currently selected level.
		if(PlayerPrefs.GetInt("UnLockedLevels")>=PlayerPrefs.GetInt("LevelNo")) // Checking unlocked level integer variable is greater than or equal to currently selected level number or not
		{
			Level_Image_Display.transform.GetChild(0).GetComponent<Image>().enabled=false; // If currently unlocked level number is greater than or equal to currently selected level number then hide level lock display image.
		}
		else
		{
			Level_Image_Display.transform.GetChild(0).GetComponent<Image>().enabled=true; // Esle if currently unlocked level number is less than the currently selected level number then show level lock display image
		}
	}
	
	public void OnBack(AudioClip ButtonSound) // Method for loading scene by clicking on Back button
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound); // Play button sound when clicking Back
		// Scene index 0 in the build settings must be the main menu.
		Application.LoadLevel(0); // Load scene at index 0 that is Main Menu scene
	}
	
	public void OnOK(AudioClip ButtonSound) // Method for disabling dialog by clicking on ok button
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound); // Play button sound when clicking Ok
		lockedDialog.SetActive(false); // Set the locked dialog to disable
	}
	}
