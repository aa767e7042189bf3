using UnityEngine;

public class DestroyViaAnimationClip : MonoBehaviour {

	public bool dead;

	// Update is called once per frame
	void Update () {
	
		// The object is destroyed on the first Update after dead becomes true.
		if (dead) {
			Destroy (gameObject);
			Debug.Log ("Destroyed that muthafucka");
		}
	}
}
