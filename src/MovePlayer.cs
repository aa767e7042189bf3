using UnityEngine;

/// <summary>
/// Carried by the Player-tagged object. GemGroup reads dead every frame and shows the gems again
/// while it is true.
/// </summary>
public class MovePlayer : MonoBehaviour {

	public bool dead;

}
