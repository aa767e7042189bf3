// Plays the host's part, as Unity would: it loads the launch scene, puts into each scene the
// objects that the scene would hold as it loads, and feeds frames, clicks and trigger entries.
// Every result it prints comes from the scripts.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	public static void Main () {
		// Registered before anything loads, so it runs for every scene that Engine.Frame loads at
		// the end of a frame. It fills MainMenu and "1" with their objects, and any other scene
		// gets none. Engine.Reset loads nothing, so the launch scene is filled by hand below.
		SceneManager.sceneLoaded += (scene, mode) => {
			Console.WriteLine ("== scene " + scene.name + " loaded");
			if (scene.name == "MainMenu") {
				MainMenu ();
			}
			if (scene.name == "1") {
				LevelOne ();
			}
		};
		// Clears PlayerPrefs, held buttons, objects and time scale, and makes Launch the active
		// scene.
		Engine.Reset ("Launch");
		// Adding a component to an active object runs its Awake and OnEnable at once; its Start
		// waits for the first Engine.Frame.
		new GameObject ("launch").AddComponent<InitializePlayerPrefs> ();
		// Two frames of 0.02 s. A scene asked for in the first is swapped in at that frame's end,
		// and the objects the handler adds get Start in the second. The lookup below needs
		// BuildNumber, which only the MainMenu handler creates.
		Engine.Frames (2);
		Console.WriteLine ("build number shown: " + GameObject.Find ("BuildNumber").GetComponent<Text> ().text);
		// Find sees only active objects that are still listed, so this prints False once TouchHere
		// has been deactivated or destroyed.
		Console.WriteLine ("first-level hint shown: " + (GameObject.Find ("TouchHere") != null));
		Console.WriteLine ("title shown: " + (GameObject.Find ("Title") != null));
		Camera ();

		Click ("Title");
		// Triggers stay in the Animator's set until something resets them, so this lists every
		// trigger set on TopGroup so far.
		Console.WriteLine ("top group triggers: " + string.Join (", ", GameObject.Find ("TopGroup").GetComponent<Animator> ().triggers));
		Click ("RightArrow");
		// 50 frames; the arrows were given timeToReachTarget 0.5.
		Play (1);
		Camera ();
		Click ("GoLevel1");
		// 0.2 s is 10 frames, and scene "1" must have loaded within them, since GemGroup is looked
		// up next.
		Play (0.2f);

		Console.WriteLine ("gems visible: " + GameObject.Find ("GemGroup").GetComponent<Animator> ().GetBool ("GemsVisible"));
		// Sends the message the engine would send on contact, with the Player's BoxCollider2D as
		// the Collider2D argument; no physics runs, so contacts happen only this way.
		Enter ("GemGroup", "Player");
		Console.WriteLine ("gems visible: " + GameObject.Find ("GemGroup").GetComponent<Animator> ().GetBool ("GemsVisible"));
		Switches ();
		Click ("FloorSwitchButton");
		Play (0.1f);
		Switches ();

		GameControllerScript controller = GameObject.Find ("GameController").GetComponent<GameControllerScript> ();
		// pauseControl is called directly, and its effects are read with no frame in between.
		controller.pauseControl ();
		// activeSelf is read through Find, which sees only active objects, so this line needs the
		// pause menu shown. The unpaused line checks for null instead, because a hidden menu is
		// not found.
		Console.WriteLine ("paused: timeScale " + Time.timeScale + ", pause menu shown: " + GameObject.Find ("PauseMenu").activeSelf);
		controller.pauseControl ();
		Console.WriteLine ("unpaused: timeScale " + Time.timeScale + ", pause menu shown: " + (GameObject.Find ("PauseMenu") != null));

		// Input.GetButton reads this set, so Fire1 counts as held in every frame until the set is
		// cleared.
		Input.held.Add ("Fire1");
		Play (0.1f);
		Console.WriteLine ("player velocity with Fire1 held: " + GameObject.Find ("Player").GetComponent<Rigidbody2D> ().velocity);
		Input.held.Clear ();
		// 300 frames add 6 s of level time before the win.
		Play (6);

		Enter ("WinBlock", "Player");
		// Runs frames until the win returns to the menu; the cap of 1000 frames, 20 s at 0.02 s,
		// ends the loop even if no scene load comes.
		for (int frame = 0; frame < 1000 && SceneManager.GetActiveScene ().name != "MainMenu"; frame++) {
			Engine.Frame ();
		}
		// One more frame, so the menu objects the handler just added get their Start before they
		// are read.
		Engine.Frame ();
		// PlayerPrefs outlive scene loads, since only Engine.Reset clears them; a key never
		// written reads 0.
		Console.WriteLine ("level 1 won: " + PlayerPrefs.GetInt ("1")
			+ ", time bonus: " + PlayerPrefs.GetInt ("timeBonusForLevel_1")
			+ ", jump bonus: " + PlayerPrefs.GetInt ("jumpBonusForLevel_1")
			+ ", death bonus: " + PlayerPrefs.GetInt ("deathBonusForLevel_1")
			+ ", perfect run: " + PlayerPrefs.GetInt ("perfectRunForLevel_1")
			+ ", fastest time: " + PlayerPrefs.GetFloat ("fastestTimeForLevel_1").ToString ("0.00") + " s");
		Console.WriteLine ("first-level hint shown: " + (GameObject.Find ("TouchHere") != null));
		Camera ();
	}

	static void Play (float seconds) {
		// Turns seconds into 0.02 s frames: 0.2 gives 10 and 6 gives 300. Rounding rather than
		// truncating keeps a float quotient just under a whole number, such as 4.9999, from losing
		// a frame.
		Engine.Frames ((int)Math.Round (seconds / 0.02f));
	}

	static void Click (string name) {
		Console.WriteLine ("click " + name);
		// Every component with an OnMouseDown, public or private, gets the call, and the frame
		// after lets Update and coroutines answer it.
		GameObject.Find (name).SendMessage ("OnMouseDown");
		Engine.Frame ();
	}

	static void Enter (string trigger, string other) {
		Console.WriteLine (other + " enters " + trigger);
		// Passes the other object's first Collider2D, so the entering object needs one, as the
		// Player has its BoxCollider2D.
		GameObject.Find (trigger).SendMessage ("OnTriggerEnter2D", GameObject.Find (other).GetComponent<Collider2D> ());
		Engine.Frame ();
	}

	static void Camera () {
		// Looked up anew each time, since a scene load replaces the camera object.
		MainMenuCameraScript cam = GameObject.Find ("Main Camera").GetComponent<MainMenuCameraScript> ();
		Console.WriteLine ("camera views world " + cam.isViewingThisWorld + " from " + cam.transform.position);
	}

	static void Switches () {
		foreach (string tag in new [] { "BlueSwitch", "RedSwitch" }) {
			// FindWithTag gives the first active object with the tag.
			Animator anim = GameObject.FindWithTag (tag).GetComponent<Animator> ();
			Console.WriteLine (tag + ": Open " + anim.GetBool ("Open") + ", state " + anim.state);
		}
	}

	static GameObject Make (string name, string tag = "Untagged") {
		GameObject g = new GameObject (name);
		g.tag = tag;
		return g;
	}

	static void MainMenu () {
		// Viewing positions _0001 to _0008 stand at x = 20, 40, ... 160. They are made before the
		// camera, so they exist if its script looks them up in Awake or OnEnable, which run during
		// AddComponent.
		for (int n = 1; n <= 8; n++) {
			Make ("ViewingPositionForWorld_000" + n).transform.position = new Vector3 (20 * n, 0, -10);
		}
		// The position is set after AddComponent, so the camera script's Awake and OnEnable would
		// see the origin, and only Start sees (20, 15, -10).
		Make ("Main Camera").AddComponent<MainMenuCameraScript> ().transform.position = new Vector3 (20, 15, -10);
		GameObject launcher = Make ("LevelLauncher");
		launcher.AddComponent<Animator> ().Play ("levelLauncher_idle");
		foreach (bool right in new [] { false, true }) {
			// false gives LeftArrow and true gives RightArrow. Their fields are filled after
			// AddComponent, so only Start and later code see them.
			MainMenuCameraSlider arrow = Make (right ? "RightArrow" : "LeftArrow").AddComponent<MainMenuCameraSlider> ();
			arrow.clickRight = right;
			arrow.cam = GameObject.Find ("Main Camera").transform;
			arrow.levelLauncher = launcher;
			arrow.timeToReachTarget = 0.5f;
		}
		GoButton go = Make ("GoLevel1").AddComponent<GoButton> ();
		go.levelIndex = 1;
		go.whiteFlash = Make ("WhiteFlash");
		go.whiteFlash.AddComponent<Animator> ();
		GameObject title = Make ("Title");
		title.AddComponent<Animator> ();
		// TopGroup gets its Animator on the next line, after the Title script's Awake has already
		// run.
		title.AddComponent<TitleScreenClicked> ().topGroup = Make ("TopGroup");
		title.GetComponent<TitleScreenClicked> ().topGroup.AddComponent<Animator> ();
		Make ("TouchHere").AddComponent<TouchHereForFirstLevel> ();
		GameObject buildNumber = Make ("BuildNumber");
		// The Text goes on before DisplayBuildNumber, so it is already there when that script's
		// Awake runs.
		buildNumber.AddComponent<Text> ();
		buildNumber.AddComponent<DisplayBuildNumber> ();
	}

	static void LevelOne () {
		// Made first and tagged Player, with the BoxCollider2D that Enter passes and the
		// Rigidbody2D whose velocity is printed. speed is set after AddComponent.
		GameObject player = Make ("Player", "Player");
		player.AddComponent<MovePlayer> ();
		player.AddComponent<BoxCollider2D> ();
		player.AddComponent<Rigidbody2D> ();
		player.AddComponent<PlayerController> ().speed = 4;

		GameObject gemGroup = Make ("GemGroup");
		// GemsVisible is set true before GemGroup is added, so the first print shows a set value.
		gemGroup.AddComponent<Animator> ().SetBool ("GemsVisible", true);
		GemGroup gems = gemGroup.AddComponent<GemGroup> ();
		gems.GemSpriteGameObject = Make ("GemSprite");
		gems.GlowGameObject = Make ("Glow");
		gems.GemSpikes = Make ("GemSpikes");
		foreach (GameObject part in new [] { gems.GemSpriteGameObject, gems.GlowGameObject, gems.GemSpikes }) {
			part.AddComponent<SpriteRenderer> ();
		}
		gems.GemSprite0 = new Sprite { name = "gem0" };
		gems.Glow0 = new Sprite { name = "glow0" };
		gems.Spikes0 = new Sprite { name = "spikes0" };
		gems.SpikesMaterial0 = new Material { name = "spikesMaterial0" };
		gems.sound_gemCollect_01 = Make ("GemSound").AddComponent<AudioSource> ();

		// Name and tag match here, and for the two switches below, which Switches finds by tag.
		Make ("FloorSwitchController", "FloorSwitchController").AddComponent<FloorScriptController> ();
		Make ("FloorSwitchButton").AddComponent<FloorSwitchButton> ();
		foreach (string tag in new [] { "BlueSwitch", "RedSwitch" }) {
			GameObject floorSwitch = Make (tag, tag);
			floorSwitch.AddComponent<Animator> ();
			floorSwitch.AddComponent<FloorSwitch> ();
		}

		// Tagged Win with a trigger collider; the contact comes only from Enter.
		GameObject winBlock = Make ("WinBlock", "Win");
		winBlock.AddComponent<Animator> ();
		winBlock.AddComponent<BoxCollider2D> ().isTrigger = true;
		WinBlock win = winBlock.AddComponent<WinBlock> ();
		win.timer = Make ("Timer");
		win.timer.AddComponent<targetTimeAsBake> ();
		win.fireworks = Make ("Fireworks");
		win.camForFireworks = Make ("Level Camera");
		win.background = Make ("Background");
		win.background.AddComponent<SpriteRenderer> ();
		// The thresholds the win is measured against: 30 s and 5 jumps.
		win.fireworkBackgroundBrightness = 0.3f;
		win.targetTime = 30;
		win.targetJumps = 5;

		Make ("GameController").AddComponent<GameControllerScript> ();
		// Tagged ShowOnPause and given no components; only its active state is read.
		Make ("PauseMenu", "ShowOnPause");
	}
}
