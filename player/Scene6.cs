using UnityEngine;

/// <summary>Scene 6 as the Unity scene would hold it: only what the code cannot make by itself.</summary>
public static class Scene6
{
	public static void Build()
	{
		Setup.Sound();
		GameObject level = Setup.Obj("s5_Pretzels");
		s5_Pretzels pretzels = level.AddComponent<s5_Pretzels>();

		// The two popups: pop up1 with the ingredient panels (ing3 and ing4 wait their turn) and its
		// next button, pop up2 with the bottle, the glucose jar and the scale read-outs.
		GameObject popup1 = Setup.Obj("pop up1", 8f, 0f, 1f);
		pretzels.ing1 = Setup.Obj("ing1", 0f, 0f, 0f, popup1);
		pretzels.ing2 = Setup.Obj("ing2", 0f, 0f, 0f, popup1, false);
		pretzels.ing3 = Setup.Obj("ing3", 0f, 0f, 0f, popup1, false);
		pretzels.ing4 = Setup.Obj("ing4", 0f, 0f, 0f, popup1, false);
		Setup.Button(Scaled(Setup.Obj("popNext", 0f, -2.5f, 0f, popup1), 0f), level, "tapPop", null, false);
		GameObject popup2 = Setup.Obj("pop up2", -8f, 0f, 1f);
		pretzels.sugarWeightMesh = Setup.Obj("sugarWeight", 1.2f, -1.5f, 0f, popup2).GetComponent<tk2dTextMesh>();
		pretzels.yeastWeightMesh = Setup.Obj("yeastWeight", 1.2f, -1.5f, 0f, popup2).GetComponent<tk2dTextMesh>();
		pretzels.flourWeightMesh = Setup.Obj("flourWeight", 1.2f, -1.5f, 0f, popup2).GetComponent<tk2dTextMesh>();
		Setup.Button(Scaled(Setup.Obj("bottle", -0.87f, 0.5f, 0f, popup2), 0f), level, "tapBottle", null, false);
		Setup.Button(Scaled(Setup.Obj("glucojar", -0.87f, 0.5f, 0f, popup2), 0f), level, "tapGlucoJar", null, false);
		// glucofill is a sliced sprite that Update fills by height until it passes 0.78.
		Setup.Obj("glucofill", 0.9f, -1.8f, 0f, popup2).GetComponent<SpriteRenderer>().size = new Vector2(2.67f, 0.1f);

		// The pot and its layers: child 0 is the mixing collider, children 1 to 6 are faded by
		// dragBrush, potlayer fills in the second mix.
		GameObject pot = Setup.Obj("pot", 0f, -7f, 1f);
		GameObject potCol = Setup.Obj("potCol", 0f, 0f, 0f, pot);
		Setup.Box(potCol, 2.6f, 2.2f, true, false);
		Setup.Script<CollisionScript>(potCol, false);
		Scaled(Setup.Obj("sugarlayer", 0f, 0f, 0f, pot), 0f);
		Scaled(Setup.Obj("yeastlayer", 0f, 0f, 0f, pot), 0f);
		Scaled(Setup.Obj("saltlayer", 0f, 0f, 0f, pot), 0f);
		Faded(Setup.Obj("flourlayer", 0f, 0f, 0f, pot));
		Scaled(Setup.Obj("waterlayer", 0f, 0f, 0f, pot), 0f);
		Faded(Setup.Obj("mix", 0f, 0f, 0f, pot));
		Faded(Setup.Obj("potlayer", 0f, 0f, 0f, pot));

		// The ingredient shelf: sugar and yeast are tapped, salt is dragged; itemNa mark each spot.
		GameObject shelf = Setup.Obj("ingredients", -7f, 0f, 1f);
		for (int i = 1; i < 4; i++)
		{
			GameObject item = Setup.Obj("item" + i, -1.3f + 1.3f * (i - 1), 2.6f, 0f, shelf);
			Setup.Obj("item" + i + "a", -1.3f + 1.3f * (i - 1), 2.6f, 0f, shelf);
			if (i < 3)
			{
				Setup.Button(item, level, "tapOnIngredients", null, false);
			}
			if (i == 2)
			{
				Setup.Obj("yeast back", 0f, 0f, 0f, item);
				Setup.Obj("yeast front", 0f, 0f, 0f, item);
			}
		}

		// Flour: the bag is tapped, then the tray is tapped five times.
		GameObject bag = Setup.Obj("flourbag", 6f, 2.08f, 1f);
		Setup.Button(bag, level, "tapBag", null, false);
		Setup.Box(bag, 1.5f, 2f);
		GameObject tray = Setup.Obj("tray", -7f, 0f, 1f);
		Setup.Button(tray, level, "tapOnTray", null, false);
		Setup.Box(tray, 3f, 2.4f, false, false);

		// Water pipe and the first mix. The moving pieces carry the kinematic rigidbodies.
		GameObject pipe = Setup.Obj("water pipe", 0f, 11f, 1f);
		Setup.Box(pipe, 1.49f, 2.57f, false, false);
		Setup.Body(pipe);
		Setup.Script<pipe_drag>(pipe, false);
		Setup.Button(Setup.Obj("switch", 2.2f, -3.9f, 0f), level, "tapStoveBtn", null, false);
		GameObject rb1 = Setup.Obj("rb1", -1.74f, 10f, 1f);
		GameObject hand = Setup.Obj("hand", 2.63f, -3.47f, 0f, rb1);
		Setup.Box(hand, 1f, 1f, false, false);
		Setup.Body(hand);
		Setup.Script<arm_drag>(hand, false);
		GameObject armCol = Setup.Obj("armCol", 0f, 0f, 0f, hand);
		Setup.Box(armCol, 0.5f, 0.5f, false, false);
		Setup.Script<arm_rotation>(Setup.Obj("mixxer", 0f, -0.3f, 0f, hand), false);

		// The belt: the dough rolled under the roller, the roll tapped, the arms set at its ends.
		GameObject dough = Scaled(Setup.Obj("dough", 0f, -1.72f, 0f), 0f);
		Setup.Box(dough, 3.2f, 1.6f, true, false);
		Setup.Body(dough);
		Setup.Script<dough_col>(dough, false);
		GameObject roll = Faded(Setup.Obj("roll", 0.07f, -1.72f, 0f));
		Setup.Button(roll, level, "tapOnRoll", null, false);
		Setup.Box(roll, 5.53f, 1.2f, false, false);
		roll.GetComponent<Animator>().enabled = false;
		for (int i = 1; i < 3; i++)
		{
			GameObject arm = Scaled(Setup.Obj("arm" + i, i == 1 ? -1.8f : 1.8f, 1.2f, 0f), 0f);
			Setup.Obj("arm" + i + "a", 0f, 0f, 0f, arm);
			Setup.Box(arm, 1.2f, 1.6f, false, false);
			Setup.Script<robotarms_drag>(arm, false);
		}
		GameObject oilbowl = Setup.Obj("oilbowl", 6f, -3.55f, 1f);
		Setup.Obj("brush", 0.14f, -0.4f, 1f, oilbowl);
		GameObject oil = Faded(Setup.Obj("oil layer", 0.07f, -2.48f, 0f));
		Setup.Box(oil, 3.5f, 1.6f, true, false);
		Setup.Body(oil);
		Setup.Script<brush_col>(oil, false);

		// The oven: its door is tapped open.
		GameObject oven = Scaled(Setup.Obj("oven", 0f, -1.69f, 1f), 0f);
		GameObject door = Setup.Obj("door", -0.48f, -0.25f, 0f, oven);
		Setup.Button(door, level, "tapOven", null, false);
		Setup.Box(door, 3f, 2.6f);

		// The coating picker: one ring a page, the arrows page through them.
		GameObject rings = Setup.Obj("ringObjs", -6f, 2f, 1f);
		for (int i = 1; i < 7; i++)
		{
			Setup.Button(Setup.Obj("ring" + i, 10f * (i - 1), 0f, 0f, rings), level, "tapOnTrayCandy", i, false);
		}
		GameObject nextBtn = Scaled(Setup.Obj("NextBtn", 2.4f, 0.4f, 0f), 0f);
		Setup.Button(nextBtn, level, "NextBtn", null, false);
		Setup.Box(nextBtn, 1f, 1f, false, false);
		GameObject backBtn = Scaled(Setup.Obj("BackBtn", -2.4f, 0.4f, 0f), 0f);
		Setup.Button(backBtn, level, "BackBtn", null, false);
		Setup.Box(backBtn);

		// The bar on its plate, and the three topping bowls: child 0 is the bowl's front, then the
		// pieces that pour onto plate2.
		GameObject plate2 = Setup.Obj("plate2", 6f, 1.81f, -1f);
		Setup.Obj("platebar", 0f, 0f, 1f, plate2);
		string[] pieces = { "c", "b", "p" };
		int[] counts = { 4, 16, 12 };
		for (int i = 1; i < 4; i++)
		{
			GameObject top = Scaled(Setup.Obj("top" + i, -3.6f + 1.8f * i, 2.5f, 0f), 0f);
			Setup.Obj("top" + i + "a", 0f, 0f, 0f, top);
			for (int m = 1; m <= counts[i - 1]; m++)
			{
				Setup.Obj(pieces[i - 1] + m, 0f, 0.2f, 0f, top);
			}
		}

		// DepthMask is cloned for each bite; its collider goes after the first second.
		Setup.Box(Setup.Obj("DepthMask", 0f, 0f, -2.04f));

		// The end buttons, hidden until the fourth bite.
		string[] ends = { "home", "replay", "next" };
		for (int i = 0; i < 3; i++)
		{
			GameObject end = Scaled(Setup.Obj(ends[i], -1.6f + 1.6f * i, 3.2f, 0f), 0f);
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

	static GameObject Scaled(GameObject go, float scale)
	{
		go.transform.localScale = new Vector3(scale, scale, 1f);
		return go;
	}

	static GameObject Faded(GameObject go)
	{
		go.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		return go;
	}
}
