/*
 * Plays the game end to end through Host.Run by feeding it command lines, then checks the exact
 * logged lines and the engine state left afterwards. Play points the console at a fresh writer and
 * runs the host to the end of its input. PlayerPrefs, Time.timeScale, the engine clock and static
 * ad fields all outlive a run, so several tests set them before playing. The last scene stays
 * loaded after a run, which lets tests call controller methods on it directly.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Android;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine's state (time, loaded scene, PlayerPrefs) is shared: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	/// Runs the host on these command lines and returns what the player saw and heard.
	static string Play (params string[] lines) {
		StringWriter output = new StringWriter ();
		// Debug.Log goes through Console.WriteLine, so every logged line lands in this writer. The
		// console is not restored afterwards.
		Console.SetOut (output);
		Host.Run (new StringReader (string.Join ("\n", lines)));
		return output.ToString ();
	}

	/// Starts the level from the menu, closes its objective screen, then runs the lines.
	static string PlayLevel (int level, params string[] lines) {
		PlayerPrefs.SetInt ("LevelLockBiggner", level);
		// PlayClick shows levelSelection, without which the host could not reach LevelClick.
		// Setting the unlock to the level first keeps LevelClick from refusing it.
		return Play (new [] { "PlayClick", "LevelClick " + level, "DisableLevelObjectiveScreen" }.Concat (lines).ToArray ());
	}

	static GameObject Find (string name) {
		return Engine.objects.Find (o => o.name == name);
	}

	static int Count (string output, string line) {
		// Counts whole lines only, after splitting on \n.
		return output.Split ('\n').Count (l => l == line);
	}

	[Fact]
	public void TheMenuStartsTheAdsAndInitializesUnityAdsOnce () {
		string output = Play ("PlayClick", "LevelClick 0", "BackToMainMenu");
		// One banner is shown for each MainMenu load: once at the start and again after
		// BackToMainMenu.
		Assert.Equal (2, Count (output, "AdMob banner YOUR_ADMOB_BANNER_UNIT_ID shown at the Top"));
		Assert.Contains ("Scene MainMenu loaded\nAdMob banner YOUR_ADMOB_BANNER_UNIT_ID destroyed\nAdMob banner YOUR_ADMOB_BANNER_UNIT_ID shown at the Top\n", output);
		Assert.True (AdsInitializerMainScript.interstitial.IsLoaded ());
		Assert.Equal (2, Count (output, "Chartboost mediation AdMob 1.0"));
		Assert.True (Advertisement.isInitialized);
		// The count is at most one because the stub's isInitialized is static, so a test run
		// earlier in the same process may already have set it.
		Assert.True (Count (output, "Unity Ads initialized for YOUR_UNITY_ADS_GAME_ID, test mode False") <= 1);
	}

	[Fact]
	public void PlayOpensLevelSelectionAndTheDifficultyIsSaved () {
		string output = Play ("PlayClick", "SetExpertyLevel 1");
		Assert.Contains ("ButtonClickSound plays\nMainMenu hidden\nlevelSelection shown\nExpertyLevelSet is1\n", output);
		Assert.Equal (1, PlayerPrefs.GetInt ("ExpertyLevel"));
	}

	[Fact]
	public void RateUsAndMoreAppsOpenTheStore () {
		string output = Play ("RateUSClick", "MoreAppsClick");
		Assert.Contains ("Opening URL market://details?id=com.sample.drivinggame\n", output);
		Assert.Contains ("Opening URL https://play.google.com/store/apps/developer?id=Sample+Publisher\n", output);
	}

	[Fact]
	public void BackToTheMenuShowsAChartboostInterstitial () {
		Assert.Contains ("Chartboost interstitial shown at Default\nMainMenu shown\n", Play ("PlayClick", "BackToMainMenu"));
	}

	[Fact]
	public void ExitQuitsAndNoCommandRunsAfterIt () {
		// Quit sets Engine.quit, so the loop in Host.Run ends before reading PlayClick, and
		// nothing follows the quit line.
		Assert.EndsWith ("Application quit\n", Play ("ExitGame", "PlayClick"));
	}

	[Fact]
	public void UnknownCommandsAndObjectsAreSaidAndTheGameGoesOn () {
		// Runs each failing path of the host's commands in turn: no matching method, a non-integer
		// argument and an unknown object name. PlayClick still works after them.
		string output = Play ("Fly", "LevelClick x", "enter Nowhere Player", "PlayClick");
		Assert.Contains ("No active object has Fly\nUnknown command: LevelClick x\nNo object named Nowhere\nButtonClickSound plays\nMainMenu hidden\n", output);
	}

	[Fact]
	public void ALockedLevelStaysShutWhileAnUnlockedOneStartsPaused () {
		PlayerPrefs.SetInt ("LevelLockBiggner", 1);
		// LevelClick 2 is refused because 2 is above the unlocked 1, so Gameplay loads only once,
		// for level 1 with its start point at x = 100. Its 90 seconds show as 1:30.0 and stay
		// there while the objective screen is up; one second after closing it the timer reads
		// 1:29.0.
		string output = Play ("PlayClick", "LevelClick 2", "LevelClick 1", "wait 1", "look", "DisableLevelObjectiveScreen", "wait 1", "look");
		Assert.Equal (1, Count (output, "Scene Gameplay loaded"));
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedLevel"));
		Assert.Contains ("Level 0 hidden\nLevel 2 hidden\n", output);
		Assert.Contains ("TimerText: 1:30.0\nlevelObjectiveText: Join the carriage and work the machine\n", output);
		Assert.Contains ("TimerText: 1:29.0\n", output);
		Assert.Equal (100, Find ("Bus").transform.position.x);
	}

	[Fact]
	public void RunningOutOfTimeFailsTheLevelOnceAndStopsTime () {
		// Level 0 allows 60 s, and 590 frames of 0.1 s leave 0:1.0. The next 2 s run past zero,
		// yet the failure is logged only once and time stops.
		string output = PlayLevel (0, "wait 59", "look", "wait 2");
		Assert.Contains ("TimerText: 0:1.0\n", output);
		Assert.Equal (1, Count (output, "level failed form gpc"));
		Assert.Contains ("levelFailedScreen shown\n", output);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void ThePlayerAtTheDestinationCompletesTheLevelAndATrainFailsIt () {
		Assert.Contains ("levelCompleteScreen shown\n", PlayLevel (0, "enter Destination Player"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelLockBiggner"));
		PlayerPrefs.SetInt ("SelectedLevel", 10);
		PlayerPrefs.SetInt ("LevelLockBiggner", 10);
		// Called directly on the Gameplay scene that is still loaded. With both values at 10,
		// completing the level leaves the unlock at 10.
		UnityEngine.Object.FindObjectOfType<GameplayController> ().ShowLevelCompelteScreen ();
		Assert.Equal (10, PlayerPrefs.GetInt ("LevelLockBiggner"));
		Assert.Contains ("levelFailedScreen shown\n", PlayLevel (0, "enter Destination Train"));
	}

	[Fact]
	public void AdsRotateAcrossPauseRestartAndBackToTheMenu () {
		// The ad counter is static and would otherwise carry over from earlier tests. Starting
		// from 0, the pause shows AdMob, the restart shows Unity Ads and going back shows
		// Chartboost.
		GameplayController.currentAddnum = 0;
		string output = PlayLevel (0, "ShowPauseScreen", "wait 1", "ResumeClick", "wait 1", "look", "LevelRestart", "BackToMainMenu");
		// The paused second does not count: after one paused and one resumed second, the timer is
		// down only to 0:59.0.
		Assert.Contains ("AdMob interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID shown\nlevelPauseScreen shown\nlevelPauseScreen hidden\nTimerText: 0:59.0\n", output);
		Assert.Contains ("Unity Ads ad shown\nScene Gameplay loaded\n", output);
		Assert.Contains ("Chartboost interstitial shown at Default\nScene MainMenu loaded\n", output);
	}

	[Fact]
	public void NextLevelStartsTheFollowingLevelAndGoesBackToNineFromTen () {
		PlayLevel (0, "NextLevelClick");
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedLevel"));
		Assert.True (Find ("Level 1").activeSelf);
		PlayerPrefs.SetInt ("SelectedLevel", 10);
		// From SelectedLevel 10, the next level is 9.
		UnityEngine.Object.FindObjectOfType<GameplayController> ().NextLevelClick ();
		Assert.Equal (9, PlayerPrefs.GetInt ("SelectedLevel"));
	}

	[Fact]
	public void TheJointAttachesTheCarriageAndCompletesTheLevelThreeSecondsLater () {
		// Enter, exit, enter toggles JointButton, and the press attaches the carriage. Completion
		// comes 3 s after the press: after 2.9 s the timer is still shown, and the last 0.1 s
		// brings up the complete screen.
		string output = PlayLevel (1, "enter JointTrigger Joint", "exit JointTrigger Joint", "enter JointTrigger Joint", "JointButtonPress", "wait 2.9", "look", "wait 0.1");
		Assert.Contains ("JointButton shown\nJointButton hidden\nJointButton shown\njoint button press\nJointGuide hidden\nBusCarriage shown\n", output);
		Assert.True (output.IndexOf ("TimerText") < output.IndexOf ("levelCompleteScreen shown\n"));
	}

	[Fact]
	public void TheMachineShowsItsButtonsAndTogglesTheCutter () {
		// Animaterbtnclick toggles cutterOn, which is on after this command and off again after
		// the direct call below.
		string output = PlayLevel (1, "enter Machine CAR", "JointUnjointbtn", "JointUnjointbtn", "exit Machine CAR", "Animaterbtnclick");
		Assert.Contains ("MachineJointButton shown\nAnimationButton shown\nFalse\nAnimationButton hidden\nTrue\nMachineJointButton hidden\n", output);
		Animator cutter = Find ("Cutter").GetComponent<Animator> ();
		Assert.True (cutter.GetBool ("cutterOn"));
		Find ("Machine").GetComponent<MachineAnimationHandler> ().Animaterbtnclick ();
		Assert.False (cutter.GetBool ("cutterOn"));
	}

	[Fact]
	public void TheStartAnimationAndCutSceneLeadToTheCar () {
		PlayerPrefs.SetInt ("LevelLockBiggner", 2);
		// Level 2 has a start animation, so StartAnimationTrigger comes before the objective
		// screen is closed; the car then stands at that level's start, x = 200.
		string output = Play ("PlayClick", "LevelClick 2", "StartAnimationTrigger", "DisableLevelObjectiveScreen", "DisableLevelObjects", "SkipCutScene");
		Assert.Contains ("StartAnimation shown\n", output);
		Assert.Contains ("Signpost shown\n", output);
		Assert.Contains ("StartAnimation hidden\nlevelObjectiveScreen shown\n", output);
		Assert.Contains ("Traffic hidden\nCutScene hidden\nskipButton hidden\nVehicle index is0\nCar shown\nlevelObjectiveScreen shown\nTraffic shown\n", output);
		Assert.Equal (200, Find ("Car").transform.position.x);
	}

	[Fact]
	public void TheCarriageIsAttachedAndResetPlayerLiftsTheCar () {
		Assert.Contains ("CarCarriage shown\n", PlayLevel (0, "ResetPlayer"));
		Assert.Equal (5, Find ("Car").transform.position.y);
		// The car is left upside down and turned 90° about y. The expected result equals
		// Quaternion.Euler(0, 90, 0): the half angle of 45° gives y = w ≈ 0.7071 with x = z = 0,
		// so only the turn about y remains.
		Find ("Car").transform.rotation = Quaternion.Euler (0, 90, 180);
		UnityEngine.Object.FindObjectOfType<GameplayController> ().ResetPlayer ();
		Quaternion upright = Find ("Car").transform.rotation;
		Assert.Equal (new [] { 0, 0.7071, 0, 0.7071 }, new double[] { upright.x, upright.y, upright.z, upright.w }.Select (v => Math.Round (v, 4)));
	}

	[Fact]
	public void MobileAdsInitializeCallsAndroidWithTheCurrentActivity () {
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		// Runs outside any scene. The stub's AndroidJavaObject logs each Java access, and the
		// activity argument prints as its Java name.
		MobileAdsClient.Instance.Initialize ("app-id");
		Assert.Contains ("Java: com.google.android.gms.ads.MobileAds.initialize(com.unity3d.player.UnityPlayer.currentActivity, app-id)\n", output.ToString ());
	}

	[Fact]
	public void TheGameplayMusicStopsAndPlaysAgain () {
		Assert.Contains ("MainMenuMusic stops\nMainMenuMusic plays\n", PlayLevel (0, "stopBackGroundMusic", "PlayBackGroundMusic"));
		Assert.True (Find ("MainMenuMusic").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void DrivingIntoTheFailZoneFailsTheLevel () {
		// The exact order from trigger to screen is the trigger's log line, then the failure
		// sound, then the controller's log line, then the screen.
		Assert.Contains ("Trigger enter for game failed\nLevelFailedSound plays\nlevel failed form gpc\nlevelFailedScreen shown\n", PlayLevel (0, "enter FailZone Player"));
	}

	[Fact]
	public void ALevelWithAMaterialPaintsTheCarOrDirtiesTheBus () {
		// Level 0 puts its CarPaint0 material on the car's body, and level 1 gives the bus
		// material the dirty texture.
		PlayLevel (0);
		Assert.Equal ("CarPaint0", Find ("CarBody").GetComponent<Renderer> ().sharedMaterial.name);
		PlayLevel (1);
		Assert.Equal ("BusDirty", Find ("BusBody").GetComponent<Renderer> ().sharedMaterial.mainTexture.name);
	}
}
