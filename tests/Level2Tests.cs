/*
 * Plays scene 3 through the player's typed commands. Each string array is a stage run by Play.Do,
 * and each stage depends on the state earlier ones leave. PlayToJar and ToTheEnd chain the stages.
 * The tests check that missed drops return, that the jar fills only while the pipe is in it, and
 * that the stick takes exactly two dips.
 */
using UnityEngine;
using Xunit;

/// <summary>Level 2 (scene 3, rock candy), played through the player's commands.</summary>
public class Level2Tests
{
	// The level's steps as a player types them, each ending when the next step is ready.
	static readonly string[] Sugar = { "wait 2.2", "tap front3", "wait 2.2", "tap popNext", "wait 3", "tap bottle", "wait 7" };
	static readonly string[] Bottle = { "drag front3 0 -0.6", "wait 5" };
	static readonly string[] Glucose = { "tap popNext", "wait 3", "tap glucojar", "wait 10.5" };
	static readonly string[] Pipe1 = { "press water pipe", "move 0 2.4", "wait 2.5", "release", "wait 1.5" };
	static readonly string[] Bowl = { "tap bowl", "wait 3", "tap bowlBtn", "wait 5" };
	static readonly string[] Pipe2 = { "press water pipe", "move 0 2", "wait 3.8", "release", "wait 5.5" };
	static readonly string[] Stick = { "drag ring1 0 -2", "wait 10.5" };
	static readonly string[] Dips = { "tap ring1", "wait 3", "tap ring1", "wait 3", "wait 1.5" };
	static readonly string[] Eat = { "tap ring1", "wait 0.1", "tap ring1", "wait 0.1", "tap ring1", "wait 0.1", "tap ring1", "wait 1.5" };

	/// <summary>
	/// The switch tap and a 2 s wait come first. Then the hand is pressed once and held through
	/// sixteen moves between y 1.2 and y 2.7, with 0.1 s waits, before a single release.
	/// </summary>
	static void Stir()
	{
		Play.Do("tap switch", "wait 2", "press hand");
		for (int i = 0; i < 16; i++)
		{
			Play.Do("move 0 1.2", "wait 0.1", "move 0 2.7", "wait 0.1");
		}
		Play.Do("release", "wait 4");
	}

	/// <summary>Plays every step up to the jar fill.</summary>
	static void PlayToJar()
	{
		Play.Do(Sugar);
		Play.Do(Bottle);
		Play.Do(Glucose);
		Play.Do(Pipe1);
		Stir();
		Play.Do(Bowl);
	}

	/// <summary>
	/// Throws if the object has no SpriteRenderer, since GetComponent then gives null.
	/// </summary>
	static float Alpha(GameObject go)
	{
		return go.GetComponent<SpriteRenderer>().color.a;
	}

	static void ToTheEnd()
	{
		// Expects scene 3 already loaded, by Play.Boot or by the replay tap.
		PlayToJar();
		Play.Do(Pipe2);
		Play.TapsMidSlideAreIgnored("ringObjs", 6.8f);
		Play.Do(Stick);
		Play.Do(Dips);
		Play.Do(Eat);
		Play.AtTheEnd();
		Assert.True(Play.Find("home").GetComponent<ButtonEffect>().enabled);
	}

	[Fact]
	public void PlaysThroughToTheEndAndAgainOnReplay()
	{
		Play.Boot(3);
		ToTheEnd();
		Play.Do("tap replay", "wait 0.1");
		Assert.Equal(3, Engine.CurrentScene);
		ToTheEnd();
		Play.Do("tap next", "wait 0.1");
		Assert.Equal(1, Engine.CurrentScene);
		Assert.Contains("Scene 1 loaded", Engine.Lines);
		Play.NoErrors();
	}

