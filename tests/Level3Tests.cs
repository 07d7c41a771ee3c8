using UnityEngine;
using Xunit;

/// <summary>Level 3 (scene 4, the gummy candy), played through the player's commands.</summary>
public class Level3Tests
{
	// The level in steps, each ending where the next input is awaited.
	static readonly string[] Glucose = { "wait 2", "tap popNext", "wait 3", "tap glucojar", "wait 8.5" };
	static readonly string[] Water = { "press water pipe", "move 0.33 2.65", "wait 2.2", "release", "wait 3.5" };
	static readonly string[] Gelatine = { "tap popNext", "wait 3", "tap bottle", "wait 6" };
	static readonly string[] Flavour = { "drag gelatinepack 0 -1", "wait 6" };
	static readonly string[] Stove = { "tap front3", "drag front3 0 -0.9", "wait 3.5", "tap switch", "wait 2" };
	static readonly string[] Moulds = { "wait 4", "tap NextBtn", "wait 1", "tap ring2", "wait 2.5", "press water pipe", "move -1.17 1.63", "wait 2.7", "move -0.07 1.63", "wait 2.7", "move 1.03 1.63", "wait 2.7", "move 2.13 1.63", "wait 2.7", "release", "wait 2.5" };
	static readonly string[] Fridge = { "drag tray 0.3 1.4", "wait 1.5", "tap fridge", "wait 7.5" };
	static readonly string[] Sugar = { "tap popNext", "wait 3", "tap bottle", "wait 11" };
	static readonly string[] Coating = { "drag sugarBottle 0 0", "wait 6", "tap traycandy1", "tap traycandy2", "tap traycandy3", "tap traycandy4", "wait 4" };
	static readonly string[] Bowls = { "drag candybowl1 0 -1", "wait 5", "drag candybowl2 0 -1", "wait 7" };
	static readonly string[] Eat = { "drag candybag 0 -1", "wait 3.5", "tap btn", "wait 1.5", "tap machine", "tap machine", "tap machine", "tap machine", "wait 2" };

	// The hand dips the stirrer into the pot; let go, it goes back up.
	static void Stir(int times) => Play.Passes("drag hand 0 1.35", times);

	// The level is reached from the menu and the store, whose ads manager (scene 0) the level's end uses.
	static void UpTo(params string[][] steps)
	{
		Play.Bought("buy gummy", "button3");
		foreach (string[] step in steps)
		{
			Play.Do(step);
		}
	}

	static void ToTheEnd()
	{
		foreach (string[] step in new[] { Glucose, Water, Gelatine, Flavour, Stove })
		{
			Play.Do(step);
		}
		Stir(16);
		Play.Do("wait 4");
		Play.TapsMidSlideAreIgnored("ringObjs", 10f);
		foreach (string[] step in new[] { Moulds, Fridge, Sugar, Coating, Bowls, Eat })
		{
			Play.Do(step);
		}
	}

