/*
 * Slides this object toward a target transform each frame, covering a fixed share of the remaining
 * gap so the motion eases out.
 */
using UnityEngine;
using System.Collections;

public class CameraScript : MonoBehaviour {

	public Transform CameraPosition;
	private float absolutePercentage;
	public float smoothing = 5f;
	private float timeToReachTarget = 2.0f;

	public IEnumerator GoToCameraPosition(Transform CameraPosition){
		absolutePercentage = 0.0f;

		while (Vector3.Distance(transform.position, CameraPosition.position) > 0.05f && absolutePercentage < 1f) {
			transform.position = Vector3.Lerp (transform.position, CameraPosition.position, smoothing * Time.deltaTime);
			// The percentage grows by deltaTime/2 per frame, so the loop stops after about two
			// seconds even if the 0.05 distance is never reached.
			absolutePercentage += Time.deltaTime / timeToReachTarget;
			yield return null;
		}
		yield break;
	}

	public void FunctionThatStartsGoToCameraPosition(Transform CameraPosition){
		StartCoroutine ("GoToCameraPosition",CameraPosition);
	}
}
