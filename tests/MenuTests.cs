/*
 * Drives main menu components through save data and scene changes: tests seed PlayerPrefs, build
 * components with Make, step frames and simulate clicks, then check stored keys, Animator
 * triggers, camera position and the active scene. The key MainMenuStartPosition links them:
 * GoButton writes a world name into it, and the title and menu camera depend on it to decide
 * whether the title stays and where the camera opens. Worlds sit ten units apart on x, so world n
 * is viewed at x = 10n.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : EngineTest {

	[Fact]
	public void FirstLaunchSeedsLevelRecordsKeepsStoredOnesAndOpensTheMainMenu () {
		// A record that already exists should survive the first launch, while showAdMainMenu is
		// expected to be reset to 0.
		PlayerPrefs.SetInt ("3", 1);
		PlayerPrefs.SetInt ("showAdMainMenu", 1);
		Make<InitializePlayerPrefs> ("launch");
		// First launch seeds keys for levels up to 21 only, each with a perfect-run key and a
		// fastest time of 999, writes TitleScreen as the start position and loads MainMenu.
		Engine.Frame ();

		Assert.Equal (1, PlayerPrefs.GetInt ("3"));
		Assert.Equal (0, PlayerPrefs.GetInt ("showAdMainMenu"));
		Assert.Equal (1, PlayerPrefs.GetInt ("allowMusic"));
		Assert.Equal ("TitleScreen", PlayerPrefs.GetString ("MainMenuStartPosition"));
		Assert.True (PlayerPrefs.HasKey ("21") && PlayerPrefs.HasKey ("perfectRunForLevel_21"));
		Assert.Equal (999f, PlayerPrefs.GetFloat ("fastestTimeForLevel_21"));
		Assert.False (PlayerPrefs.HasKey ("22"));
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);

		// A later launch keeps the music setting the player chose.
		PlayerPrefs.SetInt ("allowMusic", 0);
		Make<InitializePlayerPrefs> ("launch");
		Engine.Frame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("allowMusic"));
	}

	[Fact]
	public void ClickingTheTitleBouncesTheTopGroupAndBreaksTheIdleLoop () {
		PlayerPrefs.SetString ("MainMenuStartPosition", "TitleScreen");
		Animator topGroup = Make<Animator> ("topGroup");
		TitleScreenClicked title = Make<Animator> ("title").gameObject.AddComponent<TitleScreenClicked> ();
		title.topGroup = topGroup.gameObject;
		Engine.Frame ();
		// One click fires bounce on the top group and BreakIdleLoop on the title's own Animator.
		Click (title);

		Assert.Contains ("bounce", topGroup.triggers);
		Assert.Contains ("BreakIdleLoop", title.GetComponent<Animator> ().triggers);
	}

	[Fact]
	public void TheTitleIsRemovedWhenTheMenuReopensAtAWorld () {
		PlayerPrefs.SetString ("MainMenuStartPosition", "W1");
		// A world start position such as W1 should destroy the title on its first frame.
		Make<TitleScreenClicked> ("title").gameObject.AddComponent<Animator> ();
		Engine.Frame ();

		Assert.Null (GameObject.Find ("title"));
	}

	[Fact]
	public void TheMenuOpensAtTheLastWorld () {
		MainMenuCameraScript cam = MenuCamera ("W3");
		Engine.Frame ();

		// W3 maps to x = 30 and world index 3, ten units per world.
		Assert.Equal (30, cam.transform.position.x);
		Assert.Equal (3, cam.isViewingThisWorld);
	}

	[Fact]
	public void AtTheTitleTheCameraStaysWhereTheSceneHasIt () {
		MainMenuCameraScript cam = MenuCamera ("TitleScreen");
		Engine.Frame ();

		// TitleScreen leaves the camera at x -5 and counts as world 1.
		Assert.Equal (-5, cam.transform.position.x);
		Assert.Equal (1, cam.isViewingThisWorld);
	}

	/// <summary>
	/// Builds one arrow wired to the camera and launcher; the 0.5 second ease is what the frame
	/// counts in the slider tests rely on.
	/// </summary>
	MainMenuCameraSlider Arrow (MainMenuCameraScript cam, bool clickRight, Animator launcher) {
		MainMenuCameraSlider arrow = Make<MainMenuCameraSlider> (clickRight ? "right" : "left");
		arrow.cam = cam.transform;
		arrow.clickRight = clickRight;
		arrow.levelLauncher = launcher.gameObject;
		arrow.timeToReachTarget = 0.5f;
		return arrow;
	}

	[Fact]
	public void ClickingRightHidesTheIdleLauncherAndEasesTheCameraToTheNextWorld () {
		MainMenuCameraScript cam = MenuCamera ("W1");
		Animator launcher = Make<Animator> ("levelLauncher");
		// The launcher is idle with two pending triggers; a right click is expected to clear them
		// and set only hide.
		launcher.Play ("levelLauncher_idle");
		launcher.SetTrigger ("show");
		launcher.SetTrigger ("bump");
		MainMenuCameraSlider right = Arrow (cam, true, launcher);
		Engine.Frame ();
		Click (right);

		Assert.Equal (new [] { "hide" }, launcher.triggers);
		Assert.Equal (2, cam.isViewingThisWorld);
		Engine.Frames (10);
		// After ten frames the ease from 10 to 20 is partway, strictly inside both ends.
		Assert.InRange (cam.transform.position.x, 10.5f, 19.5f);
		// A second click during the move must not advance to world 3.
		Click (right);
		Assert.Equal (2, cam.isViewingThisWorld);
		Engine.Frames (20);
		// Compared to two decimal places once the ease settles.
		Assert.Equal (20, cam.transform.position.x, 2);
	}

	[Fact]
	public void SlidingStaysWithinWorldsOneToThreeAndLeavesABusyLauncherAlone () {
		MainMenuCameraScript cam = MenuCamera ("W3");
		Animator launcher = Make<Animator> ("levelLauncher");
		MainMenuCameraSlider right = Arrow (cam, true, launcher);
		MainMenuCameraSlider left = Arrow (cam, false, launcher);
		Engine.Frame ();
		// Right at world 3 is the upper bound: index and x stay put, and a launcher not in its
		// idle state gets no triggers.
		Click (right);
		Engine.Frames (30);

		Assert.Equal (3, cam.isViewingThisWorld);
		Assert.Equal (30, cam.transform.position.x, 2);
		Assert.Empty (launcher.triggers);

		// Forcing world 1 checks the lower bound with the left arrow.
		cam.isViewingThisWorld = 1;
		Click (left);
		Engine.Frames (30);
		Assert.Equal (1, cam.isViewingThisWorld);
		Assert.Equal (10, cam.transform.position.x, 2);
	}

	[Fact]
	public void GoFlashesThenLoadsTheLevelAndMarksItsWorldForTheMenu () {
		GoButton go = Make<GoButton> ("go");
		go.levelIndex = 12;
		go.whiteFlash = Make<Animator> ("whiteFlash").gameObject;
		Engine.Frame ();
		// Level 12 falls in the 11 to 20 band, so W2 is stored before the scene changes.
		Click (go);

		Assert.Equal ("W2", PlayerPrefs.GetString ("MainMenuStartPosition"));
		Assert.Contains ("flashUp", go.whiteFlash.GetComponent<Animator> ().triggers);
		Engine.Frames (6);
		// Six frames after the click the level is not yet loaded; by eight it is, named after the
		// level index.
		Assert.Equal ("", SceneManager.GetActiveScene ().name);
		Engine.Frames (2);
		Assert.Equal ("12", SceneManager.GetActiveScene ().name);
	}

	[Theory]
	[InlineData (1, "W1"), InlineData (10, "W1"), InlineData (11, "W2"), InlineData (21, "W3"), InlineData (31, "W4")]
	[InlineData (41, "W5"), InlineData (51, "W6"), InlineData (61, "W7"), InlineData (70, "W7"), InlineData (71, "W8")]
	public void EachLevelBandReopensTheMenuAtItsWorld (int level, string world) {
		GoButton go = Make<GoButton> ("go");
		go.levelIndex = level;
		go.whiteFlash = Make<Animator> ("whiteFlash").gameObject;
		Click (go);

		Assert.Equal (world, PlayerPrefs.GetString ("MainMenuStartPosition"));
	}

	[Fact]
	public void TheFirstLevelHintGoesOnceLevelOneIsWon () {
		Make<TouchHereForFirstLevel> ("hint before");
		Engine.Frame ();
		// Winning level 1 is stored under key 1 with value 1.
		PlayerPrefs.SetInt ("1", 1);
		Make<TouchHereForFirstLevel> ("hint after");
		Engine.Frame ();

		// The hint made before the win stays; the one made after is removed on its first frame.
		Assert.NotNull (GameObject.Find ("hint before"));
		Assert.Null (GameObject.Find ("hint after"));
	}

	[Fact]
	public void UnlockAllLevelsWinsOneToEightyAndMarksTheCheater () {
		ResetSaveData tools = Make<ResetSaveData> ("tools");
		// Keys 1 to 80 are set to 1 and nothing beyond, the cheater flag is raised, and MainMenu
		// is reloaded.
		tools.UnlockAllLevels ();
		Engine.Frame ();

		Assert.Equal (1, PlayerPrefs.GetInt ("1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("80"));
		Assert.False (PlayerPrefs.HasKey ("81"));
		Assert.Equal (1, PlayerPrefs.GetInt ("dirtyCheater"));
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void DeletePlayerPrefsClearsAllButTheCheaterFlag () {
		PlayerPrefs.SetInt ("1", 1);
		PlayerPrefs.SetInt ("dirtyCheater", 1);
		// The cheater flag's key survives the wipe but reads 0, while ordinary level keys are
		// gone.
		Make<ResetSaveData> ("tools").DeletePlayerPrefs ();
		Engine.Frame ();

		Assert.False (PlayerPrefs.HasKey ("1"));
		Assert.True (PlayerPrefs.HasKey ("dirtyCheater"));
		Assert.Equal (0, PlayerPrefs.GetInt ("dirtyCheater"));
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}
}
