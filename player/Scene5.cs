using UnityEngine;

/// <summary>Scene 5 as the Unity scene would hold it: only what the code cannot make by itself.</summary>
public static class Scene5
{
	public static void Build()
	{
		Setup.Sound();
		GameObject level = Setup.Obj("s4_ChocolateBar");
		s4_ChocolateBar s4 = level.AddComponent<s4_ChocolateBar>();

		// The peanut tray waits off to the right; its eight peanuts are crushed in order, so only the
		// first one's collider is on.
		GameObject peanuttray = Setup.Obj("peanuttray", 7f, 1.69f, 1f);
		Setup.Button(peanuttray, level, "tapPeanutTray", null, false);
		for (int i = 1; i < 9; i++)
		{
			GameObject peanut = Setup.Obj("peanut" + i, -0.7f + 0.2f * (i - 1), 0f, 0f, peanuttray);
			peanut.tag = "peanuts";
			Setup.Body(peanut);
			Setup.Box(peanut, 0.4f, 0.4f, false, i == 1);
		}

		// The robot arm hangs above the screen; the hand stays at z 1 while dragged. Depth keeps the
		// hand's own box (z -2..0, as the level's round-2 box) out of potCol (z 0.2..0.8) in the first
		// two rounds; the third round's box (z -1..3) and armCol's (z -1..3) reach it. In x, y potCol
		// lies below the peanuts in pot2, so crushing does not stir.
		GameObject rb1 = Setup.Obj("rb1", -1.74f, 11f, 1f);
		GameObject hand = Setup.Obj("hand", 2.63f, -3.47f, 0f, rb1);
		BoxCollider handBox = Setup.Box(hand, 1f, 1f, false, false);
		handBox.center = new Vector3(0f, 0f, -2f);
		handBox.size = new Vector3(1f, 1f, 2f);
		Setup.Script<arm_drag>(hand, false);
		GameObject armCol = Setup.Obj("armCol", 0f, -0.6f, 0f, hand);
		Setup.Box(armCol, 0.4f, 0.4f, true, false).size = new Vector3(0.4f, 0.4f, 4f);
		Setup.Script<peanuts_col>(armCol, false);
		GameObject mixxer = Setup.Obj("mixxer", 0f, -0.6f, 0f, hand);
		Setup.Script<arm_rotation>(mixxer, false);

		GameObject potCol = Setup.Obj("potCol", 0f, -2.3f, 0.5f);
		Setup.Box(potCol, 1.6f, 0.6f, true, false).size = new Vector3(1.6f, 0.6f, 0.6f);
		Setup.Body(potCol);
		Setup.Script<CollisionScript>(potCol, false);
		Setup.Script<hand_col>(potCol, false);

		// The ingredient pot comes in from the right; its mix starts clear, as the stir counts it up.
		GameObject pot = Setup.Obj("pot", 8f, -1.35f, 1f);
		s4.pot = pot;
		Setup.Obj("mix", 0f, 0.2f, 0f, pot).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

		GameObject belt2 = Setup.Obj("belt2", 0f, 0f, 2f);
		belt2.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		Setup.Obj("shelf1", 0f, 2.3f, 0f, belt2).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		Setup.Obj("shelf2", 0f, -2.6f, 0f, belt2).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

		GameObject popNext = Setup.Obj("popNext", 0f, -2.5f, 0f);
		popNext.transform.localScale = Vector3.zero;
		Setup.Button(popNext, level, "tapPop", null, false);

		// The ingredient row: items 1 and 2 on its first page, 3 and 4 on the page the row shows
		// when it is at x 6.24. Each "a" marker is where its item is put back after pouring.
		GameObject ingredients = Setup.Obj("ingredients", -8f, 0f, 1f);
		float[] itemX = new float[] { -1.1f, 1.1f, -7.34f, -5.14f };
		for (int i = 1; i < 5; i++)
		{
			GameObject item = Setup.Obj("item" + i, itemX[i - 1], 2.3f, 0f, ingredients);
			Setup.Obj("item" + i + "a", itemX[i - 1], 2.3f, 0f, ingredients);
			if (i < 4)
			{
				Setup.Box(item);
				Setup.Button(item, level, "tapOnIngredients", null, false);
			}
		}

		// Four panels in "pop up2", one shown at a time: sugar, milk, syrup and chocolate. The
		// jar and the bottle appear twice, each sending its own step.
		GameObject popup2 = Setup.Obj("pop up2", 8f, 0f, 1f);
		s4.ing1 = Setup.Obj("ing1", 0f, 0f, 0f, popup2, false);
		s4.ing2 = Setup.Obj("ing2", 0f, 0f, 0f, popup2, false);
		s4.ing3 = Setup.Obj("ing3", 0f, 0f, 0f, popup2, false);
		s4.ing4 = Setup.Obj("ing4", 0f, 0f, 0f, popup2, false);
		PanelButton("bottle", s4.ing1, level, "tapBottle");
		PanelButton("glucojar", s4.ing2, level, "tapGlucoJar");
		PanelButton("glucojar", s4.ing3, level, "tapGluco");
		PanelButton("bottle", s4.ing4, level, "tapChocBottle");
		s4.sugarWeightMesh = Setup.Obj("sugarweight", 0f, -1.6f, 0f, s4.ing1).GetComponent<tk2dTextMesh>();
		s4.chocoWeightMesh = Setup.Obj("chocoweight", 0f, -1.6f, 0f, s4.ing4).GetComponent<tk2dTextMesh>();

		GameObject switchBtn = Setup.Obj("switch", 1.2f, -3.2f, 0f);
		Setup.Button(switchBtn, level, "tapStoveBtn", null, false);

		// The tray's children all fade with it; the butter paper waits beside it and the finished
		// tray ("originaltray") lies in its place, clear until the caramel is spread.
		GameObject tray = Setup.Obj("tray", 0f, -8f, 1f);
		Setup.Obj("traypaper", 0f, 0f, 0f, tray).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		Setup.Obj("caramellayer", 0f, 0f, 0f, tray).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		Setup.Obj("caramelspread", 0f, 0f, 0f, tray).transform.localScale = Vector3.zero;
		GameObject butterpaper = Setup.Obj("butterpaper", 1.9f, 0.9f, 1f);
		butterpaper.transform.localScale = Vector3.zero;
		Setup.Obj("originaltray", 0f, -2.2f, 1f).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

		GameObject fridge = Setup.Obj("fridge", 0.35f, 1.5f, 1f);
		fridge.transform.localScale = Vector3.zero;
		Setup.Button(fridge, level, "tapFridge", null, false);
		Setup.Box(fridge);

		// Cut marks: five across the bar, where CollisionScript lays the knife, and the long cut.
		for (int i = 1; i < 7; i++)
		{
			GameObject col = i < 6 ? Setup.Obj("col" + i, 3f - i, 1.77f, 0f) : Setup.Obj("col6", 2.6f, -0.4f, 0f);
			Setup.Box(col, 0.6f, 0.6f, true, false);
			Setup.Body(col);
			Setup.Script<CollisionScript>(col, false);
		}

		// The flavour carousel: a page every 10 units, each ring sending its number.
		GameObject ringObjs = Setup.Obj("ringObjs", 0f, 8f, 1f);
		for (int i = 1; i < 7; i++)
		{
			Setup.Button(Setup.Obj("ring" + i, 10f * (i - 1), 0f, 0f, ringObjs), level, "tapOnTrayCandy", i, false);
		}
		GameObject nextBtn = Setup.Obj("NextBtn", 2.5f, -0.5f, 0f);
		nextBtn.transform.localScale = Vector3.zero;
		Setup.Button(nextBtn, level, "NextBtn", null, false);
		Setup.Box(nextBtn, 1f, 1f, false, false);
		GameObject backBtn = Setup.Obj("BackBtn", -2.5f, -0.5f, 0f);
		backBtn.transform.localScale = Vector3.zero;
		Setup.Button(backBtn, level, "BackBtn");
		Setup.Box(backBtn);

		GameObject pot3 = Setup.Obj("pot3", -8f, -1.37f, 1f);
		Setup.Obj("potlayer", 0f, 0.2f, 0f, pot3).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

		// The bar piece rides on the plate, which later comes to the middle to be eaten.
		GameObject plate = Setup.Obj("plate", 6f, 1.81f, -1f);
		Setup.Obj("platebar", 0f, 0f, 0f, plate);

		Setup.Box(Setup.Obj("DepthMask", 0f, 8f, 0f));

		string[] ends = new string[] { "home", "replay", "next" };
		for (int i = 0; i < 3; i++)
		{
			GameObject end = Setup.Obj(ends[i], -1.5f + 1.5f * i, 1f, -1f);
			end.transform.localScale = Vector3.zero;
			Setup.Button(end, level, ends[i]);
			if (i < 2)
			{
				Setup.Script<ButtonEffect>(end, false);
			}
			else
			{
				Setup.Script<LeftArrowEffect>(end, false);
			}
		}
	}

	/// <summary>A panel's jar or bottle: it grows in when its step comes, then its button is enabled.</summary>
	static void PanelButton(string name, GameObject panel, GameObject level, string message)
	{
		GameObject go = Setup.Obj(name, 0.5f, 0.3f, 0f, panel);
		go.transform.localScale = Vector3.zero;
		Setup.Button(go, level, message, null, false);
	}
}
