/*
 * Exercises visual helper components by building bare objects with Make, setting their public
 * fields, stepping the engine with Engine.Frame or Engine.Frames and then checking render
 * settings, sprite colours, enabled flags, parent links and which objects still exist.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LookTests : EngineTest {

	[Fact]
	public void AmbientLightComesFromPercentagesAndAlphasStayInRangeOrFadeAway () {
		AmbientLightingController light = Make<AmbientLightingController> ("light");
		// H, S and V are percentages: H 50 is half the hue circle, 180 degrees or cyan, S 100 is
		// full saturation and V 80 gives 0.8, so the expected ambient colour is red 0, green 0.8,
		// blue 0.8.
		light.H = 50;
		light.S = 100;
		light.V = 80;
		alphaLivePreview preview = Make<SpriteRenderer> ("preview").gameObject.AddComponent<alphaLivePreview> ();
		// An out-of-range 1.5 is expected to come back clamped to an alpha of 1.
		preview.aSlider = 1.5f;
		alphaSlider fading = Make<SpriteRenderer> ("fading").gameObject.AddComponent<alphaSlider> ();
		fading.dieOnStart = true;
		alphaSlider invincible = Make<SpriteRenderer> ("invincible").gameObject.AddComponent<alphaSlider> ();
		invincible.dieOnStart = true;
		// Same fade as above, but invincible should keep the object alive after the fade ends.
		invincible.invincible = true;
		// Fourteen frames leave the fading object still present; two more frames are expected to
		// finish the fade and destroy it.
		Engine.Frames (14);

		Assert.Equal (new [] { 0f, 0.8f, 0.8f }, new [] { RenderSettings.ambientLight.r, RenderSettings.ambientLight.g, RenderSettings.ambientLight.b });
		Assert.Equal (1, preview.GetComponent<SpriteRenderer> ().color.a);
		Assert.NotNull (GameObject.Find ("fading"));
		Engine.Frames (2);
		Assert.Null (GameObject.Find ("fading"));
		Assert.NotNull (GameObject.Find ("invincible"));
	}

	[Fact]
	public void SpritesAreHiddenOrShownOnStart () {
		SpriteRenderer hidden = Make<SpriteRenderer> ("hidden");
		hidden.gameObject.AddComponent<HideOnStart> ();
		SpriteRenderer shown = Make<SpriteRenderer> ("shown");
		// Starts disabled so the assertion proves ShowImageOnStart turned it on.
		shown.enabled = false;
		shown.gameObject.AddComponent<ShowImageOnStart> ();
		Engine.Frame ();

		Assert.False (hidden.enabled);
		Assert.True (shown.enabled);
	}

	[Fact]
	public void ChildrenFollowStepInOrTurnSolid () {
		ParentConstrain follower = Make<ParentConstrain> ("follower");
		follower.theParent = new GameObject ("leader");
		// The leader's y position and z rotation are what the follower is expected to copy within
		// one frame.
		follower.theParent.transform.position = new Vector3 (1, 2, 0);
		follower.theParent.transform.eulerAngles = new Vector3 (0, 0, 30);

		Transform grandparent = new GameObject ("grandparent").transform;
		grandparent.position = new Vector3 (5, 0, 0);
		Transform parent = new GameObject ("parent").transform;
		parent.parent = grandparent;
		parent.position = new Vector3 (7, 1, 0);
		GameObject bob = Make<Animator> ("bob").gameObject;
		// bob sits under parent, which sits under grandparent; bobParent is expected to insert bob
		// between them, so parent becomes bob's child.
		bob.transform.parent = parent;
		// As in a scene, the field is set before Awake, which waits for the object to be active.
		bob.SetActive (false);
		bob.AddComponent<bobParent> ().offsetAnimation = 0.4f;
		bob.SetActive (true);

		bounceOrKillBorder border = Make<bounceOrKillBorder> ("border");
		border.bounce = true;
		BoxCollider2D side = Make<BoxCollider2D> ("side");
		side.isTrigger = true;
		side.transform.parent = border.transform;
		Engine.Frame ();

		Assert.Equal (2, follower.transform.position.y);
		Assert.Equal (30, follower.transform.eulerAngles.z);
		Assert.Same (grandparent, bob.transform.parent);
		Assert.Same (bob.transform, parent.parent);
		// Parent's world x stays 7 after the reparenting, so the move keeps world positions.
		Assert.Equal (7, parent.position.x);
		// offsetAnimation becomes the Animator's playback speed.
		Assert.Equal (0.4f, bob.GetComponent<Animator> ().speed);
		// With bounce on, the border's child collider is expected to be switched from trigger to
		// solid.
		Assert.False (side.isTrigger);
	}

	[Fact]
	public void ADeadClipIsDestroyedAndTheBuildNumberShowsTheVersion () {
		DestroyViaAnimationClip clip = Make<DestroyViaAnimationClip> ("clip");
		Text label = Make<Text> ("version");
		label.gameObject.AddComponent<DisplayBuildNumber> ();
		Engine.Frame ();
		// The clip survives a frame while dead is false; setting dead removes it by the next
		// frame.
		Assert.NotNull (GameObject.Find ("clip"));
		clip.dead = true;
		Engine.Frame ();

		Assert.Null (GameObject.Find ("clip"));
		// The build number is expected to be written into the Text label as 1.0.0.
		Assert.Equal ("1.0.0", label.text);
	}
}
