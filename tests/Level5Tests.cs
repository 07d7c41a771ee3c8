/*
 * Plays level 5 through the player's command interpreter, with each static array holding one phase
 * of command lines and each phase ending where the next input is awaited, so the phases only work
 * in the order written. Level chains the phases with counted drag passes and the pager check, and
 * every test enters the level by buying pretzels and tapping button5. The tests check the full run
 * and its replay, the exact pass counts that finish the dough and the oil, the order in which the
 * arms are set, and a drop that misses its target.
 */
using UnityEngine;
using Xunit;

/// <summary>Level 5 (scene 6, the pretzels), played through the player's commands.</summary>
public class Level5Tests
{
	// The level in steps, each ending where the next input is awaited.
	static readonly string[] Sugar = { "wait 2", "tap item1", "wait 2", "tap popNext", "wait 2.6", "tap bottle", "wait 7" };
	static readonly string[] Yeast = { "drag item1 0 -1.5", "wait 4", "tap item2", "wait 2", "tap popNext", "wait 2.6", "tap bottle", "wait 5.5", "drag item2 0 -1.5", "wait 4" };
	static readonly string[] Flour = { "drag item3 0 -1.5", "wait 5", "tap flourbag", "wait 2", "tap popNext", "wait 2.6", "tap bottle", "wait 11", "drag spoon 0 0", "wait 2.5",
		"tap tray", "wait 1.1", "tap tray", "wait 1.1", "tap tray", "wait 1.1", "tap tray", "wait 1.1", "tap tray", "wait 3.6" };
	static readonly string[] Water = { "tap popNext", "wait 4", "tap glucojar", "wait 6.5", "press water pipe", "move 0 0.5", "wait 2.5", "release", "wait 1.5", "tap switch", "wait 2" };
	static readonly string[] Arms = { "drag arm1 -2.5 -2.5", "drag arm2 2.5 -2.5", "wait 4.5", "tap roll", "tap roll", "tap roll", "wait 1" };
	static readonly string[] Oven = { "wait 3", "tap door", "wait 1.5", "drag plate 0 -1.5", "wait 11" };
	static readonly string[] Coat = { "tap ring2", "wait 2.5", "tap switch", "wait 2.5" };
	static readonly string[] Toppings = { "wait 3", "drag platebar 0 -1.5", "wait 8", "drag top1 0 -1.5", "wait 3", "drag top2 0 -1.5", "wait 3", "drag top3 0 -1.5", "wait 3" };
	static readonly string[] Eat = { "tap plate2", "tap plate2", "tap plate2", "tap plate2", "wait 2" };

	static void Roll()
	{
		// Nine taps of the roll, each followed by 1.1 seconds, then a 1.5-second pause before the
		// arms phase starts.
		for (int i = 0; i < 9; i++)
		{
			Play.Do("tap roll", "wait 1.1");
		}
		Play.Do("wait 1.5");
	}

	// The ingredients, the first mix and the dough, up to the roll that the arms hold.
	static void UpToTheArms()
	{
		Play.Do(Sugar);
		Play.Do(Yeast);
		Play.Do(Flour);
		Play.Do(Water);
		// Sixteen passes are needed here: TheDoughAndTheOilNeedTheirPasses shows that after
		// fifteen the hand still carries its arm_drag.
		Play.Passes("drag hand 0 -1.2", 16);
		Play.Do("wait 4");
		// Fourteen roller passes: the thirteenth leaves the roller draggable and the roll button
		// disabled, and only the fourteenth enables the roll for tapping.
		Play.Passes("drag roller 0 -1.72", 14);
		Play.Do("wait 1.5");
		Roll();
	}

	static void Level()
	{
		UpToTheArms();
		Play.Do(Arms);
		// Eight brush passes: after seven the brush is still draggable and the oil bowl stays at x
		// 1.54, and the eighth sends it to x 6.
		Play.Passes("drag brush 0 -2.48", 8);
		Play.Do(Oven);
		// The ring row pages by 10 units, and the check leaves it back at its starting position
		// before the coat phase taps ring2.
		Play.TapsMidSlideAreIgnored("ringObjs", 10f);
		Play.Do(Coat);
		Play.Passes("drag hand 0 -1.2", 28);
		Play.Do(Toppings);
		Play.Do(Eat);
	}

	static void AtTheEnd()
	{
		Play.AtTheEnd();
		// The level counts as finished only when a DepthMask clone exists and the engine has
		// logged "end of scene".
		Assert.NotNull(Play.Find("DepthMask(Clone)"));
		Assert.Contains("end of scene", Engine.Lines);
	}