	[Fact]
	public void MissedDropsGoBack()
	{
		Play.Boot(3);
		Play.Do(Sugar);
		// The missed drop of front3 leaves newBottle waiting at (2.3, -3.4, 0); Bottle then drops
		// it in.
		Play.Do("drag front3 3 3");
		Assert.Equal(new Vector3(2.3f, -3.4f, 0f), Play.Find("newBottle").transform.position);
		Play.Do(Bottle);
		Play.Do(Glucose);
		Play.Do(Pipe1);
		Stir();
		Play.Do(Bowl);
		Play.Do(Pipe2);
		GameObject ring1 = Play.Find("ring1");
		// Dropped far from the plate, the stick goes back to local (-1.5, 0, 0) under ringObjs,
		// with its first child fully opaque.
		Play.Do("drag ring1 3 3", "wait 0.1");
		Assert.Equal(new Vector3(-1.5f, 0f, 0f), ring1.transform.localPosition);
		Assert.Equal("ringObjs", ring1.transform.parent.name);
		Assert.Equal(1f, Alpha(ring1.transform.GetChild(0).gameObject));
		// The next page's first stick is dropped on the plate and becomes its third child.
		Play.Do("tap NextBtn", "wait 0.7", "drag ring3 0 -2", "wait 0.1");
		Assert.Same(Play.Find("ring3").transform, Play.Find("plate").transform.GetChild(2));
		Assert.Equal("ringObjs", ring1.transform.parent.name);
		Play.NoErrors();
	}

	[Fact]
	public void JarFillsOnlyWhileThePipeIsInIt()
	{
		Play.Boot(3);
		PlayToJar();
		SpriteRenderer liquid = Play.Find("liquid in jar").GetComponent<SpriteRenderer>();
		// One second in the jar raises the liquid's height to about 1, so it fills at roughly one
		// unit per second.
		Play.Do("press water pipe", "move 0 2", "wait 1", "release", "wait 0.1");
		float filled = liquid.size.y;
		Assert.InRange(filled, 0.9f, 1.1f);
		// With the pipe held at x 2, outside the jar, two seconds add nothing.
		Play.Do("wait 2", "press water pipe", "move 2 2", "wait 2");
		Assert.Equal(filled, liquid.size.y);
		// Back in for 2.7 s, the height goes from about 1 to about 3.7, which passes 3.52, and
		// pipe_drag is removed.
		Play.Do("move 0 2", "wait 2.7", "release");
		Assert.True(liquid.size.y > 3.52f);
		Assert.Null(Play.Find("water pipe").GetComponent<pipe_drag>());
		Play.NoErrors();
	}

	[Fact]
	public void TheStickIsDippedExactlyTwice()
	{
		Play.Boot(3);
		PlayToJar();
		Play.Do(Pipe2);
		Play.Do(Stick);
		GameObject stick = Play.Find("ring1");
		SpriteRenderer sugar = stick.transform.GetChild(2).GetComponent<SpriteRenderer>();
		Assert.Equal(0f, sugar.color.a);
		// Each dip adds 0.5 to the sugar layer's alpha, going 0 to 0.5 to 1; after the second dip
		// the stick's button is off.
		Play.Do("tap ring1", "wait 3");
		Assert.Equal(0.5f, sugar.color.a, 3);
		Assert.True(stick.GetComponent<tk2dButton>().enabled);
		Play.Do("tap ring1", "wait 3");
		Assert.Equal(1f, sugar.color.a, 3);
		Assert.False(stick.GetComponent<tk2dButton>().enabled);
		Assert.Contains("dipped", Engine.Lines);
		// A later tap no longer dips: alpha stays 1, the stick moves to (-0.07, -1, -1) and bg
		// gains Eating2.
		Play.Do("wait 1.5", "tap ring1", "wait 3");
		Assert.Equal(1f, sugar.color.a, 3);
		Assert.Equal(new Vector3(-0.07f, -1f, -1f), stick.transform.localPosition);
		Assert.NotNull(Play.Find("bg").GetComponent<Eating2>());
		Play.NoErrors();
	}
}
