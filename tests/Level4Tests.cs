using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>Level 4 (scene 5, the chocolate bar), played through the player's commands.</summary>
public class Level4Tests
{
	// The level in steps, each ending where the next input is awaited.
	static readonly string[] Intro = { "wait 3", "tap peanuttray", "wait 4" };
	static readonly string[] Shelf = { "tap popNext", "wait 3", "tap item1", "wait 3", "tap glucojar", "wait 6", "drag item1 0 0", "wait 5", "tap item2", "wait 3", "tap bottle", "wait 12", "drag item2 0 0", "wait 6", "tap item3", "wait 3", "tap glucojar", "wait 7", "drag item3 0 0", "wait 5", "drag item4 0 0", "wait 5", "tap switch", "wait 3" };
	static readonly string[] Tray = { "drag peanutbowl 0 0", "wait 8", "drag butterpaper 0 -2.2", "wait 4", "drag pot 0 -1", "wait 8", "drag caramelbowl 0 -1", "wait 9", "drag originaltray 0.3 1.5", "wait 2", "tap fridge", "wait 7" };
	static readonly string[] Cuts = { "drag knife 2 1.77", "wait 3", "drag knife 1 1.77", "wait 3", "drag knife 0 1.77", "wait 3", "drag knife -1 1.77", "wait 3", "drag knife -2 1.77", "wait 3", "drag knife 2.6 -0.4", "wait 5" };
	static readonly string[] Chocolate = { "tap NextBtn", "wait 1", "tap ring2", "wait 3", "tap popNext", "wait 4", "tap bottle", "wait 9", "tap switch", "wait 4" };
	static readonly string[] Eat = { "drag platebar -1 -1.4", "wait 8", "tap platebar", "tap platebar", "tap platebar", "tap platebar", "wait 2" };

	// The robot arm's crusher (armCol) hangs 0.6 under the hand.
	static void Crush(int peanut)
	{
		Vector3 p = Play.Find("peanut" + peanut).transform.position;
		Play.Do(string.Format(CultureInfo.InvariantCulture, "drag hand {0} {1}", p.x, p.y + 0.6f), "wait 1");
	}

	// The level's start and the eight peanuts crushed.
	static void Crushed()
	{
		Play.Do(Intro);
		for (int i = 1; i < 9; i++)
		{
			Crush(i);
		}
	}

	// Up to the knife: the shelf, the first stir and the tray in the fridge.
	static void UpToTheCuts()
	{
		Crushed();
		Play.Do("wait 7");
		Play.Do(Shelf);
		Stir(16);
		Play.Do("wait 4");
		Play.Do(Tray);
	}

	// The hand dips into the pot; let go, it goes back up.
	static void Stir(int times) => Play.Passes("drag hand 0 -1.7", times);

	static void ToTheEnd()
	{
		UpToTheCuts();
		Play.Do(Cuts);
		Play.TapsMidSlideAreIgnored("ringObjs", 10f);
		Play.Do(Chocolate);
		Stir(28);
		Play.Do("wait 4");
		Play.Do(Eat);
	}

	[Fact]
	public void TheWholeLevelPlaysToTheEndAndAgainAfterReplay()
	{
		Play.Bought("buy all", "button4");
		ToTheEnd();
		Play.AtTheEnd();
		Play.Do("tap replay", "wait 0.1");
		Assert.Equal(5, Engine.CurrentScene);
		Assert.Equal(0, GameManager.Instance.eatCount);
		ToTheEnd();
		Assert.Equal(4, GameManager.Instance.eatCount);
		Play.Do("tap next", "wait 0.1");
		Assert.Equal(1, Engine.CurrentScene);
		Play.NoErrors();
	}

	[Fact]
	public void PeanutsAreCrushedOneByOneInOrder()
	{
		Play.Bought("buy all", "button4");
		Play.Do(Intro);
		Assert.True(Play.Find("peanut1").GetComponent<BoxCollider>().enabled);
		Assert.False(Play.Find("peanut2").GetComponent<BoxCollider>().enabled);
		// The second peanut is not live yet: the arm passes it by.
		Crush(2);
		Assert.Equal(1, GameManager.Instance.peanutCount);
		Crush(1);
		Assert.Equal(2, GameManager.Instance.peanutCount);
		Assert.Equal(Vector3.one, Play.Find("p1").transform.localScale);
		Assert.True(Play.Find("peanut2").GetComponent<BoxCollider>().enabled);
		for (int i = 2; i < 8; i++)
		{
			Crush(i);
			Assert.Equal(i + 1, GameManager.Instance.peanutCount);
		}
		Assert.NotNull(Play.Find("hand").GetComponent<arm_drag>());
		Crush(8);
		Assert.Equal(9, GameManager.Instance.peanutCount);
		Assert.Null(Play.Find("hand").GetComponent<arm_drag>());
		Assert.Contains("crushed", Engine.Lines);
		// No stir was counted while crushing: the pot's mix is still clear.
		Assert.Equal(0f, Play.Find("mix").GetComponent<SpriteRenderer>().color.a);
		Play.NoErrors();
	}

	[Fact]
	public void TheKnifeCutsOnlyAtTheNextMark()
	{
		Play.Bought("buy all", "button4");
		UpToTheCuts();
		// The hand's box stayed clear of the pot in the first two rounds: the chocolate is not begun.
		Assert.Equal(0f, Play.Find("potlayer").GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(1, GameManager.Instance.knifeCount);
		// The second mark is not live yet: the knife goes back to its place.
		Play.Do("drag knife 1 1.77", "wait 1");
		Assert.Equal(1, GameManager.Instance.knifeCount);
		Assert.True((Play.Find("knife").transform.position - new Vector3(0f, -1.8f, 1f)).magnitude < 0.001f);
		Assert.NotNull(Play.Find("knife").GetComponent<s4_drag>());
		Play.Do("drag knife 2 1.77", "wait 3");
		Assert.Equal(2, GameManager.Instance.knifeCount);
		Assert.Null(Play.Find("col1").GetComponent<CollisionScript>());
		Assert.True(Play.Find("col2").GetComponent<BoxCollider>().enabled);
		Play.NoErrors();
	}

	[Fact]
	public void AMissedDropReturnsAndTheItemStaysDraggable()
	{
		Play.Bought("buy all", "button4");
		Crushed();
		Play.Do("wait 7", "tap popNext", "wait 3", "tap item1", "wait 3", "tap glucojar", "wait 6");
		Vector3 rest = Play.Find("item1").transform.position;
		// Let go beside the shelf, away from the pot: the milk goes back and nothing is poured.
		Play.Do("drag item1 -3 1.5", "wait 1");
		Assert.True((Play.Find("item1").transform.position - rest).magnitude < 0.001f);
		Assert.NotNull(Play.Find("item1").GetComponent<s4_drag>());
		Assert.Equal(1, s4_ChocolateBar.itemsCount);
		Play.Do("drag item1 0 0", "wait 5");
		Assert.Null(Play.Find("item1").GetComponent<s4_drag>());
		Assert.Equal(2, s4_ChocolateBar.itemsCount);
		Assert.Equal(Play.Find("item1a").transform.position.x, Play.Find("item1").transform.position.x, 3);
		Play.NoErrors();
	}
}
