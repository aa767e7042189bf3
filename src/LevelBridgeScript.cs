/*
 * Plays the swoosh on the first Player-tagged trigger entry only; swishReady is never reset
 * afterwards.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelBridgeScript : MonoBehaviour {

	public AudioSource sound_levelBridgeSwoosh_01;
	bool swishReady = true;


	void OnTriggerEnter2D(Collider2D other){
		
		if (swishReady && other.tag == "Player") {
			if(swishReady){
				
				sound_levelBridgeSwoosh_01.Play ();
			}

			swishReady = false;
		}


	}
}
