using UnityEngine;

public class ShowImageOnStart : MonoBehaviour {
	private Renderer Rend;

	// Use this for initialization
	void Start () {
		Rend = GetComponent<SpriteRenderer>();
		Rend.enabled = true;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
