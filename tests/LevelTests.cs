/*
 * Drives the level scripts one test at a time in a scene named "7", so the win keys read "7" and
 * "timeBonusForLevel_7". Each test builds its objects with the base class helpers, whose
 * AddComponent runs Awake and OnEnable at once, then advances frames, 0.02 s unless given, and
 * Start runs in the first of them. Clicks and trigger entries go by SendMessage and run no frame
 * of their own. The assertions read what the stub engine keeps: PlayerPrefs, Animator bools,
 * triggers and states, transforms, play counts and the active scene. The base constructor resets
 * PlayerPrefs, objects, held buttons and timeScale first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : EngineTest {

	public LevelTests () : base ("7") {
	}

	/// <summary>
	/// Builds the win block as a level holds it: the Animator first, a timer, a fireworks object, a
	/// camera at (3, 4, -10) whose y the fireworks copy is expected to take, and a background
	/// renderer. actualJumps already equals targetJumps.
	/// </summary>
	WinBlock WinBlock () {
		WinBlock win = Make<Animator> ("WinBlock", "Win").gameObject.AddComponent<WinBlock> ();
		win.timer = Make<targetTimeAsBake> ("timer").gameObject;
		win.fireworks = new GameObject ("fireworks");
		win.camForFireworks = new GameObject ("Main Camera");
		win.camForFireworks.transform.position = new Vector3 (3, 4, -10);
		win.background = Make<SpriteRenderer> ("background").gameObject;
		win.fireworkBackgroundBrightness = 0.5f;
		win.targetTime = 30;
		win.targetJumps = 5;
		win.actualJumps = 5;
		return win;
	}

	[Fact]
	public void PauseShowsThePauseObjectsAndUnpauseHidesThem () {
		GameObject pauseMenu = new GameObject ("pauseMenu") { tag = "ShowOnPause" };
		GameControllerScript controller = Make<GameControllerScript> ("GameController");
		Engine.Frame ();
		// The menu starts active; the first frame is expected to hide it, and the two pauseControl
		// calls to show and hide it again with timeScale 0 and then 1.
		Assert.False (pauseMenu.activeSelf);

		controller.pauseControl ();
		Assert.Equal (0, Time.timeScale);
		Assert.True (pauseMenu.activeSelf);
		controller.pauseControl ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (pauseMenu.activeSelf);
	}

	[Fact]
	public void ReloadLoadsTheLevelAfreshAndGoToMainMenuOpensItUnpaused () {
		GameControllerScript controller = Make<GameControllerScript> ("GameController");
		Engine.Frame ();
		// Reload asks for a load, and the end of the next frame clears every object, so the old
		// controller is no longer found while the active scene is again "7".
		controller.Reload ();
		Engine.Frame ();
		Assert.Equal ("7", SceneManager.GetActiveScene ().name);
		Assert.Null (GameObject.Find ("GameController"));

		controller = Make<GameControllerScript> ("GameController");
		Engine.Frame ();
		PlayerPrefs.SetFloat ("LastCameraCheckpointX", 12f);
		PlayerPrefs.SetInt ("JustLoadedCheckpoint", 1);
		// Pauses first, so the asserts check that going to the menu brings timeScale back to 1 and
		// zeroes the checkpoint keys; a deleted key would also read 0, since missing keys read 0.
		controller.pauseControl ();
		controller.GoToMainMenu ();
		Engine.Frame ();
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0f, PlayerPrefs.GetFloat ("LastCameraCheckpointX"));
		Assert.Equal (0, PlayerPrefs.GetInt ("JustLoadedCheckpoint"));
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void ForceWinLevelWinsThroughTheLevelsWinBlock () {
		WinBlock win = WinBlock ();
		GameControllerScript controller = Make<GameControllerScript> ("GameController");
		// Start runs in this frame, before the forced win. The win count is written at once, and
		// the menu loads between 224 and 226 frames later, 4.48 s to 4.52 s.
		Engine.Frame ();
		controller.ForceWinLevel ();

		Assert.Equal (1, PlayerPrefs.GetInt ("7"));
		Engine.Frames (224);
		Assert.Equal ("7", SceneManager.GetActiveScene ().name);
		Engine.Frames (2);
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void EnteringTheWinBlockWinsTheLevelWithItsBonusesAndReturnsToTheMenu () {
		WinBlock win = WinBlock ();
		win.EliminateAllAdsViaJustThisScript = false;
		GameObject player = Player ();
		// The counter is static and survives Engine.Reset, so it is zeroed here; 500 frames, 10 s,
		// are expected to request one interstitial.
		GoogleMobileAd.interstitialsRequested = 0;
		Engine.Frames (500);
		Assert.Equal (1, GoogleMobileAd.interstitialsRequested);
		Enter (win, player);
		// The second entry follows at once; since triggers are kept in a set, the assert shows
		// that routerOn is the only trigger set.
		Enter (win, player);

		Assert.Equal (new [] { "routerOn" }, win.GetComponent<Animator> ().triggers);
		// Instantiate names the copy with "(Clone)"; the copy is expected under the camera and at
		// the camera's y of 4.
		GameObject fireworks = GameObject.Find ("fireworks(Clone)");
		Assert.Same (win.camForFireworks.transform, fireworks.transform.parent);
		Assert.Equal (4, fireworks.transform.position.y);
		Assert.True (win.timer.GetComponent<targetTimeAsBake> ().PlayerHasWon);
		Assert.Equal (1, PlayerPrefs.GetInt ("7"));
		Assert.Equal (1, PlayerPrefs.GetInt ("timeBonusForLevel_7"));
		Assert.Equal (1, PlayerPrefs.GetInt ("jumpBonusForLevel_7"));
		Assert.Equal (1, PlayerPrefs.GetInt ("deathBonusForLevel_7"));
		Assert.Equal (1, PlayerPrefs.GetInt ("perfectRunForLevel_7"));
		// 10 s is 500 frames of 0.02 s. It is under targetTime 30, the jumps are 5 of 5 and
		// actualDeaths is left unset, so all four bonus keys are expected.
		Assert.Equal (10f, PlayerPrefs.GetFloat ("fastestTimeForLevel_7"), 2);

		// After 50 frames the background alpha is expected at fireworkBackgroundBrightness 0.5.
		// After 226 frames from the win, the same count as the forced win, the menu is active.
		Engine.Frames (50);
		Assert.Equal (0.5f, win.background.GetComponent<SpriteRenderer> ().color.a, 1);
		Engine.Frames (176);
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void AWinOverTheTargetsEarnsNoBonusAndKeepsTheFasterTime () {
		WinBlock win = WinBlock ();
		win.actualJumps = 6;
		win.actualDeaths = 1;
		PlayerPrefs.SetFloat ("fastestTimeForLevel_7", 20f);
		// 1600 frames are 32 s, over targetTime 30. With 6 jumps against 5 and one death, no bonus
		// key is expected to be written at all, not even as 0. The stored 20 s beats 32 s and
		// stays.
		Engine.Frames (1600);
		win.WinSequence ();

		Assert.Equal (1, PlayerPrefs.GetInt ("7"));
		Assert.False (PlayerPrefs.HasKey ("timeBonusForLevel_7"));
		Assert.False (PlayerPrefs.HasKey ("jumpBonusForLevel_7"));
		Assert.False (PlayerPrefs.HasKey ("deathBonusForLevel_7"));
		Assert.False (PlayerPrefs.HasKey ("perfectRunForLevel_7"));
		Assert.Equal (20f, PlayerPrefs.GetFloat ("fastestTimeForLevel_7"));
	}

	[Fact]
	public void AStoredTimeUnderFiveSecondsGivesWayToTheRealOne () {
		WinBlock win = WinBlock ();
		win.actualDeaths = 1;
		PlayerPrefs.SetFloat ("fastestTimeForLevel_7", 1f);
		// 600 frames are 12 s, under targetTime 30, so the time bonus is expected. The stored 1 s
		// is below 5 s and gives way to 12 s, and the death rules out a perfect run.
		Engine.Frames (600);
		win.WinSequence ();

		Assert.Equal (12f, PlayerPrefs.GetFloat ("fastestTimeForLevel_7"), 2);
		Assert.Equal (1, PlayerPrefs.GetInt ("timeBonusForLevel_7"));
		Assert.False (PlayerPrefs.HasKey ("perfectRunForLevel_7"));
	}

	// Every sprite and material of the five sets is named after its field.
	GemGroup Gems (int color) {
		// The gem, glow and spikes objects each carry a SpriteRenderer, whose sprite and material
		// start null.
		GemGroup gems = Make<Animator> ("GemGroup").gameObject.AddComponent<GemGroup> ();
		gems.gemColor_0min_4max = color;
		gems.GemSpriteGameObject = Make<SpriteRenderer> ("gem").gameObject;
		gems.GlowGameObject = Make<SpriteRenderer> ("glow").gameObject;
		gems.GemSpikes = Make<SpriteRenderer> ("spikes").gameObject;
		for (int n = 0; n <= 4; n++) {
			foreach (string field in new [] { "GemSprite", "Glow", "Spikes" }) {
				// Sets the fields GemSprite0 to Spikes4 by name through reflection, and names each
				// sprite after its field, such as Glow3.
				typeof (GemGroup).GetField (field + n).SetValue (gems, new Sprite { name = field + n });
			}
			typeof (GemGroup).GetField ("SpikesMaterial" + n).SetValue (gems, new Material { name = "SpikesMaterial" + n });
		}
		return gems;
	}

	[Fact]
	public void GemsHideWhenEnteredAndShowAgainWhileThePlayerIsDead () {
		// The Player is made before the gems, and the first frame runs GemGroup's Start before the
		// entry.
		GameObject player = Player ();
		GemGroup gems = Gems (2);
		gems.sound_gemCollect_01 = Make<AudioSource> ("sound");
		Engine.Frame ();
		Enter (gems, player);
		Engine.Frame ();

		Animator anim = gems.GetComponent<Animator> ();
		Assert.False (anim.GetBool ("GemsVisible"));
		Assert.Equal (1, gems.sound_gemCollect_01.timesPlayed);
		// Once dead is set, the next frame is expected to show the gems again.
		player.GetComponent<MovePlayer> ().dead = true;
		Engine.Frame ();
		Assert.True (anim.GetBool ("GemsVisible"));
	}

	[Theory]
	[InlineData (0, "0"), InlineData (1, "1"), InlineData (2, "2"), InlineData (3, "3"), InlineData (4, "4"), InlineData (5, null)]
	public void TheGemColourPicksItsSpriteSetAndOutOfRangeKeepsThePrefabs (int color, string set) {
		Player ();
		GemGroup gems = Gems (color);
		Engine.Frame ();

		Assert.Equal ("GemSprite" + set, gems.GemSpriteGameObject.GetComponent<SpriteRenderer> ().sprite?.name ?? "GemSprite");
		Assert.Equal ("Glow" + set, gems.GlowGameObject.GetComponent<SpriteRenderer> ().sprite?.name ?? "Glow");
		Assert.Equal ("Spikes" + set, gems.GemSpikes.GetComponent<SpriteRenderer> ().sprite?.name ?? "Spikes");
		// GetComponent<Renderer> finds the SpriteRenderer, which derives from Renderer.
		Assert.Equal ("SpikesMaterial" + set, gems.GemSpikes.GetComponent<Renderer> ().material?.name ?? "SpikesMaterial");
	}

	Animator Switch (string tag) {
		// Names and tags the object with the colour, and adds the Animator before FloorSwitch.
		return Make<Animator> (tag, tag).gameObject.AddComponent<FloorSwitch> ().GetComponent<Animator> ();
	}

	[Fact]
	public void TheFloorSwitchButtonFlipsWhichSwitchesAreOpen () {
		Make<FloorScriptController> ("controller", "FloorSwitchController");
		Animator blue = Switch ("BlueSwitch");
		Animator red = Switch ("RedSwitch");
		FloorSwitchButton button = Make<FloorSwitchButton> ("button");
		Engine.Frame ();
		Assert.False (blue.GetBool ("Open"));
		Assert.True (red.GetBool ("Open"));
		Assert.Equal ("Blue_Close", blue.state);
		Assert.Equal ("Red_Open", red.state);

		// The click runs no frame; the frame after it is expected to swap Open on both switches.
		Click (button);
		Engine.Frame ();
		Assert.True (blue.GetBool ("Open"));
		Assert.False (red.GetBool ("Open"));

		// A switch that comes later, with its button, follows the current state.
		Animator later = Switch ("BlueSwitch");
		Make<FloorSwitchButton> ("later button");
		Engine.Frame ();
		Assert.True (later.GetBool ("Open"));
		Assert.Equal ("Blue_Open", later.state);
	}

	[Fact]
	public void AnInactiveSwitchMissesTheToggleAndSnapsToItWhenEnabled () {
		FloorScriptController controller = Make<FloorScriptController> ("controller", "FloorSwitchController");
		Animator blue = Switch ("BlueSwitch");
		Animator red = Switch ("RedSwitch");
		Engine.Frame ();
		// Inactive objects get no Update, so the switches miss the controller's change made while
		// they are hidden.
		blue.gameObject.SetActive (false);
		red.gameObject.SetActive (false);
		controller.blueActive = true;
		Engine.Frame ();
		Assert.False (blue.GetBool ("Open"));

		// SetActive(true) runs OnEnable on each component at once. By the next frame the switches
		// are expected at the controller's state, with the matching states played.
		blue.gameObject.SetActive (true);
		red.gameObject.SetActive (true);
		Engine.Frame ();
		Assert.True (blue.GetBool ("Open"));
		Assert.False (red.GetBool ("Open"));
		Assert.Equal ("Blue_Open", blue.state);
		Assert.Equal ("Red_Close", red.state);
	}

	[Fact]
	public void AClickTurnsThePlatformOnceWithItsSoundAndIgnoresClicksUntilTheWaitEnds () {
		RotateByDegrees platform = Make<RotateByDegrees> ("platform");
		platform.RotateOnClick = true;
		platform.rotateByDegrees = 90;
		platform.timeToReachTarget = 0.2f;
		platform.waitBetweenTurns = 0.2f;
		// The first frame runs Start, and the later frame counts are taken from the first click.
		Engine.Frame ();
		Click (platform);

		Assert.Equal ("TouchButton", AudioSource.lastClipPlayedAtPoint.name);
		// timeToReachTarget 0.2 s is 10 frames, so after 5 the turn is under way. A click then is
		// expected to be ignored, and at 13 frames, 0.26 s, the turn has ended at 90.
		Engine.Frames (5);
		Assert.InRange (platform.transform.localEulerAngles.z, 1, 89);
		Click (platform);
		Engine.Frames (8);
		Assert.Equal (90, platform.transform.localEulerAngles.z);
		// With waitBetweenTurns 0.2, a click at 0.26 s changes nothing. One at 0.66 s, 20 frames
		// later, turns the platform on to 180.
		Click (platform);
		Engine.Frames (20);
		Assert.Equal (90, platform.transform.localEulerAngles.z);
		Click (platform);
		Engine.Frames (20);
		Assert.Equal (180, platform.transform.localEulerAngles.z);
	}

	RotateByDegrees Clockwork (bool continuous) {
		RotateByDegrees platform = Make<RotateByDegrees> ("clockwork");
		platform.transform.localEulerAngles = new Vector3 (0, 0, 10);
		platform.rotateByDegrees = 90;
		platform.timeToReachTarget = 1;
		platform.waitBetweenTurns = 1;
		platform.continuous = continuous;
		return platform;
	}

	[Fact]
	public void WithoutClicksPlatformsTurnInClockworkStepsOrSteadily () {
		RotateByDegrees stepped = Clockwork (false);
		RotateByDegrees steady = Clockwork (true);
		// Five frames of 0.5 s make 2.5 s, starting from z = 10. The stepped angle fits 10 + 90 +
		// 45: a 1 s turn, a 1 s wait, then half a turn. The steady angle fits 10 + 2.5 × 45 =
		// 122.5, that is 90 degrees spread over each 2 s of turn and wait.
		Engine.Frames (5, 0.5f);

		Assert.Equal (145, stepped.transform.localEulerAngles.z, 3);
		Assert.Equal (122.5f, steady.transform.localEulerAngles.z, 3);
	}

	[Fact]
	public void TheAnimationFollowsTheCycleUntilItWrapsThenRunsFree () {
		SyncAnimationToCycle sync = Make<Animator> ("sync").gameObject.AddComponent<SyncAnimationToCycle> ();
		Animator anim = sync.GetComponent<Animator> ();
		// Four frames of 0.3 s leave the animation time at 0.9, three frames' worth. After three
		// more, 2.1 s in all, the cycle has wrapped and the time is expected to read 0.
		Engine.Frames (4, 0.3f);
		Assert.Equal (0.9f, anim.time, 3);
		Engine.Frames (3, 0.3f);
		Assert.Equal (0f, anim.time);
	}

	[Fact]
	public void TheCameraEasesToItsTargetUntilCloseOrTwoSecondsPass () {
		// Both cameras start at the origin, 10 units from the target, and slow eases with
		// smoothing 0.5.
		Transform target = new GameObject ("target").transform;
		target.position = new Vector3 (10, 0, 0);
		CameraScript near = Make<CameraScript> ("near");
		CameraScript slow = Make<CameraScript> ("slow");
		slow.smoothing = 0.5f;
		near.FunctionThatStartsGoToCameraPosition (target);
		slow.FunctionThatStartsGoToCameraPosition (target);
		// 110 frames are 2.2 s. By then slow is expected between x 6 and 7, and it should not move
		// in the next 90 frames, while near ends 0.04 to 0.05 short of the target.
		Engine.Frames (110);
		float slowAtTwoSeconds = slow.transform.position.x;
		Engine.Frames (90);

		Assert.InRange (Vector3.Distance (near.transform.position, target.position), 0.04f, 0.05f);
		Assert.InRange (slowAtTwoSeconds, 6, 7);
		Assert.Equal (slowAtTwoSeconds, slow.transform.position.x);
	}

	[Fact]
	public void JumpHoldsForOneFrameAndFire1PushesThePlayerAlongItsUp () {
		JumpButton jump = Make<JumpButton> ("jump");
		// The click sets jumpButton without a frame, and one frame later it is expected to be
		// cleared.
		Click (jump);
		Assert.True (jump.jumpButton);
		Engine.Frame ();
		Assert.False (jump.jumpButton);

		PlayerController player = Make<Rigidbody2D> ("Player").gameObject.AddComponent<PlayerController> ();
		player.speed = 3;
		// z = 90 gives transform.up = (-sin 90°, cos 90°) = (-1, 0). With speed 3 and Fire1 held,
		// the velocity is expected at (-3, 0); without Fire1, x stays 0.
		player.transform.eulerAngles = new Vector3 (0, 0, 90);
		Engine.Frame ();
		Assert.Equal (0, player.GetComponent<Rigidbody2D> ().velocity.x);
		Input.held.Add ("Fire1");
		Engine.Frame ();
		Assert.Equal (-3, player.GetComponent<Rigidbody2D> ().velocity.x, 3);
		Assert.Equal (0, player.GetComponent<Rigidbody2D> ().velocity.y, 3);
	}

	[Fact]
	public void TheBridgeSwooshesOncePerLoadAndOnlyForThePlayer () {
		LevelBridgeScript bridge = Make<LevelBridgeScript> ("bridge");
		bridge.sound_levelBridgeSwoosh_01 = Make<AudioSource> ("swoosh");
		GameObject rock = Make<BoxCollider2D> ("rock").gameObject;
		// The rock has a collider but no tag, and the Player enters twice, the second time found
		// by name. Of the three entries, only the Player's first is expected to play the swoosh.
		Enter (bridge, rock);
		Enter (bridge, Player ());
		Enter (bridge, GameObject.Find ("Player"));

		Assert.Equal (1, bridge.sound_levelBridgeSwoosh_01.timesPlayed);
	}
}
