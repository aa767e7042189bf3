/*
 * A click flips the shared blueActive flag on the FloorScriptController found by tag. On start, it
 * sets newSwitchJustFound so the controller scans for switches again.
 */
using UnityEngine;

public class FloorSwitchButton : MonoBehaviour {

	public GameObject SpawnableFloorSwithController;
	GameObject floorSwitchController;
	bool taco=false;

	void Start () {
		floorSwitchController = GameObject.FindWithTag("FloorSwitchController");
		floorSwitchController.GetComponent<FloorScriptController> ().newSwitchJustFound = true;
	}

	void OnMouseDown(){

		floorSwitchController.GetComponent<FloorScriptController> ().blueActive = !floorSwitchController.GetComponent<FloorScriptController> ().blueActive;
	}
}
