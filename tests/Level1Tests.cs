/*
 * Plays scene 2 through the player's typed commands. Each string array is one stage, and Play.Do
 * runs its taps, drags, presses and waits in order, so each stage depends on the scene state that
 * earlier stages left behind. UpTo boots the scene and plays the given stages, and ToTheEnd plays
 * them all. The tests stop partway, try a wrong or early input, then check positions, components
 * and counters to see that the input was refused and the level still goes on.
 */
using UnityEngine;
using Xunit;

/// <summary>Level 1 (scene 2, the candy ring), played through the player's commands.</summary>
public class Level1Tests
{
	// The level in steps, each ending where the next input is awaited.
	static readonly string[] Sugar = { "wait 2.5", "tap front1", "wait 2.5", "tap popNext", "wait 3.5", "tap bottle", "wait 10" };
	static readonly string[] Pour = { "drag front1 1.2 -0.5", "wait 4" };
	static readonly string[] Glucose = { "tap lemon", "wait 5", "tap glucose", "wait 3", "tap glucojar", "wait 9" };
	static readonly string[] Stove = { "drag glucose 0 -1", "wait 3.5", "tap switch", "wait 2" };
	static readonly string[] Shape = { "wait 8", "tap NextBtn", "wait 1", "tap shape2", "wait 3", "tap bowl", "wait 3.5", "tap bowlBtn", "wait 5.5" };
	static readonly string[] Moulds = { "press mixturePipe", "move -1 0.63", "wait 2.2", "move 1 0.63", "wait 2.2", "move -1 -0.37", "wait 2.2", "move 1 -0.37", "wait 2.2", "release", "wait 3" };
	static readonly string[] Rings = { "drag ring1 -1 -1.87", "drag ring2 1 -1.87", "drag ring3 -1 -2.87", "tap nextBtn", "wait 1", "drag ring4 1 -2.87", "wait 3.5" };
	static readonly string[] Serve = { "drag tray 0 1.5", "wait 1.5", "tap fridge", "wait 4.5", "tap ring_1", "wait 2.5" };

	static void Stir(int times) => Play.Passes("drag hand 0 -0.2", times);

	static void UpTo(params string[][] steps)
	{
		Play.Boot(2);
		foreach (string[] step in steps)
		{
			Play.Do(step);
		}
	}

	/// <summary>
	/// Does not boot, so scene 2 must already be loaded, either by Play.Boot or, on the second run,
	/// by the replay tap.
	/// </summary>
	static void ToTheEnd()
	{
		Play.Do(Sugar);
		Play.Do(Pour);
		Play.Do(Glucose);
		Play.Do(Stove);
		// Sixteen passes finish the stir; TheStirNeedsItsCountOfEntries shows that fifteen leave
		// the hand still draggable.
		Stir(16);
		Play.Do("wait 8");
		Play.TapsMidSlideAreIgnored("Objs", 5f);
		Play.Do(Shape);
		Play.Do(Moulds);
		Play.Do(Rings);
		Play.Do(Serve);
		Play.Do("tap bg", "tap bg", "tap bg", "tap bg", "wait 1.5");
		Play.AtTheEnd();
	}