	[Fact]
	public void TheWholeLevelPlaysToTheEndAndAgainOnReplay()
	{
		Play.Bought("buy pretzels", "button5");
		Level();
		AtTheEnd();
		Play.Do("tap replay", "wait 0.1");
		// Replay reloads the same level, so the current scene is still 6.
		Assert.Equal(6, Engine.CurrentScene);
		// Clearing the log makes the second AtTheEnd see the "end of scene" line from the replayed
		// run rather than the one from the first run.
		Engine.Lines.Clear();
		Level();
		AtTheEnd();
		Play.Do("tap next", "wait 0.1");
		// Next leaves the level for the level select, which is scene 1.
		Assert.Equal(1, Engine.CurrentScene);
		Play.NoErrors();
	}

	[Fact]
	public void TheDoughAndTheOilNeedTheirPasses()
	{
		Play.Bought("buy pretzels", "button5");
		Play.Do(Sugar);
		Play.Do(Yeast);
		Play.Do(Flour);
		Play.Do(Water);
		Play.Passes("drag hand 0 -1.2", 15);
		Assert.NotNull(Play.Find("hand").GetComponent<arm_drag>());
		Play.Passes("drag hand 0 -1.2", 1);
		Play.Do("wait 4");
		// 13 passes grow the dough to full size; only the 14th finishes it.
		Play.Passes("drag roller 0 -1.72", 13);
		Play.Do("wait 1.5");
		Assert.NotNull(Play.Find("roller").GetComponent<s5_drag>());
		Assert.False(Play.Find("roll").GetComponent<tk2dButton>().enabled);
		Play.Passes("drag roller 0 -1.72", 1);
		Play.Do("wait 1.5");
		Assert.Null(Play.Find("roller").GetComponent<s5_drag>());
		Assert.True(Play.Find("roll").GetComponent<tk2dButton>().enabled);
		Roll();
		Play.Do(Arms);
		// Seven passes make the oil opaque; the eighth hands the brush back to the bowl.
		Play.Passes("drag brush 0 -2.48", 7);
		Play.Do("wait 1");
		Assert.NotNull(Play.Find("brush").GetComponent<s5_drag>());
		Assert.Equal(1.54f, Play.Find("oilbowl").transform.localPosition.x, 3);
		Play.Passes("drag brush 0 -2.48", 1);
		Play.Do("wait 1");
		Assert.Null(Play.Find("brush").GetComponent<s5_drag>());
		Assert.Equal(6f, Play.Find("oilbowl").transform.localPosition.x, 3);
		Play.NoErrors();
	}

	[Fact]
	public void EachArmIsSetOnce()
	{
		Play.Bought("buy pretzels", "button5");
		UpToTheArms();
		// arm2 waits its turn; arm1 is set at the left end of the roll and stays there.
		Play.Do("drag arm2 2.5 -2.5");
		Assert.Equal(1, GameManager.Instance.robotArmCount);
		// The second drag of arm1 to the right end is ignored: the count rises only once, and arm1
		// stays parented under "arms" at x -2.6.
		Play.Do("drag arm1 -2.5 -2.5", "drag arm1 2.5 -2.5");
		Assert.Equal(2, GameManager.Instance.robotArmCount);
		Assert.Equal("arms", Play.Find("arm1").transform.parent.name);
		Assert.Equal(-2.6f, Play.Find("arm1").transform.position.x, 3);
		// arm2 only takes the right end.
		Play.Do("drag arm2 -2.5 -2.5");
		Assert.Equal(2, GameManager.Instance.robotArmCount);
		// Dropped at the left end, arm2 changes nothing; dropped at the right end, it raises the
		// count to 3, and its later drag to the left is ignored, leaving two children under
		// "arms".
		Play.Do("drag arm2 2.5 -2.5", "drag arm2 -2.5 -2.5");
		Assert.Equal(3, GameManager.Instance.robotArmCount);
		Assert.Equal(2, Play.Find("arms").transform.childCount);
		Play.Do("wait 4.5");
		// With both arms set, the roll's tap handler is switched to tapToShape after 4.5 seconds.
		Assert.Equal("tapToShape", Play.Find("roll").GetComponent<tk2dButton>().TouchUp);
		Play.NoErrors();
	}

	[Fact]
	public void AMissedDropReturns()
	{
		Play.Bought("buy pretzels", "button5");
		Play.Do(Sugar);
		Vector3 shelf = Play.Find("item1").transform.localPosition;
		// A drop at (1.5, 1.5) misses: item1 returns to its shelf position, stays draggable, and
		// the sugar layer stays at scale 0.
		Play.Do("drag item1 1.5 1.5", "wait 1");
		Assert.Equal(shelf, Play.Find("item1").transform.localPosition);
		Assert.NotNull(Play.Find("item1").GetComponent<s5_drag>());
		Assert.Equal(0f, Play.Find("sugarlayer").transform.localScale.x);
		// A drop at (0, -1.5) lands: after 4 seconds the sugar layer is at full scale and item2 is
		// enabled.
		Play.Do("drag item1 0 -1.5", "wait 4");
		Assert.Equal(1f, Play.Find("sugarlayer").transform.localScale.x, 3);
		Assert.True(Play.Find("item2").GetComponent<tk2dButton>().enabled);
		Play.NoErrors();
	}
}
