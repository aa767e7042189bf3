/*
 * Holds the shared floor switch state. When blueActive is true, BlueSwitch-tagged animators get
 * Open true and RedSwitch ones get Open false, and the reverse when it is false. Switches are
 * found by tag at start, and found again whenever another script sets newSwitchJustFound. After
 * that, a change is pushed only when blueActive differs from last frame's value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FloorScriptController : MonoBehaviour {

	public bool blueActive=false;
	bool lastBlueActive;
	GameObject[] blueGO;
	GameObject[] redGO;
	bool waitedOneFrame=false;
	public bool newSwitchJustFound = false;

	void Start () {

		blueGO = GameObject.FindGameObjectsWithTag("BlueSwitch");
		redGO = GameObject.FindGameObjectsWithTag("RedSwitch");

		StartCoroutine ("WaitThenAllow");

		if (blueGO != null) {

			foreach (GameObject blueGameObject in blueGO) {

				blueGameObject.GetComponent<Animator> ().SetBool ("Open", blueActive);
			}
		}

		if (redGO != null) {

			foreach (GameObject redGameObject in redGO) {

				redGameObject.GetComponent<Animator> ().SetBool ("Open", !blueActive);

			}
		}
	}

	void Update () {

		if (newSwitchJustFound == true) {

			blueGO = GameObject.FindGameObjectsWithTag("BlueSwitch");
			redGO = GameObject.FindGameObjectsWithTag("RedSwitch");
			StartCoroutine ("WaitThenAllow");
			if (blueGO != null) {

				foreach (GameObject blueGameObject in blueGO) {

					blueGameObject.GetComponent<Animator> ().SetBool ("Open", blueActive);
				}
			}

			if (redGO != null) {

				foreach (GameObject redGameObject in redGO) {

					redGameObject.GetComponent<Animator> ().SetBool ("Open", !blueActive);

				}
			}
			newSwitchJustFound = false;
		}
		// Changes are pushed only after WaitThenAllow has set waitedOneFrame. Inactive switches
		// are skipped, and FloorSwitch reads blueActive itself when its object is enabled again.
		if (blueActive != lastBlueActive && waitedOneFrame == true) {

			foreach (GameObject blueGameObject in blueGO) {

				if (blueGameObject.activeSelf == true) {
					blueGameObject.GetComponent<Animator> ().SetBool ("Open", blueActive);
				}
			}

			foreach (GameObject redGameObject in redGO) {

				if (redGameObject.activeSelf == true) {
					redGameObject.GetComponent<Animator> ().SetBool ("Open", !blueActive);
				}
			}

		}
		// This is recorded every frame, so a toggle counts as a change for one frame only.
		lastBlueActive = blueActive;
    }

	IEnumerator WaitThenAllow(){

		yield return new WaitForEndOfFrame ();
		waitedOneFrame = true;

	}
}
