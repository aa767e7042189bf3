/*
 * Each frame, after the normal updates, copies the parent object's world position and rotation
 * onto this object, if one is set.
 */
using UnityEngine;

public class ParentConstrain : MonoBehaviour {
	public GameObject theParent;

	void LateUpdate () {
		if(theParent != null){
		this.gameObject.transform.position = theParent.transform.position;
		this.gameObject.transform.eulerAngles = theParent.transform.eulerAngles;
		}
	}


}
