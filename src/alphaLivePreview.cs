/*
 * Clamps the slider to zero through one and applies it as the sprite's alpha every frame, in the
 * editor as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class alphaLivePreview : MonoBehaviour {

	public float aSlider = 1;

	void Update () {

		if(aSlider < 0){
			aSlider = 0;
		}
		if(aSlider > 1){
			aSlider = 1;
		}

		Color clr = gameObject.GetComponent<SpriteRenderer>().color;
		clr.a = aSlider; 
		gameObject.GetComponent<SpriteRenderer>().color = clr;
	}
}
