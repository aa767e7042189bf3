/*
 * Each frame, even in the editor, sets scene ambient light from H, S and V given as 0 to 100
 * percentages.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AmbientLightingController : MonoBehaviour {

	Color RGB;
	public float H;
	public float S;
	public float V;

	void Update () {
		RenderSettings.ambientLight = Color.HSVToRGB (H / 100F, S / 100F, V / 100F);
	}
}
