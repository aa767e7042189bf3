/*
 * Gives two menu actions that rewrite the saved progress in PlayerPrefs and then load the MainMenu
 * scene, so menus rebuild from the new values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetSaveData : MonoBehaviour {
	private string levelAsString;

	// Use this for initialization
	void Start () {

	}

	public void UnlockAllLevels(){
		PlayerPrefs.SetInt("dirtyCheater", 1);

		// Writes keys "1" through "80", the same level-name keys a finished level sets to 1.
		for (int i = 1; i < 81; i++) {
		
			levelAsString = i.ToString();
			
			PlayerPrefs.SetInt(levelAsString, 1);
		}

		SceneManager.LoadScene ("MainMenu");
	}

	public void DeletePlayerPrefs(){
		PlayerPrefs.DeleteAll ();
		Debug.Log ("deleted player prefs");
		SceneManager.LoadScene ("MainMenu");
		PlayerPrefs.SetInt("dirtyCheater", 0);
	}
}
