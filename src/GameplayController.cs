/*
 * Runs one gameplay scene. It reads the chosen level and vehicle rank from PlayerPrefs and
 * activates that level's objects. It then either plays the level's start animation or places the
 * player vehicle and shows the objective screen. The countdown in Update runs only after
 * WaitingFlag is cleared, and reaching zero opens the failed screen once. Screen methods pause and
 * resume play through Time.timeScale, which also freezes the countdown because it subtracts
 * Time.deltaTime. The completion, failed, pause, restart and menu paths show an interstitial
 * through a rotating ad counter.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

using DG.Tweening;

public class GameplayController : MonoBehaviour {

	/// <summary>
	/// Static, so the ad rotation position persists across scene reloads within a run; ShowAds
	/// cycles it 0, 1, 2 and back to 0.
	/// </summary>
	public static int currentAddnum = 0;
	//for level 
	public GameObject[] Levels;
	public LevelInfo[] LevelsInfoArray;
	public LevelInfo SelectedLevel;
	public GameObject SelectedPlayer;
	public GameObject SelectedCar;
	public GameObject oponentPlayer;
	public GameObject[] players;
	public int CurrentLevel;
	public int CurrentPlayerIndex;
	public Text TimerText;
	/// <summary>
	/// Holds this value until SetTimer copies the level's end time in Start.
	/// </summary>
	private float currentTimeRemaning = 1f;
	public GameObject levelFailedScreen;
	public GameObject levelCompleteScreen;
	public GameObject levelPauseScreen;
	//object screen
	public GameObject levelObjectiveScreen;
	public Text levelObjectiveText;
	/// <summary>
	/// While true, the countdown in Update is frozen; Start sets it and initFurtherLevelObjects
	/// clears it.
	/// </summary>
	public bool WaitingFlag;


	public GameObject skipButton;
	int ExpertyLevel;
	public GameObject Cam;
	public int CurrentVehicleIndex;
	public Material busmaterial;
	public Texture busdirtytexture;
	public Texture busCleanTexture;
	public SoundManager sm;
	/// <summary>
	/// Makes the failed screen open once after the timer reaches zero, instead of every frame.
	/// </summary>
	public bool flag = false;

	void Start () {
		sm.MainMenuSoundPlay ();
		ExpertyLevel = PlayerPrefs.GetInt ("ExpertyLevel");
		// Holds this index only until initPlayer, if it runs, overwrites it with the level's own
		// vehicleIndex.
		CurrentVehicleIndex = ExpertyLevel;
		WaitingFlag = true;
		Time.timeScale = 1;
		// initLevel must run first because every later call reads SelectedLevel.
		initLevel ();
		SetLevelTextObjective ();
		SetTimer ();
		if (SelectedLevel.havestartAnimation == true) {
			initStartAnimation ();
		} else {
			initFurtherLevelObjects ();
		}
        SetCamAngle();
		if (SelectedLevel.isSetMaterail == true) {
			SetMaterial ();
		}
		if (SelectedLevel.attachCarriage == true) {
			AttachCarriage ();
		}

	}

	public void SetMaterial(){

		// Index 1 swaps the texture on a shared material asset, so every renderer using
		// busmaterial changes; other indices assign the level's material for that index to the
		// renderer three children deep in SelectedPlayer.
		if (CurrentVehicleIndex == 0) {
			Debug.Log ("car Material set");
			 SelectedPlayer.transform.GetChild (0).GetChild (0).GetChild(0).GetComponent<Renderer>().sharedMaterial  = SelectedLevel.MaterailArray[CurrentVehicleIndex];
		} else if (CurrentVehicleIndex == 1) {
			Debug.Log ("bus Material set");
			busmaterial.mainTexture = busdirtytexture;
		} else {
			SelectedPlayer.transform.GetChild (0).GetChild (0).GetChild(0).GetComponent<Renderer>().sharedMaterial  = SelectedLevel.MaterailArray[CurrentVehicleIndex];
		}
			

	}

	public void AttachCarriage(){
	
		SelectedPlayer.transform.GetChild (0).gameObject.SetActive (true);
	}

	/// <summary>
	/// Places the player and shows the objective screen, which pauses time; clearing WaitingFlag
	/// lets the countdown start once that screen is dismissed.
	/// </summary>
	public void initFurtherLevelObjects(){
		SelectedLevel.waitForStartAnimation = 5f;
		skipButton.gameObject.SetActive (false);
		initPlayer ();
		EnableLevelObjectiveScreen ();
		WaitingFlag = false;
	}


	void Update () {
		if (!WaitingFlag) {
			currentTimeRemaning -= Time.deltaTime;
		}

		if (currentTimeRemaning <= 0) {
			Debug.Log ("currentTime is" + currentTimeRemaning);
			if (!flag) {
				ShowLevelFailedScreen ();
				flag = true;
			}
		} else {
			// Example: at 125.37 seconds, minutes is (int)125.37 / 60 = 2 and seconds is 5.37
			// formatted to one decimal, so the text reads 2:5.4.
			string minutes = ((int) currentTimeRemaning / 60).ToString();
			string seconds = (currentTimeRemaning % 60).ToString("f1");
			TimerText.text = minutes+ ":" + seconds+string.Empty;
		}
	}

	void initLevel(){
		CurrentLevel = PlayerPrefs.GetInt ("SelectedLevel");
		// Levels is indexed alongside LevelsInfoArray, so it needs at least as many entries; if
		// the saved index matches none, every level is hidden and SelectedLevel keeps its
		// inspector value.
		for (int i = 0; i < LevelsInfoArray.Length; i++) {
			if (i == CurrentLevel) {
				Levels [i].gameObject.SetActive (true);
				SelectedLevel = LevelsInfoArray [CurrentLevel];
			} else {
				Levels [i].gameObject.SetActive (false);
			}
		}


	}
	public void initStartAnimation(){
		SelectedLevel.LevelStartAnimation.gameObject.SetActive (true);
	}
	public void initPlayer(){

		CurrentVehicleIndex = SelectedLevel.vehicleIndex;
		Debug.Log ("Vehicle index is" + CurrentVehicleIndex);
		// Activates the vehicle in players at the level's vehicleIndex and moves it to the level's
		// start transform.
		players [CurrentVehicleIndex].gameObject.SetActive (true);
		SelectedPlayer = players [CurrentVehicleIndex].gameObject;
		SelectedPlayer.transform.position = SelectedLevel.CarStartPostion.transform.position;
		SelectedPlayer.transform.rotation = SelectedLevel.CarStartPostion.transform.rotation;
	}
	 public void SetTimer(){
		Debug.Log ("Timer is set");
			currentTimeRemaning = SelectedLevel.levelEndTime;

	}

	void SetLevelTextObjective(){
		levelObjectiveText.text = SelectedLevel.LevelObjectiveText;
	}

	public void EnableLevelObjects(){
		
		for (int i = 0; i < SelectedLevel.levelEnableObjects.Length; i++) {
			SelectedLevel.levelEnableObjects [i].gameObject.SetActive (true);
		}
	}


	public void DisableLevelObjects(){
		for (int i = 0; i < SelectedLevel.levelDisAbleObjects.Length; i++) {
			Debug.Log ("Disable objects");
			SelectedLevel.levelDisAbleObjects [i].gameObject.SetActive (false);
		}
	}



	public void ShowLevelFailedScreen(){
		sm.LevelFailedSoundPlay ();
		Debug.Log ("level failed form gpc");
		levelFailedScreen.gameObject.SetActive (true);
		ShowAds ();
		Time.timeScale = 0;
	}


	public void ShowLevelCompelteScreen(){
		sm.LevelCompleteSoundPlay ();
		Debug.Log ("level complete form gpc");
		Debug.Log ("in level compelte Screen");
		levelCompleteScreen.gameObject.SetActive (true);
		int CurrentLevel = PlayerPrefs.GetInt ("SelectedLevel");
		int LevelBeginner = PlayerPrefs.GetInt ("LevelLockBiggner");

		// Unlocks one more level only when the finished level is at or past the stored unlock
		// count, capped at 10; e.g. count 3 and level 3 gives 4, while replaying level 1 leaves 3.
		if (CurrentLevel >= LevelBeginner) {
			if (LevelBeginner < 10) {
				LevelBeginner++;
				Debug.Log ("LevelUnlock for biggner");
				PlayerPrefs.SetInt ("LevelLockBiggner", LevelBeginner);
			}

		}

		ShowAds();
		Time.timeScale = 0;
	}
	public void NextLevelClick(){
		int CurrentLevel = PlayerPrefs.GetInt ("SelectedLevel");

		// Stored levels of 10 or more become 9, and others advance by one (4 becomes 5); the
		// reloaded Gameplay scene then reads the new value in Start.
		if (CurrentLevel >= 10) {
			CurrentLevel = 9;
		} else {
			CurrentLevel++;
		}

		PlayerPrefs.SetInt ("SelectedLevel", CurrentLevel);
		Application.LoadLevel("Gameplay");
	}

	public void ShowPauseScreen(){
		
		ShowAds ();
		levelPauseScreen.gameObject.SetActive (true);
		Time.timeScale = 0;
	}


	public void ResumeClick(){
		levelPauseScreen.gameObject.SetActive (false);
		Time.timeScale = 1;
	}

	public void LevelRestart(){
		ShowAds();
		// Time.timeScale persists across scene loads, so it is restored before the current scene
		// reloads.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}


	public void BackToMainMenu(){
		Debug.Log ("BacktoMainMnu");
		ShowAds();
		Application.LoadLevel ("MainMenu");
	}

	public void EnableLevelObjectiveScreen(){
		levelObjectiveScreen.gameObject.SetActive (true);
		Time.timeScale = 0;
	}
	public void DisableLevelObjectiveScreen(){
		levelObjectiveScreen.gameObject.SetActive (false);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Ends the start animation and shows the objective screen, which keeps time paused until
	/// DisableLevelObjectiveScreen runs.
	/// </summary>
	public void StartAnimationTrigger(){

		SelectedLevel.LevelStartAnimation.gameObject.SetActive (false);
		EnableLevelObjectiveScreen ();
	}




	/// <summary>
	/// Each call shows one interstitial: counter 0 shows the first kind, 1 the second, and anything
	/// else the third, which also resets the counter to 0.
	/// </summary>
	public void ShowAds(){
		if (currentAddnum == 0) {
			Debug.Log ("Show AdmobInter");
			AdsInitializerMainScript.showAdmobInter ();
			currentAddnum++;
		} else if (currentAddnum == 1) {
			Debug.Log ("Show UnityAd");
			AdsInitializerMainScript.showUnityAds ();
			currentAddnum++;
		} else {
			Debug.Log ("Show ChartBoost");
			AdsInitializerMainScript.showChartBoostInterstitial ();
			currentAddnum = 0;
		}
	}





	public void ResetPlayer()
	{
		// Lifts SelectedCar 5 units and keeps only its yaw, setting it upright where it stands.
		SelectedCar.transform.position = new Vector3 (SelectedCar.transform.position.x, SelectedCar.transform.position.y + 5, SelectedCar.transform.position.z);
		SelectedCar.transform.rotation = Quaternion.Euler(0, SelectedCar.transform.eulerAngles.y, 0);
	}

	public void LevelEnableObjectsAfterCutScene()
	{
		// Re-activates the objects that DisableLevelObjects hides, using the same
		// levelDisAbleObjects list.
		for (int i = 0; i < SelectedLevel.levelDisAbleObjects.Length; i++) {
			SelectedLevel.levelDisAbleObjects [i].gameObject.SetActive (true);
		}
	}
	/// <summary>
	/// Hides the cut scene, runs the normal player setup and restores the objects hidden for the
	/// cut scene.
	/// </summary>
	public void SkipCutScene(){
		SelectedLevel.cutScene.gameObject.SetActive (false);
		SelectedLevel.waitForStartAnimation = 5f;
		initFurtherLevelObjects ();
		LevelEnableObjectsAfterCutScene ();
		skipButton.gameObject.SetActive (false);
	}

    public void SetCamAngle()
    {
    }
	public void stopBackGroundMusic(){
		sm.MainMenuSoundStop ();
	}
	public void PlayBackGroundMusic(){
		sm.MainMenuSoundPlay ();
	}
}
