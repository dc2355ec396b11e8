/*
 * Runs the main menu by switching which panel GameObject is active. Several buttons play the
 * SoundManager click sound, and two buttons open store pages.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MAinMenuHandler : MonoBehaviour {

	public GameObject levelSelection;
	public GameObject MainMenu;
	public GameObject[] LevelsArray;
    public GameObject ExpertyLevelScreen;
    public levelSelectionController lSC;
	public SoundManager sm;
	// Use this for initialization
	void Start () {
		// Start looks up sm, so a SoundManager must be in the scene before any handler that plays
		// a click sound runs.
		sm = FindObjectOfType<SoundManager> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void PlayClick(){
		sm.ButtonClickSoundPlay ();
		MainMenu.gameObject.SetActive (false);
		levelSelection.gameObject.SetActive (true);
    }

	public void RateUSClick(){
		sm.ButtonClickSoundPlay ();
		Debug.Log ("Rate us click");
		// Builds a market URI from the app's bundle identifier so the device opens this app's
		// store listing.
		Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
	}

	public void MoreAppsClick(){
		sm.ButtonClickSoundPlay ();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Publisher");
    }

	public void ExitGame(){
		Application.Quit ();
	}

    public void SetExpertyLevel(int index)
    {
        // Saves the chosen index in PlayerPrefs under ExpertyLevel, then leaves the experty screen
        // for level selection. No click sound is played.
        PlayerPrefs.SetInt("ExpertyLevel", index);
        ExpertyLevelScreen.gameObject.SetActive(false);
        Debug.Log("ExpertyLevelSet is"+index);
        levelSelection.gameObject.SetActive (true);
    }

	public void BackToMainMenu(){
		sm.ButtonClickSoundPlay ();
		ExpertyLevelScreen.gameObject.SetActive (false);
		AdsInitializerMainScript.showChartBoostInterstitial ();
		MainMenu.gameObject.SetActive (true);
	}
}
