using UnityEngine;

public class bounceOrKillBorder : MonoBehaviour {

	public bool bounce;

	// Use this for initialization
	void Start () {
		// Every child must have a BoxCollider2D. With bounce, the colliders become solid;
		// otherwise they keep their scene setting.
		if(bounce){
			foreach(Transform child in gameObject.transform){
				child.GetComponent<BoxCollider2D>().isTrigger = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
