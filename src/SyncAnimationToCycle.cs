/*
 * Holds an Animator's playback time to a repeating clock built from level time and an offset until
 * the clock first wraps. At that point it resets the animation to zero and lets it play freely.
 * Cycle updates last, so each check uses the last frame's values.
 */
using UnityEngine;

public class SyncAnimationToCycle : MonoBehaviour {
	
	public float totalCycleLength = 1.0f;
	private float cycle;
	private float lastCycleValue = 0.0f;
	private	float completion;
	private Animator anim;
	private bool isCycling;
	public float cycleOffset;
	public AudioSource soundBruh;


	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		isCycling = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(!isCycling){
		anim.SetTime (cycle);	
		}

		// A drop in value means the modulo wrapped, for example offset 0.3 and length 1 wraps at
		// 0.7s.
		if (lastCycleValue > cycle)
		{
			anim.SetTime(0);
			isCycling = true;
		}
		
		lastCycleValue = cycle;
	
		cycle = (Time.timeSinceLevelLoad + cycleOffset) % totalCycleLength;

		}

	}
