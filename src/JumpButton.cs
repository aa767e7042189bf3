/*
 * A click sets jumpButton true until the end of that frame, giving a one-frame press flag.
 */
using UnityEngine;
using System.Collections;

public class JumpButton : MonoBehaviour {

	public bool jumpButton = false;



	void OnMouseDown () {

		jumpButton = true;
		StartCoroutine ("waitAsecond");
	}

	public IEnumerator waitAsecond(){
		yield return new WaitForEndOfFrame ();
		jumpButton = false;
	}
}