	[Fact]
	public void TheWholeLevelPlaysToTheEnd()
	{
		UpTo();
		ToTheEnd();
		Play.AtTheEnd();
		Play.Do("tap next", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_4_LOCKED"));
		Assert.Equal(1, Engine.CurrentScene);
		Assert.Equal(0, GameManager.Instance.jarFillMultiColor);
		Play.NoErrors();
	}

	[Fact]
	public void ReplayPlaysTheLevelAgainAndHomeGoesToTheMenu()
	{
		UpTo();
		ToTheEnd();
		Play.Do("tap replay", "wait 0.1");
		Assert.Equal(4, Engine.CurrentScene);
		Assert.Equal(0, GameManager.Instance.eatCount);
		ToTheEnd();
		Assert.Equal(4, GameManager.Instance.eatCount);
		Play.Do("tap home", "wait 0.1");
		Assert.Equal(0, Engine.CurrentScene);
		Assert.Equal(0, GameManager.Instance.jarFillMultiColor);
		Play.NoErrors();
	}

	[Fact]
	public void TheBowlsGoIntoTheBagOnlyInOrder()
	{
		UpTo(Glucose, Water, Gelatine, Flavour, Stove);
		Stir(16);
		UpToCoating();
		// Bowl 2 waits off-screen with nothing to drag it by until bowl 1 is poured.
		Play.Do("drag candybowl2 0 -1", "wait 1");
		Assert.Equal(1, GameManager.Instance.bowlCount);
		Assert.Equal("candybowl2", Play.Find("candy10").transform.parent.name);
		Play.Do("drag candybowl1 0 -1", "wait 5");
		Assert.Equal(2, GameManager.Instance.bowlCount);
		Assert.Equal("candybag", Play.Find("candy5").transform.parent.name);
		// Bowl 1, poured, cannot be dragged again; bowl 2 goes in next.
		Play.Do("drag candybowl1 0 -1", "wait 1");
		Assert.Equal(new Vector3(-6f, 2f, 1f), Play.Find("candybowl1").transform.localPosition);
		Play.Do("drag candybowl2 0 -1", "wait 7");
		Assert.Equal(3, GameManager.Instance.bowlCount);
		Assert.Equal("candybag", Play.Find("candy10").transform.parent.name);
		Play.NoErrors();
	}

	static void UpToCoating()
	{
		foreach (string[] step in new[] { Moulds, Fridge, Sugar, Coating })
		{
			Play.Do(step);
		}
	}

	[Fact]
	public void AMissedDropGoesBack()
	{
		UpTo(Glucose);
		// The water pipe, let go half way, goes back up; the pot keeps what it got.
		Play.Do("press water pipe", "move 0.33 2.65", "wait 1", "release");
		Assert.Equal(new Vector3(0f, 5.28f, 1f), Play.Find("water pipe").transform.localPosition);
		float half = Play.Find("glucolayer").transform.localScale.x;
		Assert.InRange(half, 0.4f, 0.7f);
		Play.Do(Water);
		Play.Do(Gelatine);
		// The gelatine pack, let go beside the pot, goes back to its place.
		Play.Do("drag gelatinepack 2.5 -1");
		Assert.Equal(new Vector3(1.74f, 1.47f, 1f), Play.Find("gelatinepack").transform.localPosition);
		Play.Do(Flavour);
		// The flavour bottle, let go away from the pot, waits at dummyBottle's place.
		Play.Do("tap front3", "drag front3 -2 3");
		Assert.Equal(Play.Find("dummyBottle").transform.localPosition, Play.Find("newBottle").transform.position);
		Play.Do(Stove);
		Assert.Equal(Vector3.one, Play.Find("color1").transform.localScale);
		Stir(16);
		Play.Do(Moulds);
		// The tray, let go outside the fridge, goes back under the moulds' spot.
		Play.Do("drag tray 3 -2");
		Assert.Equal(new Vector3(0.15f, -2.37f, 1f), Play.Find("tray").transform.localPosition);
		Play.Do(Fridge);
		Play.Do(Sugar);
		// The sugar bottle, let go below the plate, goes back.
		Play.Do("drag sugarBottle 3 -3");
		Assert.Equal(new Vector3(1.92f, -3.12f, 1f), Play.Find("sugarBottle").transform.localPosition);
		Play.Do(Coating);
		Assert.Equal(Vector3.one, Play.Find("sugarwhitelayer").transform.localScale);
		Play.NoErrors();
	}

	[Fact]
	public void TheGelatineWeighsTwentyGramsAndTheSugarThreeHundred()
	{
		UpTo(Glucose, Water, Gelatine);
		Assert.Equal("20g", Play.Find("weight").GetComponent<tk2dTextMesh>().text);
		Assert.Equal(20, GameManager.Instance.sugarWeight);
		Play.Do(Flavour);
		Play.Do(Stove);
		Stir(16);
		Play.Do(Moulds);
		Play.Do(Fridge);
		// The sugar round starts again from 1 g and stops at 300 g.
		Play.Do("tap popNext", "wait 3", "tap bottle", "wait 1.5");
		Assert.InRange(GameManager.Instance.sugarWeight, 2, 30);
		Play.Do("wait 9.5");
		Assert.Equal("300g", Play.Find("sugar weight").GetComponent<tk2dTextMesh>().text);
		Assert.Equal(300, GameManager.Instance.sugarWeight);
		Play.NoErrors();
	}
}
