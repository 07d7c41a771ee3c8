using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the player fresh for a test (the game's statics as at launch) and drives it with the
/// player's own commands.
/// </summary>
public static class Play
{
	public static void Boot(int scene = 0)
	{
		Engine.Reset();
		foreach (Type type in typeof(GameManager).Assembly.GetTypes())
		{
			if (type.IsGenericTypeDefinition)
			{
				continue;
			}
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!field.IsLiteral && !field.IsInitOnly)
				{
					field.SetValue(null, null);
				}
			}
			if (type.TypeInitializer != null)
			{
				type.TypeInitializer.Invoke(null, null);
			}
		}
		Scenes.Register();
		Engine.LoadScene(scene);
	}

	/// <summary>
	/// Into a paid level the way a player gets there: the menu, the level select, the store, a
	/// purchase this test pays for, then the level's button.
	/// </summary>
	public static void Bought(string buyButton, string levelButton)
	{
		Boot(0);
		Do("wait 3", "tap play", "wait 8");
		Sdkbox.IAP.PayForTests(true);
		Do("tap shop", "tap " + buyButton, "wait 4", "tap " + levelButton);
	}

	/// <summary>Runs player commands, one a line, as typed at the player's prompt.</summary>
	public static void Do(params string[] lines)
	{
		foreach (string line in lines)
		{
			Commands.Execute(line);
		}
	}

	/// <summary>Each drag enters the target once; let go, the piece goes back out for the next pass.</summary>
	public static void Passes(string drag, int times)
	{
		for (int i = 0; i < times; i++)
		{
			Do(drag);
		}
	}

	/// <summary>A level's end as the player sees it: four bites, then home, replay and next shown, next nudging.</summary>
	public static void AtTheEnd()
	{
		Assert.Equal(4, GameManager.Instance.eatCount);
		foreach (string name in new[] { "home", "replay", "next" })
		{
			Assert.Equal(Vector3.one, Find(name).transform.localScale);
		}
		Assert.True(Find("next").GetComponent<LeftArrowEffect>().enabled);
	}

	/// <summary>
	/// A pager on its first page: the other arrow, tapped while the row slides, does nothing, so the row
	/// stops a whole page on, each way; then back to the first page.
	/// </summary>
	public static void TapsMidSlideAreIgnored(string row, float page)
	{
		Transform slid = Find(row).transform;
		float first = slid.position.x;
		Do("tap NextBtn", "wait 0.1", "tap BackBtn", "wait 0.6");
		Assert.Equal(first - page, slid.position.x, 3);
		Do("tap NextBtn", "wait 0.6", "tap BackBtn", "wait 0.1", "tap NextBtn", "wait 0.6");
		Assert.Equal(first - page, slid.position.x, 3);
		Do("tap BackBtn", "wait 0.6");
		Assert.Equal(first, slid.position.x, 3);
	}

	public static GameObject Find(string name)
	{
		return Engine.FindAny(name);
	}

	public static void NoErrors()
	{
		Assert.Empty(Engine.Errors);
	}
}
