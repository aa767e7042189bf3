using UnityEngine;

public class bobParent : MonoBehaviour {
	
	Transform myParent;
	Vector3 wheresMyParent;
	Transform myGrandparent;
	public float offsetAnimation;

	/// <summary>
	/// Swaps hierarchy: this object ends up between the grandparent and its former parent. It sits
	/// at zero local offset, and the former parent keeps its world position. Animating this object
	/// then moves the former parent.
	/// </summary>
	void Awake () {
		
		if(this.gameObject.transform.parent != null){

		//get parent, grandparent
		
		myParent = this.gameObject.transform.parent;
		myGrandparent = myParent.transform.parent;
		
		//reset parent & get x,y,z of parent
		
		this.gameObject.transform.parent = null;
		myParent.parent = null;
		wheresMyParent = myParent.transform.position;
		
		//put parent back and child under the parent
		
		myParent.parent = myGrandparent;
		this.gameObject.transform.localPosition = new Vector3 (0, 0, 0);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		
		//fix the transform position coordinatrons
		
		this.gameObject.transform.parent = myGrandparent;
		myParent.parent = this.gameObject.transform;
		myParent.transform.position = wheresMyParent;
		}

		// offsetAnimation sets the playback speed. This runs whether or not there is a parent.
		gameObject.GetComponent<Animator>().speed = offsetAnimation;
	}

	void Update () {
		
	}
}
