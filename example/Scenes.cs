// The two scenes in build order, MainMenu then Gameplay, as their scene files would hold them:
// objects named as the scripts' fields name them, Inspector fields wired, placeholders for art.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Each new object adds itself to Engine.objects. During a scene build Engine.building is set,
	/// so the SetActive here logs no shown or hidden line.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject o = new GameObject (name);
		if (parent != null) {
			o.transform.SetParent (parent.transform);
		}
		o.SetActive (active);
		return o;
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new() {
		return Make (name, parent, active).AddComponent<T> ();
	}

	/// <summary>
	/// Both scenes build their own SoundManager, with its four sources as children named as the
	/// tests' log lines expect, such as MainMenuMusic.
	/// </summary>
	static SoundManager Sounds () {
		SoundManager sm = Add<SoundManager> ("SoundManager");
		sm.MainMenuSound = Add<AudioSource> ("MainMenuMusic", sm.gameObject);
		sm.LevelFailedSound = Add<AudioSource> ("LevelFailedSound", sm.gameObject);
		sm.LevelCompleteSound = Add<AudioSource> ("LevelCompleteSound", sm.gameObject);
		sm.ButtonClickSound = Add<AudioSource> ("ButtonClickSound", sm.gameObject);
		return sm;
	}

	public static void MainMenu () {
		Add<AdsInitializerMainScript> ("AdsInitializer");
		Sounds ();
		MAinMenuHandler menu = Add<MAinMenuHandler> ("MainMenuHandler");
		menu.MainMenu = Make ("MainMenu");
		menu.levelSelection = Make ("levelSelection", null, false);
		menu.ExpertyLevelScreen = Make ("ExpertyLevelScreen", null, false);
		// The host reaches methods only on active objects, so LevelClick on this controller
		// answers only once levelSelection has been shown.
		menu.lSC = menu.levelSelection.AddComponent<levelSelectionController> ();
	}

	/// A vehicle whose first child is its carriage, with the body's Renderer at child(0)/child(0)/child(0).
	static GameObject Vehicle (string name, Material material) {
		// The vehicle and its carriage both start inactive; the tests see Car shown or CarCarriage
		// shown when a level brings them in.
		GameObject vehicle = Make (name, null, false);
		vehicle.tag = "Player";
		GameObject carriage = Make (name + "Carriage", vehicle, false);
		// Frame is the carriage's only child and Body is the frame's only child, which gives the
		// child(0)/child(0)/child(0) path to the Renderer.
		Add<Renderer> (name + "Body", Make (name + "Frame", carriage)).sharedMaterial = material;
		return vehicle;
	}

	static LevelInfo Level (GameObject level, int levelNo, int levelEndTime, int vehicleIndex, string objective) {
		LevelInfo info = new LevelInfo ();
		info.levelNo = levelNo;
		info.levelEndTime = levelEndTime;
		info.vehicleIndex = vehicleIndex;
		info.LevelObjectiveText = objective;
		// Each level's start point sits at x = levelNo * 100, so the tests find the bus at x = 100
		// in level 1 and the car at x = 200 in level 2.
		info.CarStartPostion = Make ("CarStart" + levelNo, level);
		info.CarStartPostion.transform.position = new Vector3 (levelNo * 100, 0, 0);
		// These are empty arrays rather than null, so a level with nothing to switch still has
		// arrays here.
		info.levelEnableObjects = new GameObject[0];
		info.levelDisAbleObjects = new GameObject[0];
		info.MaterailArray = new [] { new Material { name = "CarPaint" + levelNo } };
		return info;
	}

	public static void Gameplay () {
		GameplayController gpc = Add<GameplayController> ("GameplayController");
		gpc.sm = Sounds ();
		gpc.Cam = Make ("Main Camera");
		gpc.TimerText = Add<Text> ("TimerText");
		gpc.levelObjectiveScreen = Make ("levelObjectiveScreen", null, false);
		gpc.levelObjectiveText = Add<Text> ("levelObjectiveText", gpc.levelObjectiveScreen);
		gpc.levelFailedScreen = Make ("levelFailedScreen", null, false);
		gpc.levelCompleteScreen = Make ("levelCompleteScreen", null, false);
		gpc.levelPauseScreen = Make ("levelPauseScreen", null, false);
		gpc.skipButton = Make ("skipButton");
		// The bus material starts on the clean texture; the tests expect BusDirty once level 1 has
		// started.
		gpc.busCleanTexture = new Texture { name = "BusClean" };
		gpc.busdirtytexture = new Texture { name = "BusDirty" };
		gpc.busmaterial = new Material { name = "BusMaterial", mainTexture = gpc.busCleanTexture };
		// The vehicleIndex values 0 and 1 below pick the car and the bus from this array, matching
		// where the tests find Car and Bus placed.
		gpc.players = new [] { Vehicle ("Car", new Material { name = "CarMaterial" }), Vehicle ("Bus", gpc.busmaterial) };
		gpc.SelectedCar = gpc.players [0];
		// All three level roots start active; the tests expect the ones not selected to be hidden
		// when a level starts.
		gpc.Levels = new [] { Make ("Level 0"), Make ("Level 1"), Make ("Level 2") };

		// Level 0: drive the car past a fail zone to the destination.
		LevelInfo drive = Level (gpc.Levels [0], 0, 60, 0, "Drive to the destination");
		drive.LevelDestinationPosition = Add<Level1DestinationController> ("Destination", gpc.Levels [0]).gameObject;
		Add<LevelFailed> ("FailZone", gpc.Levels [0]);
		drive.attachCarriage = true;
		drive.isSetMaterail = true;

		// Level 1: the bus joins a carriage and works a machine with a cutter.
		LevelInfo machine = Level (gpc.Levels [1], 1, 90, 1, "Join the carriage and work the machine");
		machine.isSetMaterail = true;
		Level2Complication joint = Add<Level2Complication> ("JointTrigger", gpc.Levels [1]);
		joint.HideGameForJoint = Make ("JointGuide", gpc.Levels [1]);
		// The joint button starts hidden. The tests expect entering JointTrigger to show it and
		// leaving to hide it.
		joint.JointButton = Make ("JointButton", gpc.Levels [1], false);
		MachinesHandler machines = Add<MachinesHandler> ("Machine", gpc.Levels [1]);
		machines.JointButton = Add<Button> ("MachineJointButton", gpc.Levels [1], false);
		machines.Healthbar = Add<Slider> ("Healthbar", gpc.Levels [1]);
		// The cutter handler shares the Machine object, and it is given the same joint button and
		// health bar as MachinesHandler.
		MachineAnimationHandler cutter = machines.gameObject.AddComponent<MachineAnimationHandler> ();
		cutter.JointButton = machines.JointButton;
		cutter.AnimationButton = Add<Button> ("AnimationButton", gpc.Levels [1], false);
		cutter.Healthbar = machines.Healthbar;
		cutter.OnJointimg = new Sprite { name = "OnJoint" };
		cutter.OffJointimg = new Sprite { name = "OffJoint" };
		cutter.anim = Add<Animator> ("Cutter", gpc.Levels [1]);

		// Level 2: a start animation and a cut scene before the car is placed.
		LevelInfo cutScene = Level (gpc.Levels [2], 2, 120, 0, "Watch out for the traffic");
		cutScene.havestartAnimation = true;
		cutScene.waitForStartAnimation = 5;
		cutScene.LevelStartAnimation = Make ("StartAnimation", gpc.Levels [2], false);
		cutScene.cutScene = Make ("CutScene", gpc.Levels [2]);
		// Ramp starts hidden and Traffic starts shown, so each switch shows up as a log line.
		cutScene.levelEnableObjects = new [] { Make ("Ramp", gpc.Levels [2], false) };
		cutScene.levelDisAbleObjects = new [] { Make ("Traffic", gpc.Levels [2]) };
		// The signpost starts hidden under the Level 2 root; the tests expect Signpost shown while
		// that level plays.
		Add<Level1Handler> ("LevelHandler", gpc.Levels [2]).levelHandlerGameobject = Make ("Signpost", gpc.Levels [2], false);
		// The entries follow the Levels order, so index n describes Level n.
		gpc.LevelsInfoArray = new [] { drive, machine, cutScene };
	}
}
