/*
 * Turns the object about its local z axis in one of two ways. With RotateOnClick set, a click
 * starts a coroutine that eases one turn of rotateByDegrees and then waits before allowing
 * another. Otherwise Update works out the angle from time since the level loaded, so objects that
 * share timing values stay in step. It either steps in eased turns with pauses or spins at a
 * steady rate.
 */
using UnityEngine;
using System.Collections;

public class RotateByDegrees : MonoBehaviour {

	public float timeToReachTarget;
	public float rotateByDegrees;
	public float waitBetweenTurns;
	public float cycleOffset;

	private Vector3 startRotation;
	private float clockworkRotation;
	private Vector3 targetRotation;
	private Vector3 currentRotation;
	private float Percentage;
	private float standin;
	private bool ObjectMoving;
	public bool RotateOnClick;

	private float totalCycleLength;
	private float cycle;
	private float lastCycleValue = 0.0f;
	private	float completion;
	private float remainder;
	private float segments;
	private float initialLocalRotationZ;
	private float turnStartTime;
	private float turnEndTime;
	private float waitStartTime;
	private float waitEndTime;
	private float clockworkRemainder;
	private float angleIwant;
	private float rotationCompletion;

	public bool continuous;
	private float continuousAngle;

	private bool newTry = true;

	/// <summary>
	/// The starting z angle is the base that both Update modes add their rotation to.
	/// </summary>
	void Start () {

		startRotation = gameObject.transform.localEulerAngles;
		initialLocalRotationZ = gameObject.transform.localEulerAngles.z;

	}
	
	public IEnumerator RotateDegrees(float degrees){

		ObjectMoving = true;

		Percentage = 0;
		startRotation = gameObject.transform.localEulerAngles;
		targetRotation = startRotation + new Vector3(0, 0, degrees);
		currentRotation = startRotation;

		// Percentage goes up after each pose is set, so the loop can end just short of the target.
		while(Percentage < 1){
			standin = Mathf.Lerp(startRotation.z, targetRotation.z, Mathf.SmoothStep(0,1,Percentage));
			transform.localEulerAngles = new Vector3(0, 0, standin);
			Percentage += Time.deltaTime/timeToReachTarget;

			yield return null;
		}

		// Snaps to the exact target so small gaps do not build up over many turns.
		transform.localEulerAngles = targetRotation;

		// ObjectMoving stays true through the wait, so clicks during the pause are ignored.
		yield return new WaitForSeconds(waitBetweenTurns);

		ObjectMoving = false;
	}

	void OnMouseDown () { 
		if(RotateOnClick){
		
		// Blocks overlapping coroutines, which would fight over the same transform.
		if(!ObjectMoving){
				StartCoroutine("RotateDegrees", rotateByDegrees);
			AudioSource.PlayClipAtPoint(Resources.Load("EasyToAccessSound/TouchButton") as AudioClip, gameObject.transform.position);

			}
		
		}
	}

	void Update () {

		if(!RotateOnClick){

			if(rotateByDegrees != 0.0f){

				if(!continuous){
						
					totalCycleLength = timeToReachTarget + waitBetweenTurns;
					cycle = (Time.timeSinceLevelLoad + cycleOffset) % totalCycleLength;

					turnStartTime = 0.0f;
					turnEndTime = timeToReachTarget;
					waitStartTime = timeToReachTarget;
					waitEndTime = totalCycleLength;

					// The eased turn fills the first timeToReachTarget seconds of each cycle and
					// holds at 1 for the wait.
					rotationCompletion = Mathf.SmoothStep (0, 1, Mathf.Clamp (cycle / timeToReachTarget, 0.0f, 1.0f));
					clockworkRotation = (rotateByDegrees / totalCycleLength) * (Time.timeSinceLevelLoad + cycleOffset);
					// Counts whole turns done by rounding the steady clockwork angle down to a
					// multiple of rotateByDegrees.
					clockworkRemainder = clockworkRotation - (clockworkRotation % (rotateByDegrees));
					// Example: turn 1s, wait 1s, 90 degrees, time 2.5: cycle 0.5, easing 0.5,
					// clockwork 112.5, whole turns 90, angle 45+90+start = 135+start.
					angleIwant = (rotationCompletion * rotateByDegrees) + clockworkRemainder + initialLocalRotationZ;

					gameObject.transform.localEulerAngles = new Vector3(0, 0, angleIwant);
				}


			// Spins at rotateByDegrees per cycle length with no easing, for example 90 over 2s
			// gives 45 degrees per second.
			if(continuous){
					totalCycleLength = timeToReachTarget + waitBetweenTurns;
					cycle = (Time.timeSinceLevelLoad + cycleOffset) % totalCycleLength;

					turnStartTime = 0.0f;

					clockworkRotation = (rotateByDegrees / totalCycleLength) * (Time.timeSinceLevelLoad + cycleOffset);
					continuousAngle = clockworkRotation + initialLocalRotationZ;
					gameObject.transform.localEulerAngles = new Vector3(0, 0, continuousAngle);
					}
				}
			}
		}

}
