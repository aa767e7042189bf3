/*
 * Holding Fire1 sets the Rigidbody2D velocity to speed along local up on each physics step; 3D
 * trigger entries are only logged.
 */
using UnityEngine;
using CnControls;
using UnityEngine.SceneManagement;

  

public class PlayerController : MonoBehaviour {
	
	public float speed;



	void OnTriggerEnter(Collider other){
		
		Debug.Log ("collided");
		print("faakk");
		
	}

	void FixedUpdate () {
		if (Input.GetButton ("Fire1")) {
			GetComponent<Rigidbody2D> ().velocity = transform.up * speed;
		}
	}
}
