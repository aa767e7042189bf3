/*
 * Provides scene controls for pausing, reloading, returning to the menu and forcing a win. Start
 * caches the ShowOnPause objects and then hides them. pauseControl toggles Time.timeScale between
 * 1 and 0 and shows or hides that cached set to match.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameControllerScript : MonoBehaviour {
	

	GameObject[] pauseObjects;
	GameObject lastCheckpoint;
	public GameObject Player;
	GameObject[] Stagings;
	public GameObject winblock;
	// Use this for initialization
	void Start () {

		winblock = GameObject.FindGameObjectWithTag ("Win");
		Player  = GameObject.Find ("Player");
		Time.timeScale = 1;
		// FindGameObjectsWithTag returns only active objects, so the set must be found before
		// hidePaused deactivates them.
		pauseObjects = GameObject.FindGameObjectsWithTag ("ShowOnPause");
		hidePaused ();

	}

	public void GoToMainMenu(){
		
		// Time.timeScale persists across scene loads, so it is restored to 1 in case a pause left
		// it at 0.
		Time.timeScale = 1;
		PlayerPrefs.SetFloat ("LastCameraCheckpointX", 0.0f);
		PlayerPrefs.SetFloat ("LastCameraCheckpointY", 0.0f);
		PlayerPrefs.SetFloat ("LastCameraCheckpointZ", 0.0f);
		PlayerPrefs.SetInt ("JustLoadedCheckpoint", 0);
		SceneManager.LoadScene ("MainMenu");
	}
	
	public void ForceWinLevel(){
		winblock.GetComponent<WinBlock> ().WinSequence ();
	}
	public void Reload(){
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}


	public void pauseControl(){

		// A scale other than exactly 1 or 0 falls through both branches and changes nothing.
		if (Time.timeScale == 1) {
				
			Time.timeScale = 0;
			showPaused ();
		} else if (Time.timeScale == 0) {
			
			Time.timeScale = 1;
			hidePaused ();
		}
		
	}
	public void showPaused(){
		foreach (GameObject g in pauseObjects) {

			g.SetActive (true);
		}
	}
	public void hidePaused(){
		foreach (GameObject g in pauseObjects) {

			g.SetActive (false);
		}
	}

	public void ForceWinGame(){
		ForceWinLevel ();
	}
}
