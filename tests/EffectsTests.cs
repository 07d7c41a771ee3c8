/*
 * Tests the game's effect, background, pointer-driven and helper components against numbers worked
 * out from each component's settings. Each test starts from Scene, which resets the engine and
 * loads an empty scene, and builds its objects with Setup.Obj. It then drives time with
 * Engine.Frame and Engine.Run and input with Engine.Press, Move, Release, Tap and Axis, taking a
 * frame as 0.02 s. Every test ends with Play.NoErrors. The nested OffCentre and Listener scripts
 * are added to test objects to shape a press or to collect tween callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The effect and helper components, one test per group: each builds the few objects it
/// needs in a fresh, empty scene and lets the frame loop run the components' own Start and Update.
/// </summary>
public class EffectsTests
{
	/// <summary>
	/// The index Scene registers its build under and then loads.
	/// </summary>
	const int Empty = 99;

	/// <summary>A fresh engine and an empty scene (the main camera only) whose setup is build.</summary>
	static void Scene(Action build = null)
	{
		Engine.Reset();
		// The build runs as the scene's setup inside LoadScene, which is why the backgrounds test
		// can read tile positions as soon as Scene returns.
		Engine.RegisterScene(Empty, build ?? (() => { }));
		Engine.LoadScene(Empty);
	}

	/// <summary>The world z angle in -180..180.</summary>
	static float Z(GameObject go)
	{
		float z = go.transform.eulerAngles.z;
		// A z read back as 355 gives -5, and 180 stays 180.
		return z > 180f ? z - 360f : z;
	}

	static float Alpha(GameObject go) => go.GetComponent<tk2dSprite>().color.a;

	/// <summary>
	/// Compares by the length of the difference, so a miss on any axis fails; the tests loosen the
	/// 1e-3 default where frame steps make values rough.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f)
	{
		Assert.True((expected - actual).magnitude < tolerance, "expected " + expected + ", was " + actual);
	}

	static void Near(float expected, float actual, float tolerance = 1e-3f)
	{
		Assert.True(Math.Abs(expected - actual) < tolerance, "expected " + expected + ", was " + actual);
	}

	/// <summary>For the Drag test: the press lands 0.3 left of and 0.2 above the item's centre.</summary>
	class OffCentre : MonoBehaviour
	{
		void OnMouseDown()
		{
			// This moves the item, not the pointer, so the press point sits 0.3, -0.2 from the
			// item, and the expected position after the drag carries the same offset.
			transform.position += new Vector3(0.3f, -0.2f, 0f);
		}
	}

	/// <summary>Takes the oncomplete messages the iTweens helpers send to it.</summary>
	class Listener : MonoBehaviour
	{
		/// <summary>
		/// Holds the oncomplete names in arrival order; Count tallies one name, so Count("Turned")
		/// is the number of rotation tweens that have ended.
		/// </summary>
		public readonly List<string> got = new List<string>();

		void Turned() => got.Add("Turned");
		void Moved() => got.Add("Moved");
		void Scaled() => got.Add("Scaled");
		void Looped() => got.Add("Looped");

		public int Count(string message) => got.Count(m => m == message);
	}

	[Fact]
	public void AttentionEffectsStartInStartAndKeepGoing()
	{
		Scene();
		GameObject home = Setup.Obj("home");
		GameObject pulse = Setup.Obj("pulse");
		GameObject arrow = Setup.Obj("arrow");
		GameObject pointer = Setup.Obj("pointer2");
		GameObject next = Setup.Obj("next", 2f, -3.5f);
		GameObject down = Setup.Obj("down", 1f, 2f, 0.5f);
		GameObject spin = Setup.Obj("spin");
		GameObject loop = Setup.Obj("loop");
		GameObject mixxer = Setup.Obj("mixxer");
		GameObject blink = Setup.Obj("blink");
		GameObject fadeIn = Setup.Obj("fadeIn");
		GameObject fadeOut = Setup.Obj("fadeOut");
		home.AddComponent<ButtonEffect>();
		pulse.AddComponent<ScaleBtnEffect>();
		arrow.AddComponent<ArrowEffect>();
		pointer.AddComponent<Arrw>();
		next.AddComponent<LeftArrowEffect>();
		down.AddComponent<DownArrowEffect>();
		spin.AddComponent<Rotation>();
		loop.AddComponent<LoopRotate>();
		arm_rotation arm = mixxer.AddComponent<arm_rotation>();
		blink.AddComponent<BlinkEffect>();
		fadeIn.AddComponent<ImageFadeInOut>().img = fadeIn.GetComponent<tk2dSprite>();
		fadeOut.AddComponent<ImageFadeOut>().img = fadeOut.GetComponent<tk2dSprite>();

		Engine.Frame();   // the Starts (and the arm's first turn)
		// The arm has already turned once, so its later angles are checked against this reading
		// rather than against 0.
		float armStart = Z(mixxer);
		// After Start the home button leans 5 degrees, and the blink and both fades begin fully
		// transparent.
		Near(5f, Z(home));
		Assert.Equal(0f, Alpha(blink));
		Assert.Equal(0f, Alpha(fadeIn));
		Assert.Equal(0f, Alpha(fadeOut));

		// One second, read every frame: [k - 1] is k frames (k × 0.02 s) into the effects.
		List<float> swing = new List<float>(), arrowX = new List<float>(), pointerX = new List<float>(), blinks = new List<float>();
		for (int k = 1; k <= 50; k++)
		{
			Engine.Frame();
			swing.Add(Z(home));
			arrowX.Add(arrow.transform.localScale.x);
			pointerX.Add(pointer.transform.localScale.x);
			blinks.Add(Alpha(blink));
			if (k == 25)
			{
				// At 0.5 s the pulse is at 1.1, the next arrow is 0.2 right of 2 and the down
				// arrow is 0.2 below 2, and all three are back at their start at 1 s; both fades
				// are near half alpha.
				Near(new Vector3(1.1f, 1.1f, 1f), pulse.transform.localScale);
				Near(new Vector3(2.2f, -3.5f, -1f), next.transform.position);
				Near(new Vector3(1f, 1.8f, 0f), down.transform.position);
				Near(0.5f, Alpha(fadeIn), 0.03f);
				Near(0.5f, Alpha(fadeOut), 0.03f);
			}
		}
		Assert.All(swing, z => Assert.InRange(z, -5.01f, 5.01f));
		Assert.True(swing.Min() < -4.5f && swing.Max() > 4.5f);
		// The arrow only shrinks, never below 0.98; it reaches 0.98 at 0.2 s and is back at 1 by
		// 0.4 s.
		Assert.All(arrowX, x => Assert.InRange(x, 0.9799f, 1.0001f));
		Near(0.98f, arrowX[9]);
		Near(1f, arrowX[19]);
		Near(1f - 0.1f * (float)Math.Sin(0.8 * Math.PI / 2), pointerX[19]);   // 0.4 s: near 0.9
		Near(1f - 0.1f * (float)Math.Sin(0.2 * Math.PI / 2), pointerX[29]);   // 0.6 s: started again from 1
		Assert.Equal(1f, pointer.transform.localScale.z);
		Near(new Vector3(1f, 1f, 1f), pulse.transform.localScale);
		Near(new Vector3(2f, -3.5f, 0f), next.transform.position);
		Near(new Vector3(1f, 2f, 0.5f), down.transform.position);
		// After the second of frames the spin has lost 20 degrees from its 5, the loop has reached
		// -45 and the arm has gained 160 over its first reading.
		Near(5f - 20f, Z(spin), 0.01f);
		Near(-45f, Z(loop), 0.01f);
		Near(armStart + 160f, Z(mixxer), 0.01f);
		Assert.All(blinks, a => Assert.True(a == 0f || a == 1f));
		Assert.Contains(1f, blinks);
		Assert.InRange(Alpha(fadeIn), 0.97f, 1f);
		Assert.InRange(Alpha(fadeOut), 0.97f, 1f);

		// Half a minute on: the spins go on (LoopRotate past its three turns), the arm stops when disabled,
		// the blinking never ends, the fades stay done.
		arm.enabled = false;
		// This brings the clock to 30 s after Start. Spin at -20 per second gives -595, and the
		// +720 brings it into Z's range as 125; loop at -45 per second gives -1350, which is 90.
		// The disabled arm stays where it was.
		Engine.Run(29f);
		Near(5f - 600f + 720f, Z(spin), 0.05f);
		Near(-1350f + 1440f, Z(loop), 0.05f);
		Near(armStart + 160f, Z(mixxer), 0.01f);
		Assert.InRange(Z(home), -5.01f, 5.01f);
		Assert.InRange(Alpha(fadeIn), 0.97f, 1f);
		// A hundred more frames, 2 s, must show both 0 and 1, so the blink is still running.
		HashSet<float> later = new HashSet<float>();
		for (int k = 0; k < 100; k++)
		{
			Engine.Frame();
			later.Add(Alpha(blink));
		}
		Assert.Equal(new HashSet<float> { 0f, 1f }, later);
		Play.NoErrors();
	}

	[Fact]
	public void BackgroundsScrollCycleAndFollow()
	{
		GameObject bg = null, clouds = null, shadow = null, hills = null;
		SpriteRenderer[] tiles = new SpriteRenderer[3];
		Scene(() =>
		{
			bg = Setup.Obj("bg");
			// The material starts at offset 0.3, 0.5; the end of the test checks that disabling
			// the scroller puts this back.
			bg.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0.3f, 0.5f));
			bg.AddComponent<bgScrollling>().speed = 0.1f;
			clouds = Setup.Obj("clouds", 0f, 1f);
			ScrollScript scroll = clouds.AddComponent<ScrollScript>();
			scroll.speed = new Vector2(3f, 1f);
			scroll.direction = new Vector2(-1f, -1f);
			shadow = Setup.Obj("shadow");
			Follow follow = shadow.AddComponent<Follow>();
			follow.target = clouds.transform;
			follow.offset = new Vector3(0.5f, -2f, 0f);
			// Three tiles one unit wide, shifted back by a tenth of the cycle; the parallax follows the camera.
			hills = Setup.Obj("hills");
			SpriteCycle cycle = hills.AddComponent<SpriteCycle>();
			for (int i = 0; i < 3; i++)
			{
				tiles[i] = Setup.Obj("hill" + i, 0f, 0f, 0f, hills).GetComponent<SpriteRenderer>();
				tiles[i].sprite = new Sprite("hill" + i);
				cycle.spriteRenderers.Add(tiles[i]);
			}
			// Three one-unit tiles make a 3-unit cycle, so the 0.1 offset is 0.3 and the tiles
			// start at -0.3, 0.7 and 1.7.
			cycle.offset = 0.1f;
			hills.AddComponent<SpriteCycleParallax>().factor = new Vector2(0.5f, 0.25f);
		});
		Assert.Equal(new[] { -0.3f, 0.7f, 1.7f }, tiles.Select(t => (float)Math.Round(t.transform.localPosition.x, 4)));

		Engine.Frame();
		// One 0.02 s frame at speeds of 3 and 1 toward -x and -y takes the clouds from 0, 1 to
		// -0.06, 0.98, and the shadow keeps the 0.5, -2 offset from them.
		Near(new Vector3(-0.06f, 0.98f, 0f), clouds.transform.position);
		Near(clouds.transform.position + new Vector3(0.5f, -2f, 0f), shadow.transform.position);

		Camera.main.transform.position = new Vector3(3f, 2f, -10f);
		Engine.Frame();
		// With the camera at x 3, the tiles shift by 3 × 0.5 = 1.5, and 3.2 wraps by the 3-unit
		// cycle to 0.2. At x -4 the shift is -2, and -2.3 and -1.3 wrap to 0.7 and 1.7. The hills'
		// y is the camera's y × 0.25, first 0.5 and then 0.
		Assert.Equal(new[] { 1.2f, 2.2f, 0.2f }, tiles.Select(t => (float)Math.Round(t.transform.localPosition.x, 4)));
		Near(0.5f, hills.transform.localPosition.y);
		Camera.main.transform.position = new Vector3(-4f, 0f, -10f);
		Engine.Frame();
		Assert.Equal(new[] { 0.7f, 1.7f, -0.3f }, tiles.Select(t => (float)Math.Round(t.transform.localPosition.x, 4)));
		Near(0f, hills.transform.localPosition.y);

		List<float> offsets = new List<float>();
		while (Time.time < 12f - 0.01f)
		{
			Engine.Frame();
			offsets.Add(bg.GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex").x);
		}
		// The offset stays within 0..1 and passes near 0 at least once, so it wraps instead of
		// growing.
		Assert.All(offsets, x => Assert.InRange(x, 0f, 0.99999f));
		Assert.True(offsets.Count(x => x < 0.01f) >= 1);
		// At 12 s the offset is 0.1 × 12 = 1.2 with the whole turn dropped, and y is 0, so the
		// starting 0.3, 0.5 is not added in.
		Near(new Vector3(0.2f, 0f), bg.GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex"));
		// The clouds are at x = -3 × 12 = -36 and y = 1 - 12 = -11.
		Near(new Vector3(-36f, -11f, 0f), clouds.transform.position, 0.01f);
		Near(clouds.transform.position + new Vector3(0.5f, -2f, 0f), shadow.transform.position);
		bg.GetComponent<bgScrollling>().enabled = false;
		// Disabling alone restores the starting offset, with no frame run in between.
		Near(new Vector3(0.3f, 0.5f), bg.GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex"));
		Play.NoErrors();
	}

	[Fact]
	public void TheEyeFollowsThePointerAndTheCharacterFacesItsWay()
	{
		Scene();
		GameObject lens = Setup.Obj("lens", 1f, 1f);
		lens.AddComponent<Eye>();
		GameObject chan = Setup.Obj("unitychan");
		chan.AddComponent<CharacterMotion>();

		// Each expected lens position lies 0.1 from its rest at 1, 1, toward the pointer. A
		// pointer at 4, 1 gives 1.1, 1, and one at 1, -3 gives 1, 0.9, measured from the rest and
		// not from 1.1, 1.
		Engine.Move(new Vector3(4f, 1f, 0f));
		Near(new Vector3(1.1f, 1f, 0f), lens.transform.localPosition, 5e-3f);
		Engine.Move(new Vector3(1f, -3f, 0f));
		Near(new Vector3(1f, 0.9f, 0f), lens.transform.localPosition, 5e-3f);
		// A lens whose eye is off the origin leans toward a pointer just beside it, and stays there.
		GameObject inner = Setup.Obj("lens2", 0.5f, 0f, 0f, Setup.Obj("eye", 3f, 2f));
		inner.AddComponent<Eye>();
		// The lens rests at world 3.5, 2, and a pointer only 0.05 to its right is nearer than 0.1.
		// The lens therefore ends on the pointer, at local 0.55, and a second frame leaves it
		// there.
		Engine.Move(new Vector3(3.55f, 2f, 0f));
		Engine.Frame();
		Near(new Vector3(0.55f, 0f, 0f), inner.transform.localPosition, 5e-3f);
		Engine.Frame();
		Near(new Vector3(0.55f, 0f, 0f), inner.transform.localPosition, 5e-3f);

		// A negative axis makes the character face 180 and sets Forward to the axis's size, 0.6.
		// At 0 the facing is kept and Forward drops to 0, and 0.8 turns it back to 0.
		Engine.Axis("Horizontal", -0.6f);
		Engine.Frame();
		Near(180f, chan.transform.localEulerAngles.y);
		Near(0.6f, chan.GetComponent<Animator>().GetFloat("Forward"));
		Engine.Axis("Horizontal", 0f);
		Engine.Frame();
		Near(180f, chan.transform.localEulerAngles.y);
		Assert.Equal(0f, chan.GetComponent<Animator>().GetFloat("Forward"));
		Engine.Axis("Horizontal", 0.8f);
		Engine.Frame();
		Near(0f, chan.transform.localEulerAngles.y);
		Near(0.8f, chan.GetComponent<Animator>().GetFloat("Forward"));
		Play.NoErrors();
	}

	[Fact]
	public void DragFollowsThePointerAndDragRotationTurnsOneWay()
	{
		Scene();
		DragRotation.count = 0;   // a static: Engine.Reset leaves it as the last test had it
		List<string> events = new List<string>();

		GameObject item = Setup.Obj("item", 1f, 1f, 0.5f);
		item.AddComponent<OffCentre>();
		Drag drag = item.AddComponent<Drag>();
		drag.ActionDownEvent += () => events.Add("down");
		drag.ActionMoveEvent += () => events.Add("move");
		drag.ActionUpEvent += () => events.Add("up");
		Engine.Press(item);
		Engine.Move(new Vector3(-2f, 0f, 0f));
		// -1.7, -0.2 is the pointer's -2, 0 plus the 0.3, -0.2 offset taken at the press; z ends
		// at 0, not the item's 0.5.
		Near(new Vector3(-1.7f, -0.2f, 0f), item.transform.position);
		Engine.Release();
		Assert.Equal(new[] { "down", "move", "move", "move", "move", "move", "up" }, events);
		Assert.True(Cursor.visible);

		events.Clear();
		GameObject wheel = Setup.Obj("wheel", -1f, -2f);
		DragRotation turn = wheel.AddComponent<DragRotation>();
		turn.ActionDownEvent += () => events.Add("down");
		turn.ActionMoveEvent += () => events.Add("move");
		turn.ActionUpEvent += () => events.Add("up");
		// WallSound is playing before the press, must keep playing during the turn and must stop
		// on release.
		AudioSource wall = Setup.Obj("WallSound").GetComponent<AudioSource>();
		wall.clip = new AudioClip("wall");
		wall.Play();
		Engine.Press(wheel);
		Engine.Move(new Vector3(0f, -2f, 0f));    // straight right of it: no turn yet
		Assert.Equal(0f, Z(wheel));
		Engine.Move(new Vector3(-2f, 0f, 0f));    // round anticlockwise to up-left: it turns with the pointer
		// The pointer at -2, 0 lies -1, 2 from the wheel at -1, -2, and atan2(2, -1) is 116.565
		// degrees.
		Near(116.565f, Z(wheel), 0.01f);
		Assert.Equal(5, DragRotation.count);
		Engine.Move(new Vector3(0f, -2f, 0f));    // back clockwise: it stays
		Near(116.565f, Z(wheel), 0.01f);
		Assert.Equal(5, DragRotation.count);
		Assert.True(wall.isPlaying);
		Engine.Release();
		Assert.False(wall.isPlaying);
		Assert.Equal(new[] { "down" }.Concat(Enumerable.Repeat("move", 15)).Concat(new[] { "up" }), events);
		Play.NoErrors();
	}

	[Fact]
	public void SelLocksBothButtonsDuringASlideAndDimsTheButtonOfEachEnd()
	{
		GameObject objs = null, next = null, back = null;
		Scene(() =>
		{
			GameObject sel = Setup.Obj("Sel");
			sel.AddComponent<Sel>();
			objs = Setup.Obj("Objs", 1f, 0f);
			next = Setup.Obj("NextBtn", 4f, -3f);
			Setup.Button(next, sel, "NextBtn");
			back = Setup.Obj("BackBtn", -4f, -3f);
			Setup.Button(back, sel, "BackBtn");
		});
		// After the first frame, back is disabled and dimmed to alpha 0.4, and a tap on it leaves
		// Objs at 1.
		Engine.Frame();
		Assert.False(back.GetComponent<tk2dButton>().enabled);
		Near(0.4f, back.GetComponent<SpriteRenderer>().color.a);
		Engine.Tap(back);
		Assert.Equal(1f, objs.transform.position.x);

		// During a slide both buttons are disabled and back's alpha returns to 1. A back tap 0.1 s
		// in is ignored, and the slide ends one page, 5 units, left at -4.
		Engine.Tap(next);
		Assert.False(next.GetComponent<tk2dButton>().enabled);
		Assert.False(back.GetComponent<tk2dButton>().enabled);
		Assert.Equal(1f, back.GetComponent<SpriteRenderer>().color.a);
		Engine.Run(0.1f);
		Engine.Tap(back);
		Engine.Run(0.6f);
		Near(-4f, objs.transform.position.x);
		Assert.True(next.GetComponent<tk2dButton>().enabled);
		Assert.True(back.GetComponent<tk2dButton>().enabled);

		for (int page = 2; page <= 5; page++)
		{
			Engine.Tap(next);
			Engine.Run(0.6f);
		}
		// Five pages of 5 from 1 give -24; there next is disabled and dimmed, and a further tap
		// does not move Objs.
		Near(-24f, objs.transform.position.x);
		Assert.False(next.GetComponent<tk2dButton>().enabled);
		Near(0.4f, next.GetComponent<SpriteRenderer>().color.a);
		Assert.True(back.GetComponent<tk2dButton>().enabled);
		Engine.Tap(next);
		Engine.Run(0.6f);
		Near(-24f, objs.transform.position.x);

		// Each back tap is followed 0.1 s later by a next tap that the running slide ignores, so
		// five rounds return Objs to 1.
		for (int page = 4; page >= 0; page--)
		{
			Engine.Tap(back);
			Engine.Run(0.1f);
			Engine.Tap(next);
			Engine.Run(0.6f);
		}
		Near(1f, objs.transform.position.x);
		Assert.False(back.GetComponent<tk2dButton>().enabled);
		Near(0.4f, back.GetComponent<SpriteRenderer>().color.a);
		Assert.True(next.GetComponent<tk2dButton>().enabled);
		Assert.Equal(1f, next.GetComponent<SpriteRenderer>().color.a);
		Play.NoErrors();
	}

	[Fact]
	public void ITweensHelpersTweenAndSetByName()
	{
		Scene();
		iTweens helper = Setup.Obj("helpers").AddComponent<iTweens>();
		GameObject listenerObject = Setup.Obj("listener");
		Listener listener = listenerObject.AddComponent<Listener>();
		GameObject stand = Setup.Obj("stand");
		stand.transform.localEulerAngles = new Vector3(0f, 0f, 30f);
		GameObject shelf = Setup.Obj("shelf", 10f, 0f);
		// The shelf at 10, 0 with scale 2 puts the ball's local 0, -2 at world 10, -4, and the
		// stand's 30 degrees add to the z of the arm and the flag.
		shelf.transform.localScale = new Vector3(2f, 2f, 1f);
		GameObject wheel = Setup.Obj("wheel");
		GameObject arm = Setup.Obj("arm", 0f, 0f, 0f, stand);
		GameObject fan = Setup.Obj("fan");
		GameObject box = Setup.Obj("box", 0f, 0f, 0.5f, shelf);
		GameObject ball = Setup.Obj("ball", 0f, -2f, 0f, shelf);
		GameObject bee = Setup.Obj("bee");
		GameObject star = Setup.Obj("star");
		GameObject moon = Setup.Obj("moon");
		GameObject sun = Setup.Obj("sun");
		Engine.Frame();

		helper.Rotations("wheel", 90f, 1f, 0.5f, iTween.EaseType.linear, "Turned", listenerObject);
		helper.RotationsSpeed("arm", -30f, 60f, 0f, iTween.EaseType.linear, "Turned", listenerObject);
		helper.RotationsLoop("fan", -90f, 90f, 0f, iTween.EaseType.linear, iTween.LoopType.loop, "Looped", listenerObject);
		helper.Moves("box", 2f, 3f, 1f, 0f, iTween.EaseType.easeOutSine, "Moved", listenerObject);
		helper.MovesSpeed("ball", 13f, 0f, 5f, 0f, iTween.EaseType.linear, "Moved", listenerObject);
		helper.MovesLoop("bee", 1f, 0f, 1f, 0f, iTween.EaseType.linear, iTween.LoopType.pingPong, "Looped", listenerObject);
		helper.Scales("star", 2f, 3f, 1f, 0f, iTween.EaseType.easeOutExpo, "Scaled", listenerObject);
		helper.ScalesSpeed("moon", 2f, 1f, 1f, 0f, iTween.EaseType.linear, "Scaled", listenerObject);
		helper.ScalesLoop("sun", 1.5f, 1.5f, 1f, 0f, iTween.EaseType.linear, iTween.LoopType.loop, "Looped", listenerObject);

		// At 0.5 s the wheel has only finished its 0.5 s delay. The arm has covered 30 degrees at
		// 60 per second, reaching local -30 and world 0, which sends the first Turned. The fan,
		// bee and sun are half way through their 1 s legs.
		Engine.Run(0.5f);
		Near(0f, Z(wheel));   // still in its delay
		Near(-30f, arm.transform.localEulerAngles.z - 360f);
		Near(0f, Z(arm));     // local -30 under the stand's 30
		Near(-45f, Z(fan));
		Near(new Vector3(0.5f, 0f, 0f), bee.transform.position);
		Near(new Vector3(1.25f, 1.25f, 1f), sun.transform.localScale);
		Assert.Equal(1, listener.Count("Turned"));
		// At 1 s the wheel is half way at 45, and the box reaches local 2, 3 with its z of 0.5
		// kept. The ball moves 3 right and 4 up, 5 units at speed 5 in 1 s. The star ends its 1 s
		// scale and the moon covers 1 unit at speed 1, so Moved and Scaled have each come twice.
		Engine.Run(0.5f);
		Near(45f, Z(wheel));
		Near(new Vector3(2f, 3f, 0.5f), box.transform.localPosition);
		Near(new Vector3(13f, 0f, 0f), ball.transform.position);
		Near(new Vector3(2f, 3f, 1f), star.transform.localScale);
		Near(new Vector3(2f, 1f, 1f), moon.transform.localScale);
		Assert.Equal(2, listener.Count("Moved"));
		Assert.Equal(2, listener.Count("Scaled"));
		// At 1.5 s the wheel ends at 90, sending the second Turned. The fan and sun have restarted
		// from their start values and the bee is half way back, so each looping tween has sent one
		// Looped.
		Engine.Run(0.5f);
		Near(90f, Z(wheel));
		Assert.Equal(2, listener.Count("Turned"));
		Near(-45f, Z(fan));
		Near(new Vector3(0.5f, 0f, 0f), bee.transform.position);   // on its way back
		Near(new Vector3(1.25f, 1.25f, 1f), sun.transform.localScale);
		Assert.Equal(3, listener.Count("Looped"));
		// At 2 s each loop has ended a second leg, six Looped in all, while the one-shot tweens
		// send nothing more.
		Engine.Run(0.5f);
		Assert.Equal(6, listener.Count("Looped"));
		Assert.Equal(new[] { 2, 2, 2 }, new[] { listener.Count("Turned"), listener.Count("Moved"), listener.Count("Scaled") });

		// The setters, at once.
		GameObject flag = Setup.Obj("flag", 0f, 0f, 0.5f, stand);
		// Local 30 under the stand's 30 gives world 60; the euler setter then sets world 30, which
		// is local 0.
		helper.LocalRotation("flag", 0f, 0f, 30f);
		Near(60f, Z(flag));
		helper.EulerAngleRotation("flag", 0f, 0f, 30f);
		Near(30f, Z(flag));
		Near(0f, flag.transform.localEulerAngles.z);
		helper.LocalPosition("flag", 2f, 3f);
		Assert.Equal(new Vector3(2f, 3f, 0f), flag.transform.localPosition);
		helper.LocalScale("flag", 2f, 3f);
		Assert.Equal(new Vector3(2f, 3f, 0f), flag.transform.localScale);

		GameObject label = Setup.Obj("label");
		tk2dSprite sprite = label.GetComponent<tk2dSprite>();
		sprite.Collection.spriteNames.AddRange(new[] { "red", "green", "blue" });
		// blue is index 2 among the collection's names, and that index becomes the sprite id.
		helper.ChangeSprite("label", "blue");
		Assert.Equal(2, sprite.spriteId);
		// Clr changes only alpha and keeps white's 1, 1, 1; ClrIngredients takes 0..255 values, so
		// 128 becomes 128/255.
		helper.Clr("label", 0.5f);
		Assert.Equal(new Color(1f, 1f, 1f, 0.5f), sprite.color);
		helper.ClrIngredients("label", 255f, 128f, 0f, 255f);
		Assert.Equal(new Color(1f, 128f / 255f, 0f, 1f), sprite.color);
		helper.SortingOrders("label", 7);
		Assert.Equal(7, sprite.SortingOrder);
		Play.NoErrors();
	}
}
