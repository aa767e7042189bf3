/*
 * Runs the title-screen intro only when saved state asks for it, and plays bounce animations when
 * it is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleScreenClicked : MonoBehaviour {
	private Animator anim;
	public GameObject topGroup;

	// Use this for initialization
	void Start () {
		Debug.Log ("player prefs reads main menu start position as : " + PlayerPrefs.GetString ("MainMenuStartPosition"));
		anim = GetComponent<Animator>();

		// Any other saved start position, including an unset key, removes this object so the menu
		// opens without the title sequence.
		if(PlayerPrefs.GetString ("MainMenuStartPosition") != "TitleScreen"){
			Debug.Log ("abort title sequence bitch");
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Needs topGroup to have an Animator.
	/// </summary>
	void OnMouseDown () {
		topGroup.GetComponent<Animator>().SetTrigger("bounce");
		anim.SetTrigger("BreakIdleLoop");
	}
}
