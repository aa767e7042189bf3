/*
 * A click launches the level named by levelIndex. It saves which main menu world to return to,
 * triggers a white flash, and loads the scene 0.13 seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;


public class GoButton : MonoBehaviour {
	public int levelIndex;
	public GameObject whiteFlash;

	// Use this for initialization
	void Start () {

	}

	void OnMouseDown(){

		// The checks run in rising order, and each later match overwrites the earlier value, so
		// the last threshold passed wins. For example, 25 sets W2 and then W3, and 75 ends at W8.
		if (levelIndex <= 10) {

			PlayerPrefs.SetString ("MainMenuStartPosition", "W1");;
		}
		if (levelIndex >= 11) {

			PlayerPrefs.SetString ("MainMenuStartPosition", "W2");;
		}
		if (levelIndex >= 21) {

			PlayerPrefs.SetString ("MainMenuStartPosition", "W3");;
		}
		if (levelIndex >= 31) {

			PlayerPrefs.SetString ("MainMenuStartPosition", "W4");;
		}
		if (levelIndex >= 41) {

			PlayerPrefs.SetString ("MainMenuStartPosition", "W5");;
		}
		if (levelIndex >= 51) {

			PlayerPrefs.SetString ("MainMenuStartPosition", "W6");;
		}
		if (levelIndex >= 61) {

			PlayerPrefs.SetString ("MainMenuStartPosition", "W7");;
		}
		if (levelIndex >= 71) {

			PlayerPrefs.SetString ("MainMenuStartPosition", "W8");;
		}
		whiteFlash.GetComponent<Animator> ().SetTrigger ("flashUp");		StartCoroutine ("waitThenLevel");
	}

	IEnumerator waitThenLevel(){
	
	// The scene name is the level number as text, so 12 loads the scene named "12".
	yield return new WaitForSeconds (0.13f); SceneManager.LoadScene(levelIndex.ToString() );
	}
}
