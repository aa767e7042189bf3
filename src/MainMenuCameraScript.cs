/*
 * Places the main menu camera at the saved world on start. It finds the eight
 * ViewingPositionForWorld markers by name and reads MainMenuStartPosition. For W1 to W8, it moves
 * to that marker and records the world number in isViewingThisWorld.
 */
using UnityEngine;

public class MainMenuCameraScript : MonoBehaviour {

	Vector3 camPos;
	string WhereToStart;
	GameObject W1pos;
	GameObject W2pos;
	GameObject W3pos;
	GameObject W4pos;
	GameObject W5pos;
	GameObject W6pos;
	GameObject W7pos;
	GameObject W8pos;
	Transform tform; 
	/// <summary>
	/// MainMenuCameraSlider reads and overwrites this value to choose the next world on each arrow
	/// click.
	/// </summary>
	public int isViewingThisWorld=1;


	// Use this for initialization
	void Start () {
		tform = gameObject.transform;
		W1pos = GameObject.Find ("ViewingPositionForWorld_0001");
		W2pos = GameObject.Find ("ViewingPositionForWorld_0002");
		W3pos = GameObject.Find ("ViewingPositionForWorld_0003");
		W4pos = GameObject.Find ("ViewingPositionForWorld_0004");
		W5pos = GameObject.Find ("ViewingPositionForWorld_0005");
		W6pos = GameObject.Find ("ViewingPositionForWorld_0006");
		W7pos = GameObject.Find ("ViewingPositionForWorld_0007");
		W8pos = GameObject.Find ("ViewingPositionForWorld_0008");
		// GoButton writes W1 to W8 before loading a level, and InitializePlayerPrefs writes
		// TitleScreen at launch.
		WhereToStart = PlayerPrefs.GetString ("MainMenuStartPosition");
		// TitleScreen, or any value that matches nothing, leaves the camera at its scene position
		// and isViewingThisWorld at its serialized value, which defaults to 1.
		if (WhereToStart == "TitleScreen") {

		}
		if (WhereToStart == "W1") {

			tform.position = W1pos.transform.position;
			isViewingThisWorld = 1;
		}
		if (WhereToStart == "W2") {

			tform.position = W2pos.transform.position;
			isViewingThisWorld = 2;
		}
		if (WhereToStart == "W3") {

			tform.position = W3pos.transform.position;
			isViewingThisWorld = 3;
		}
		if (WhereToStart == "W4") {

			tform.position = W4pos.transform.position;
			isViewingThisWorld = 4;
		}
		if (WhereToStart == "W5") {

			tform.position = W5pos.transform.position;
			isViewingThisWorld = 5;
		}
		if (WhereToStart == "W6") {

			tform.position = W6pos.transform.position;
			isViewingThisWorld = 6;
		}
		if (WhereToStart == "W7") {

			tform.position = W7pos.transform.position;
			isViewingThisWorld = 7;
		}
		if (WhereToStart == "W8") {

			tform.position = W8pos.transform.position;
			isViewingThisWorld = 8;
		}

	}
}
