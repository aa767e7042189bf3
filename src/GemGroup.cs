/*
 * Sets a gem pickup's look from gemColor_0min_4max, choosing the matching gem, glow and spikes
 * sprites and the spikes material in Start. When a Player-tagged collider enters the trigger, the
 * animator's GemsVisible is set false and the collect sound plays if one is assigned. Each frame
 * the player's MovePlayer dead flag is read, and while it is true GemsVisible is set back to true,
 * so the gems reappear after a death.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GemGroup : MonoBehaviour {
	Animator anim;
	GameObject Player_Hopper;
	bool HopperDeathStatus;
	public AudioSource sound_gemCollect_01;
	public int gemColor_0min_4max = 0;
	public GameObject GemSpriteGameObject;
	public GameObject GlowGameObject;
	public GameObject GemSpikes;
	public Sprite GemSprite0;
	public Sprite GemSprite1;
	public Sprite GemSprite2;
	public Sprite GemSprite3;
	public Sprite GemSprite4;
	public Sprite Glow0;
	public Sprite Glow1;
	public Sprite Glow2;
	public Sprite Glow3;
	public Sprite Glow4;
	public Sprite Spikes0;
	public Sprite Spikes1;
	public Sprite Spikes2;
	public Sprite Spikes3;
	public Sprite Spikes4;
	public Material SpikesMaterial0;
	public Material SpikesMaterial1;
	public Material SpikesMaterial2;
	public Material SpikesMaterial3;
	public Material SpikesMaterial4;


	void Start () {
		anim = GetComponent<Animator> ();
		// The player is found once by tag, and Update expects it to carry a MovePlayer component.
		Player_Hopper = GameObject.FindGameObjectWithTag ("Player");

		// Only the values 0 through 4 match a branch; any other value leaves the prefab's sprites
		// and material unchanged. For example, 2 picks GemSprite2, Glow2, Spikes2 and
		// SpikesMaterial2.
		if (gemColor_0min_4max == 0) {
			GemSpriteGameObject.GetComponent<SpriteRenderer> ().sprite = GemSprite0;
			GlowGameObject.GetComponent<SpriteRenderer> ().sprite = Glow0;
			GemSpikes.GetComponent<SpriteRenderer> ().sprite = Spikes0;
			GemSpikes.GetComponent<Renderer> ().material = SpikesMaterial0;
		}
		if (gemColor_0min_4max == 1) {
			GemSpriteGameObject.GetComponent<SpriteRenderer> ().sprite = GemSprite1;
			GlowGameObject.GetComponent<SpriteRenderer> ().sprite = Glow1;
			GemSpikes.GetComponent<SpriteRenderer> ().sprite = Spikes1;
			GemSpikes.GetComponent<Renderer> ().material = SpikesMaterial1;
		}
		if (gemColor_0min_4max == 2) {
			GemSpriteGameObject.GetComponent<SpriteRenderer> ().sprite = GemSprite2;
			GlowGameObject.GetComponent<SpriteRenderer> ().sprite = Glow2;
			GemSpikes.GetComponent<SpriteRenderer> ().sprite = Spikes2;
			GemSpikes.GetComponent<Renderer> ().material = SpikesMaterial2;
		}
		if (gemColor_0min_4max == 3) {
			GemSpriteGameObject.GetComponent<SpriteRenderer> ().sprite = GemSprite3;
			GlowGameObject.GetComponent<SpriteRenderer> ().sprite = Glow3;
			GemSpikes.GetComponent<SpriteRenderer> ().sprite = Spikes3;
			GemSpikes.GetComponent<Renderer> ().material = SpikesMaterial3;
		}
		if (gemColor_0min_4max == 4) {
			GemSpriteGameObject.GetComponent<SpriteRenderer> ().sprite = GemSprite4;
			GlowGameObject.GetComponent<SpriteRenderer> ().sprite = Glow4;
			GemSpikes.GetComponent<SpriteRenderer> ().sprite = Spikes4;
			GemSpikes.GetComponent<Renderer> ().material = SpikesMaterial4;
		}

	}

	void OnTriggerEnter2D(Collider2D other){

		if (other.gameObject.tag == "Player") {

			anim.SetBool("GemsVisible", false);
			// The collect sound is optional, and an unassigned one is skipped.
			if(sound_gemCollect_01 != null){sound_gemCollect_01.Play ();}
		}
	}

	void Update () {
		HopperDeathStatus = Player_Hopper.GetComponent<MovePlayer> ().dead;
		// GemsVisible is set true on every frame the player is dead, not just once. Only the next
		// trigger entry sets it false again.
		if (HopperDeathStatus == true) {
			anim.SetBool("GemsVisible", true);
		}

		}

}
