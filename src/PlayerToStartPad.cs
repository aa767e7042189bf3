/*
 * Holds a Player_Hopper reference set in the Inspector and has no behavior.
 */
using UnityEngine;
using CnControls;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerToStartPad : MonoBehaviour {

	public GameObject Player_Hopper;

}
