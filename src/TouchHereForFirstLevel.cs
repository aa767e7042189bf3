using UnityEngine;

public class TouchHereForFirstLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The first-level hint is removed once level "1" has been won.
		if(PlayerPrefs.GetInt("1")==1){
			Destroy(this.gameObject);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
