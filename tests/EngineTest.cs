using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time, each from a fresh engine.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class EngineTest {
	protected EngineTest (string scene = "") {
		Engine.Reset (scene);
	}

	protected static T Make<T> (string name, string tag = "Untagged") where T : Component, new() {
		GameObject g = new GameObject (name);
		g.tag = tag;
		return g.AddComponent<T> ();
	}

	protected static GameObject Player () {
		MovePlayer player = Make<MovePlayer> ("Player", "Player");
		player.gameObject.AddComponent<BoxCollider2D> ();
		return player.gameObject;
	}

	protected static void Enter (Component trigger, GameObject other) {
		trigger.gameObject.SendMessage ("OnTriggerEnter2D", other.GetComponent<Collider2D> ());
	}

	protected static void Click (Component c) {
		c.gameObject.SendMessage ("OnMouseDown");
	}

	// The main menu's viewing positions stand at x = 10, 20, ... 80.
	protected static MainMenuCameraScript MenuCamera (string startPosition) {
		PlayerPrefs.SetString ("MainMenuStartPosition", startPosition);
		for (int n = 1; n <= 8; n++) {
			new GameObject ("ViewingPositionForWorld_000" + n).transform.position = new Vector3 (10 * n, 0, 0);
		}
		MainMenuCameraScript cam = Make<MainMenuCameraScript> ("Main Camera");
		cam.transform.position = new Vector3 (-5, 0, 0);
		return cam;
	}
}
