/*
 * Syncs one floor switch's animator with the FloorScriptController found by tag, on start and each
 * time the object is enabled. After waiting, it sets Open from blueActive (inverted for red) and
 * enters the matching open or close state directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FloorSwitch : MonoBehaviour {

	GameObject floorSwitchController;

	void Start () {
		floorSwitchController = GameObject.FindWithTag("FloorSwitchController");
		StartCoroutine ("SetAnimators");
	}

	void OnEnable(){
		StartCoroutine ("SetAnimators");
	}

	IEnumerator SetAnimators(){

		// OnEnable runs before Start on the first activation. Waiting until the end of the frame
		// lets Start assign floorSwitchController before it is read.
		yield return new WaitForEndOfFrame ();
		if (this.gameObject.tag == "BlueSwitch") {

			GetComponent<Animator> ().SetBool ("Open", floorSwitchController.GetComponent<FloorScriptController> ().blueActive);

			if (floorSwitchController.GetComponent<FloorScriptController> ().blueActive == true) {

				// Play enters the state at once instead of waiting for an Animator transition
				// driven by Open.
				GetComponent<Animator> ().Play ("Blue_Open");
			}
			if (floorSwitchController.GetComponent<FloorScriptController> ().blueActive == false) {

				GetComponent<Animator> ().Play ("Blue_Close");
			}
		}
		if (this.gameObject.tag == "RedSwitch") {

			GetComponent<Animator> ().SetBool ("Open", !floorSwitchController.GetComponent<FloorScriptController> ().blueActive);
			if (floorSwitchController.GetComponent<FloorScriptController> ().blueActive == true) {

				GetComponent<Animator> ().Play ("Red_Close");
			}
			if (floorSwitchController.GetComponent<FloorScriptController> ().blueActive == false) {

				GetComponent<Animator> ().Play ("Red_Open");
			}
		}

	}
}
