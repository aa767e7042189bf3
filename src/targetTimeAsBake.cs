using UnityEngine;

/// <summary>
/// Carried by WinBlock's timer object. WinBlock sets PlayerHasWon when the level is won.
/// </summary>
public class targetTimeAsBake : MonoBehaviour {

	public bool PlayerHasWon;

}
