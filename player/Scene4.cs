using UnityEngine;

/// <summary>Scene 4 (level 3, gummy candy) as the Unity scene would hold it: only what the code cannot make by itself.</summary>
public static class Scene4
{
	public static void Build()
	{
		GameObject main = Setup.Obj("s3_GummyCandy");
		s3_GummyCandy level = Setup.Script<s3_GummyCandy>(main);
		Setup.Sound();

		// The mask blocks taps for the first second; removeMask takes its collider away.
		Setup.Box(Setup.Obj("DepthMask"), 7f, 11f);

		// The two popups start off-screen; popNext is the popup's tap, the three ing panels are
		// the exclusive ingredient sets of the three rounds, each with its own "bottle".
		GameObject popup1 = Setup.Obj("pop up1", 8f, 0f, 1f);
		Setup.Button(Setup.Obj("popNext", 0f, -1.5f, 0f, popup1), main, "tapPop", null, false).transform.localScale = Vector3.zero;
		GameObject popup2 = Setup.Obj("pop up2", 8f, 0f, 1f);
		level.ing1 = Setup.Obj("ing1", 0f, 0f, 0f, popup2, false);
		level.ing2 = Setup.Obj("ing2", 0f, 0f, 0f, popup2);
		level.ing3 = Setup.Obj("ing3", 0f, 0f, 0f, popup2, false);
		Setup.Button(Setup.Obj("glucojar", -0.9f, 0.6f, 0f, level.ing2), main, "tapGlucoJar", null, false).transform.localScale = Vector3.zero;
		Setup.Button(Setup.Obj("bottle", -0.9f, 0.6f, 0f, level.ing1), main, "tapBottle", null, false).transform.localScale = Vector3.zero;
		level.weightMesh = Setup.Obj("weight", 0.9f, -1.2f, 0f, level.ing1).GetComponent<tk2dTextMesh>();
		Setup.Button(Setup.Obj("bottle", -0.9f, 0.6f, 0f, level.ing3), main, "tapSugarBottle", null, false);
		level.sugarWeightMesh = Setup.Obj("sugar weight", 0.9f, -1.2f, 0f, level.ing3).GetComponent<tk2dTextMesh>();

		// The pot: potCol is the trigger the water pipe's mainCol and the robot arm's armCol reach;
		// mix, the stirred colour, starts clear so that sixteen stirs finish it.
		GameObject pot = Setup.Obj("pot", 8f, -1.35f, 1f);
		GameObject potCol = Setup.Obj("potCol", 0f, 0f, 0f, pot);
		Setup.Box(potCol, 2.4f, 1f, true, false);
		Setup.Body(potCol);
		Setup.Script<CollisionScript>(potCol, false);
		Setup.Obj("mix", 0f, 0f, 0f, pot).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

		// The water pipe comes down from above; mainCol (pot) and pipCol (moulds) sit at its mouth.
		GameObject pipe = Setup.Obj("water pipe", 0f, 11f, 1f);
		Setup.Box(pipe, 1.49f, 2.57f, false, false);
		Setup.Script<pipe_drag>(pipe, false);
		Setup.Box(Setup.Obj("mainCol", -0.33f, -4f, 0f, pipe), 0.4f, 0.4f, true);
		Setup.Box(Setup.Obj("pipCol", -0.33f, -4f, 0f, pipe), 0.4f, 0.4f, false, false);

		// The robot arm: hand hangs from rb1 and carries armCol, the stirrer's tip, and the mixer.
		GameObject rb1 = Setup.Obj("rb1", -1.74f, 10f, 1f);
		GameObject hand = Setup.Obj("hand", 0f, -1f, 0f, rb1);
		Setup.Box(hand, 1f, 1.5f, false, false);
		Setup.Script<arm_drag>(hand, false);
		Setup.Box(Setup.Obj("armCol", 0f, -2.5f, 0f, hand), 0.4f, 0.4f, true, false);
		Setup.Script<arm_rotation>(Setup.Obj("mixxer", 0f, -2f, 0f, hand), false);
		Setup.Button(Setup.Obj("switch", -1.2f, -3.9f, 0f), main, "tapStoveBtn", null, false);

		// The flavour choice: the Canvas starts hidden; each front item is a Button (the first pick)
		// with a pointer-down caller (the press that starts the bottle drag). actualBottle is the
		// drop target over the pot, on the z = 0 plane its bounds are tested on.
		level.canvas = Setup.Obj("Canvas", 0f, 0f, 0f, null, false);
		GameObject mainimg = Setup.Obj("mainimg", 0f, -8f, 1f, level.canvas);
		Setup.Fronts(mainimg, main, 0f);
		Setup.Obj("actualBottle", 0f, -0.9f, 0f).GetComponent<SpriteRenderer>().size = new Vector2(2.2f, 1.6f);

		// The ring pager: one mould a page, ten units apart; each ring passes its number.
		GameObject ringObjs = Setup.Obj("ringObjs", -9f, 2.54f, 1f);
		for (int i = 1; i < 7; i++)
		{
			Setup.Button(Setup.Obj("ring" + i, (i - 1) * 10f, 0f, 0f, ringObjs), main, "tapOnTrayCandy", i, false);
		}
		GameObject nextBtn = Setup.Obj("NextBtn", 2.4f, 2.54f, 0f);
		Setup.Button(nextBtn, main, "NextBtn", null, false);
		Setup.Box(nextBtn, 1f, 1f, false, false);
		nextBtn.transform.localScale = Vector3.zero;
		GameObject backBtn = Setup.Obj("BackBtn", -2.4f, 2.54f, 0f);
		Setup.Button(backBtn, main, "BackBtn", null, false);
		Setup.Box(backBtn, 1f, 1f, false, false);
		backBtn.transform.localScale = Vector3.zero;

		// The tray with its four moulds; each mould's child 0 is its candy.
		GameObject tray = Setup.Obj("tray", -8f, -2.37f, 1f);
		Setup.Box(tray, 4.4f, 1.2f, false, false);
		Setup.Script<s3_drag>(tray, false);
		for (int j = 1; j < 5; j++)
		{
			GameObject col = Setup.Obj("col" + j, -1.65f + (j - 1) * 1.1f, 0f, 0f, tray);
			Setup.Box(col, 0.6f, 0.6f, true);
			Setup.Body(col);
			Setup.Script<CollisionScript>(col);
			Setup.Obj("candy" + j, 0f, 0f, 0f, col).transform.localScale = Vector3.zero;
		}

		// The fridge: children 0 and 1 fade with it.
		GameObject fridge = Setup.Obj("fridge", 0.2f, 1.4f, 0f);
		Setup.Button(fridge, main, "tapFridge", null, false);
		Setup.Box(fridge, 3f, 3f);
		Setup.Obj("back", -0.11f, 2.68f, 0f, fridge);
		Setup.Obj("rods for fridge", 0f, 0f, 0f, fridge);
		fridge.transform.localScale = Vector3.zero;

		// The plate of four sugared candies, each tap passing its number, and the white sugar bottle
		// with its two child sprites.
		GameObject plate = Setup.Obj("plate", -8f, -0.36f, 1f);
		for (int i = 1; i < 5; i++)
		{
			GameObject traycandy = Setup.Obj("traycandy" + i, -1.65f + (i - 1) * 1.1f, 0f, 0f, plate);
			Setup.Button(traycandy, main, "tapCandies", i, false);
			Setup.Box(traycandy, 0.8f, 0.8f);
			traycandy.transform.localScale = Vector3.zero;
		}
		GameObject sugarBottle = Setup.Obj("sugarBottle", 2.05f, -6.54f, 1f);
		Setup.Obj("sugarBottle fill", 0f, 0f, 0f, sugarBottle);
		Setup.Obj("sugarBottle cap", 0f, 0.6f, 0f, sugarBottle);

		// The candy bag (child 1 is its front, over the candies) with the four sugared candies, and
		// the two bowls of five candies each (child 0 over them); the candies are 2D bodies.
		GameObject candybag = Setup.Obj("candybag", 0f, -1.72f, 1f);
		Setup.Box(candybag, 2f, 2f, false, false);
		Setup.Script<s3_drag>(candybag, false);
		Setup.Obj("bag back", 0f, 0f, 0f, candybag);
		Setup.Obj("bag front", 0f, 0f, 0f, candybag).AddComponent<EdgeCollider2D>().enabled = false;
		candybag.transform.localScale = Vector3.zero;
		for (int i = 1; i < 5; i++)
		{
			Candy(Setup.Obj("candy_" + i, -0.6f + (i - 1) * 0.4f, -0.3f, 0f, candybag));
		}
		for (int n = 1; n < 3; n++)
		{
			GameObject bowl = Setup.Obj("candybowl" + n, 6f, 2f, 1f);
			Setup.Obj("bowl front", 0f, 0f, 0f, bowl);
			for (int k = 0; k < 5; k++)
			{
				Candy(Setup.Obj("candy" + (n * 5 + k), -0.6f + k * 0.3f, 0.2f, 0f, bowl));
			}
		}
		GameObject btn = Setup.Obj("btn", 1.6f, -3.2f, 0f);
		Setup.Button(btn, main, "tapOnBag", null, false);
		Setup.Box(btn, 0.8f, 0.8f, false, false);
		Setup.Obj("floorcol", 0f, -4.6f, 0f).AddComponent<BoxCollider2D>().enabled = false;
		Setup.Obj("rightcol", 3.6f, -2f, 0f).AddComponent<BoxCollider2D>().enabled = false;
		Setup.Obj("leftcol", -3.6f, -2f, 0f).AddComponent<BoxCollider2D>().enabled = false;

		// The end buttons, scaled in by the level once the candies are eaten.
		EndButton(main, "home", -1.8f).AddComponent<ButtonEffect>().enabled = false;
		EndButton(main, "replay", 0f).AddComponent<ButtonEffect>().enabled = false;
		EndButton(main, "next", 1.8f).AddComponent<LeftArrowEffect>().enabled = false;
	}

	static void Candy(GameObject candy)
	{
		candy.AddComponent<Rigidbody2D>();
		candy.AddComponent<PolygonCollider2D>();
	}

	static GameObject EndButton(GameObject main, string name, float x)
	{
		GameObject go = Setup.Obj(name, x, 0f, 0f);
		Setup.Button(go, main, name);
		go.transform.localScale = Vector3.zero;
		return go;
	}
}
