using UnityEngine;

public class HideOnStart : MonoBehaviour {

	Renderer Rend;
	// Use this for initialization
	void Start () {

		// The sprite is hidden only at runtime and stays visible while editing.
		Rend = GetComponent<SpriteRenderer>();
		Rend.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
