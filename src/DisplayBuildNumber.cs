/*
 * On start, logs the application version and writes it into the Text component on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayBuildNumber : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log ("APPLICATINO VERSION "+ Application.version);
		Text textComponent = this.gameObject.GetComponent<Text> ();
		textComponent.text = Application.version;
	}

}
