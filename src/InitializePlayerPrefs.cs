/*
 * Seeds default PlayerPrefs and then loads MainMenu. A few keys are reset on every launch, while
 * per-level keys for levels 1 to 21 are written only when missing, so stored progress is kept.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InitializePlayerPrefs : MonoBehaviour {

	string levelAsString;
	// Use this for initialization
	void Start () {

		/***
		 * init player prefs the first time 
		 * */
		PlayerPrefs.SetInt("showAdMainMenu", 0);
		if(!PlayerPrefs.HasKey("allowMusic")){PlayerPrefs.SetInt("allowMusic", 1);}
		// This is reset on each launch. For this value, MainMenuCameraScript leaves the camera
		// where the scene places it.
		PlayerPrefs.SetString("MainMenuStartPosition", "TitleScreen");

		// Each level n gets a key "n" plus bonus, fastest-time and perfect-run keys suffixed with
		// n; for n = 3 the keys are "3", "timeBonusForLevel_3" and so on.
		for (int n = 1; n <= 21; n++) {
			levelAsString = n.ToString ();
			if (!PlayerPrefs.HasKey (levelAsString)) {
				PlayerPrefs.SetInt (levelAsString, 0);
			}
			//init level rewards
			if (!PlayerPrefs.HasKey ("timeBonusForLevel_" + levelAsString)) {
				PlayerPrefs.SetInt ("timeBonusForLevel_" + levelAsString, 0);
			}
			if (!PlayerPrefs.HasKey ("jumpBonusForLevel_" + levelAsString)) {
				PlayerPrefs.SetInt ("jumpBonusForLevel_" + levelAsString, 0);
			}
			if (!PlayerPrefs.HasKey ("deathBonusForLevel_" + levelAsString)) {
				PlayerPrefs.SetInt ("deathBonusForLevel_" + levelAsString, 0);
			}
			if (!PlayerPrefs.HasKey ("fastestTimeForLevel_" + levelAsString)) {
				PlayerPrefs.SetFloat ("fastestTimeForLevel_" + levelAsString, 999f);
			}
			if (!PlayerPrefs.HasKey ("perfectRunForLevel_" + levelAsString)) {
				PlayerPrefs.SetInt ("perfectRunForLevel_" + levelAsString, 0);
			}
		}
		SceneManager.LoadScene ("MainMenu");
	}
}
