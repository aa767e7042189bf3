/*
 * Writes alpha into the sprite each frame and destroys the object once alpha drops below zero,
 * unless it is invincible.
 */
using UnityEngine;

public class alphaSlider : MonoBehaviour {
	public float alpha;
	Color clr;
	public bool dieOnStart;
	public bool invincible;

	void Start () {
		gameObject.SetActive(true);
		clr = gameObject.GetComponent<SpriteRenderer>().color;

		if(dieOnStart){
			alpha = 1;
		}
	}

	void Update () {

		clr.a = alpha;
		gameObject.GetComponent<SpriteRenderer>().color = clr;

		if(dieOnStart){
			// From 1, alpha goes below zero after 15 frames (1 − 0.07 × 15 = −0.05).
			alpha = alpha-0.07f;
		}

		if(!invincible&&alpha<0){
			Destroy(this.gameObject);
		}
	}
}
