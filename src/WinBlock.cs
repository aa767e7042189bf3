using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class WinBlock : MonoBehaviour {

	string nameOfLevelLoaded;
	public int targetTime;
	public int targetDeaths;
	public int actualDeaths;
	public int targetJumps;
	public int actualJumps;
	public GameObject timer;

	public float delayTime = 4.5f;
	public GameObject fireworks;
	public GameObject camForFireworks;
	public GameObject background;
	Color clr;
	float alpha;
	bool gameWon;
	public float fireworkBackgroundBrightness;
	public bool loadMainMenu = true;
	public GameObject adLaunchObject;
	bool wonGame;

	public bool EliminateAllAdsViaJustThisScript = true;
	public float adWait;

	// Use this for initialization
	void Start () {

		if(!EliminateAllAdsViaJustThisScript){
			GoogleMobileAd.LoadInterstitialAd ();
		}


		nameOfLevelLoaded = SceneManager.GetActiveScene().name;

	}

	void OnTriggerEnter2D(Collider2D other) { 
		if(other.gameObject.tag=="Player"){
			// wonGame keeps the win sequence from running again on later trigger hits.
			if(!wonGame){
				WinSequence ();
			}

		}

	}

	void Update(){

		if(gameWon){

			clr = background.GetComponent<SpriteRenderer>().color;

			// Fades the background alpha by 1 per second until it reaches
			// fireworkBackgroundBrightness.
			if(clr.a > fireworkBackgroundBrightness){
				clr.a = clr.a-(1*Time.deltaTime);
				background.GetComponent<SpriteRenderer>().color = clr;
			}

		}


	}

	public void WinSequence(){

		wonGame = true;

		gameObject.GetComponent<Animator>().SetTrigger("routerOn");

		Instantiate(fireworks, camForFireworks.transform.position, camForFireworks.transform.rotation, camForFireworks.transform);

		gameWon = true;

		if(this.timer != null){
			timer.GetComponent<targetTimeAsBake>().PlayerHasWon = true;
		}


		//won the level
		PlayerPrefs.SetInt (nameOfLevelLoaded, 1);

		//get the time bonus for the level
		if(Time.timeSinceLevelLoad<=targetTime){
			PlayerPrefs.SetInt ("timeBonusForLevel_" + nameOfLevelLoaded, 1);
		}

		//get the jump bonus for the level
		if(actualJumps<=targetJumps){
			PlayerPrefs.SetInt ("jumpBonusForLevel_" + nameOfLevelLoaded, 1);
		}

		//get the no deaths bonus for the level
		if(actualDeaths<=targetDeaths){
			PlayerPrefs.SetInt ("deathBonusForLevel_" + nameOfLevelLoaded, 1);
		}

		//if the time taken on this level is the fastest so far, set the new time
		if(Time.timeSinceLevelLoad < PlayerPrefs.GetFloat("fastestTimeForLevel_"+nameOfLevelLoaded)){

			PlayerPrefs.SetFloat ("fastestTimeForLevel_"+nameOfLevelLoaded, Time.timeSinceLevelLoad);
		}

		//dirty cheater protection cant get real in game times under 5 secs
		if(PlayerPrefs.GetFloat("fastestTimeForLevel_"+nameOfLevelLoaded)<5.0f){
			PlayerPrefs.SetFloat ("fastestTimeForLevel_"+nameOfLevelLoaded, Time.timeSinceLevelLoad);
		}

		//earned a perfect run
		if(actualDeaths<=targetDeaths&&(Time.timeSinceLevelLoad<=targetTime)){
			PlayerPrefs.SetInt ("perfectRunForLevel_" + nameOfLevelLoaded, 1);
		}

		Debug.Log("levels completed " + PlayerPrefs.GetInt("levelsCompleted"));

		if(PlayerPrefs.GetInt("wins")>3&&!EliminateAllAdsViaJustThisScript){
			Instantiate(adLaunchObject, camForFireworks.transform.position, camForFireworks.transform.rotation, camForFireworks.transform);
		}

		if(loadMainMenu){
		// Returns to the menu after delayTime seconds, 4.5 by default.
		StartCoroutine ("WaitThenMainMenu", delayTime);
		}
	}

	public IEnumerator WaitThenMainMenu(float w){
		yield return new WaitForSeconds (w);
		SceneManager.LoadScene("MainMenu");
	}



}
