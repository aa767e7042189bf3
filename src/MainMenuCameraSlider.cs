/*
 * An arrow control that slides the main menu camera between world viewpoints. A click hides the
 * level launcher if it is idle and takes the neighbouring world index from the camera's
 * isViewingThisWorld, clamped to 1 through 3. Unless a slide is already running, it then starts
 * MoveCamera toward that world's marker. MoveCamera eases the camera using SmoothStep over about
 * timeToReachTarget seconds, then clears moving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuCameraSlider : MonoBehaviour {
	public Transform cam; 
	public Transform World;
	public float timeToReachTarget;

	bool moving = false;
	Vector3 absolutePosition;
	float absolutePercentage = 0;
	public bool clickRight;
	GameObject W1pos;
	GameObject W2pos;
	GameObject W3pos;
	GameObject W4pos;
	GameObject W5pos;
	GameObject W6pos;
	GameObject W7pos;
	GameObject W8pos;

	public GameObject levelLauncher;

	int currentWorldIndex=1;
	int finalIndex=1;



	// Use this for initialization
	void Start () {
		W1pos = GameObject.Find ("ViewingPositionForWorld_0001");
		W2pos = GameObject.Find ("ViewingPositionForWorld_0002");
		W3pos = GameObject.Find ("ViewingPositionForWorld_0003");
		W4pos = GameObject.Find ("ViewingPositionForWorld_0004");
		W5pos = GameObject.Find ("ViewingPositionForWorld_0005");
		W6pos = GameObject.Find ("ViewingPositionForWorld_0006");
		W7pos = GameObject.Find ("ViewingPositionForWorld_0007");
		W8pos = GameObject.Find ("ViewingPositionForWorld_0008");
		// World starts at the first marker, so it is set before any click.
		World = W1pos.transform; 
	
	}
	
	public IEnumerator MoveCamera(Transform world, Transform cam){

		moving = true;
		Debug.Log ("Coroutine started");
		Debug.Log ("moving is now: " + moving);
		absolutePercentage = 0.0f;
		// The slide ends within 0.001 units or once the percentage reaches 1. With
		// timeToReachTarget at 0.5, the percentage gains twice deltaTime per frame and reaches 1
		// after half a second.
		while (Vector3.Distance (world.position, cam.position) > 0.001f && absolutePercentage < 1f) {

			// The lerp starts from the camera's current position each frame, so the SmoothStep
			// factor is applied to the remaining gap rather than the original span.
			cam.transform.position = Vector3.Lerp (cam.position, world.position, Mathf.SmoothStep(0f, 1f, absolutePercentage));
			absolutePercentage += Time.deltaTime / timeToReachTarget;
			yield return null;
		}
		moving = false;
	}

	void OnMouseDown() {
	
		//HIDE LEVEL LAUNCHER
		if(levelLauncher.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("levelLauncher_idle")){levelLauncher.GetComponent<Animator>().SetTrigger("hide");}
		// Pending show and bump triggers are cleared so a queued one does not fire after the hide.
		levelLauncher.GetComponent<Animator>().ResetTrigger("show");
		levelLauncher.GetComponent<Animator>().ResetTrigger("bump");

		//SHIFT CAMERA
		Debug.Log ("got clicked");
		  currentWorldIndex = cam.gameObject.GetComponent<MainMenuCameraScript> ().isViewingThisWorld;
		finalIndex = 1;
	if (clickRight) {
	    finalIndex = currentWorldIndex + 1;
		}
		if (!clickRight) {
			finalIndex = currentWorldIndex - 1;

		}
		if (finalIndex < 1) {
			finalIndex = 1;
		}
		// Only worlds 1 to 3 are reachable here. Clicking right while viewing 3 stays at 3, and
		// clicking left while viewing 5 gives 4, which is clamped to 3.
		if (finalIndex >= 3) {
			finalIndex = 3;
		}
		if (finalIndex == 1) {
			World = W1pos.transform;
		}
		if (finalIndex == 2) {
			World = W2pos.transform;
		}
		if (finalIndex >= 3) {
			World = W3pos.transform;
		}
		// No new move starts until moving is false, so a click during a slide leaves the index
		// with the world the camera is sliding to.
		if (!moving) {
			cam.GetComponent<MainMenuCameraScript> ().isViewingThisWorld = finalIndex;
			Debug.Log ("World:" + World);
			Debug.Log ("finalIndex: " + finalIndex);
			StartCoroutine (MoveCamera (World, cam));
		}
	}
}