	[Fact]
	public void TheWholeLevelPlaysToTheEndAndAgainOnReplay()
	{
		Play.Boot(2);
		ToTheEnd();
		// Replay reloads scene 2, so the second ToTheEnd runs without another Boot.
		Play.Do("tap replay", "wait 0.1");
		Assert.Equal(2, Engine.CurrentScene);
		ToTheEnd();
		Play.Do("tap next", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_2_LOCKED"));
		Assert.Equal(1, Engine.CurrentScene);
		Play.NoErrors();
	}

	[Fact]
	public void AMissedDropGoesBackAndCanBeDraggedAgain()
	{
		UpTo(Sugar);
		// The bottle, let go beside the pot, waits at dummyBottle's place; then it goes in.
		Play.Do("drag front1 -2 3");
		Assert.Equal(new Vector3(2.3f, -3.4f, 0f), Play.Find("newBottle").transform.position);
		Play.Do("drag front1 1.2 -0.5");
		Assert.Equal(new Vector3(1.51f, 0.47f, 0f), Play.Find("newBottle").transform.localPosition);
		Play.Do("wait 4");
		Play.Do(Glucose);
		// The glucose, let go above the pot, goes back; then it goes in.
		Vector3 start = Play.Find("glucose").transform.position;
		Play.Do("drag glucose 2.5 1");
		Assert.Equal(start, Play.Find("glucose").transform.position);
		Play.Do(Stove);
		Assert.Null(Play.Find("glucose").GetComponent<s1_drag>());
		Assert.True(Play.Find("armCol").GetComponent<BoxCollider>().enabled);
		Play.NoErrors();
	}

	[Fact]
	public void ADisabledButtonIgnoresTaps()
	{
		Play.Boot(2);
		// These taps on popNext, bottle, lemon and switch all come before front1 is tapped; the
		// asserts check that the popup, the bottle and rb1 have not moved.
		Play.Do("wait 2.5", "tap popNext", "tap bottle", "tap lemon", "tap switch", "wait 2");
		Assert.Equal(new Vector3(8f, 0f, 1f), Play.Find("pop up1").transform.localPosition);
		Assert.Equal(Vector3.zero, Play.Find("bottle").transform.localEulerAngles);
		Assert.Equal(new Vector3(-1.74f, 11f, 1f), Play.Find("rb1").transform.localPosition);
		// Once front1 is tapped the same steps work: the popup slides from x 8 to x -8 and the
		// bottle's button is enabled.
		Play.Do("tap front1", "wait 2.5", "tap popNext", "wait 3.5");
		Assert.Equal(new Vector3(-8f, 0f, 1f), Play.Find("pop up1").transform.localPosition);
		Assert.True(Play.Find("bottle").GetComponent<tk2dButton>().enabled);
		Play.NoErrors();
	}

	[Fact]
	public void TheStirNeedsItsCountOfEntries()
	{
		UpTo(Sugar, Pour, Glucose, Stove);
		// Fifteen passes leave arm_drag on the hand and rb1 at y 3.9; the sixteenth, plus 1.5 s,
		// removes arm_drag and sends rb1 back up to y 11.
		Stir(15);
		Assert.NotNull(Play.Find("hand").GetComponent<arm_drag>());
		Assert.Equal(new Vector3(-1.74f, 3.9f, 1f), Play.Find("rb1").transform.localPosition);
		Stir(1);
		Play.Do("wait 1.5");
		Assert.Null(Play.Find("hand").GetComponent<arm_drag>());
		Assert.Equal(new Vector3(-1.74f, 11f, 1f), Play.Find("rb1").transform.localPosition);
		Play.NoErrors();
	}

	[Fact]
	public void AMouldFillsOnlyWhileThePipeStaysOnIt()
	{
		UpTo(Sugar, Pour, Glucose, Stove);
		Stir(16);
		Play.Do(Shape);
		// One second on col1, then let go: the candy is half grown and stays so.
		Play.Do("press mixturePipe", "move -1 0.63", "wait 1", "release", "wait 2");
		// One second here plus 1.2 s below completes the mould, so after this first second the x
		// scale is near 0.5.
		float half = Play.Find("candy1").transform.localScale.x;
		Assert.InRange(half, 0.4f, 0.6f);
		// On release the pipe returns to (0, 5.28, 1), and the counter stays 0 because the mould
		// is not yet full.
		Assert.Equal(new Vector3(0f, 5.28f, 1f), Play.Find("mixturePipe").transform.localPosition);
		Assert.Equal(0, s1_candy.counter);
		// Back on it until full: the mould is done and its candy moves to molds.
		Play.Do("press mixturePipe", "move -1 0.63", "wait 1.2", "release", "wait 0.5");
		Assert.Equal(1, s1_candy.counter);
		Assert.Equal("molds", Play.Find("candy1").transform.parent.name);
		Play.NoErrors();
	}

	[Fact]
	public void RingsGoOnInOrder()
	{
		UpTo(Sugar, Pour, Glucose, Stove);
		Stir(16);
		Play.Do(Shape);
		Play.Do(Moulds);
		// Onto the second mould first: refused, and the ring is back in the carousel.
		Vector3 start = Play.Find("ring1").transform.position;
		// trayColCount starts at 1 and rises only on an accepted drop: the refused drop leaves it
		// at 1, and ring1 and ring2 on their right moulds bring it to 3.
		Play.Do("drag ring1 1 -1.87");
		Assert.Equal(1, GameManager.Instance.trayColCount);
		Assert.Equal(start, Play.Find("ring1").transform.position);
		Play.Do("drag ring1 -1 -1.87", "drag ring2 1 -1.87");
		Assert.Equal(3, GameManager.Instance.trayColCount);
		// An accepted ring loses its s1_drag, so it can no longer be moved.
		Assert.Null(Play.Find("ring1").GetComponent<s1_drag>());
		// Each slot keeps the ring that went onto it.
		Play.Do("drag ring3 -1 -2.87", "tap nextBtn", "wait 1", "drag ring4 1 -2.87");
		GameManager game = GameManager.Instance;
		Assert.Equal(new[] { "ring1", "ring2", "ring3", "ring4" }, new[] { game.changedRing1, game.changedRing2, game.changedRing3, game.changedRing4 });
		Play.NoErrors();
	}
}
