using UnityEngine;

/// <summary>Scene 2 (level 1, the candy ring) as the Unity scene would hold it: only what the code cannot make by itself.</summary>
public static class Scene2
{
	public static void Build()
	{
		Setup.Sound();
		GameObject level = Setup.Obj("s1_candy");
		s1_candy s1 = level.AddComponent<s1_candy>();

		// The colour shelf: each front is a UI Button (the pick, locked until the pot has landed) and
		// a pointer-down caller (the second press on the picked colour starts the bottle drag; it
		// outlives the Button that the pick destroys).
		GameObject canvas = Setup.Obj("Canvas");
		GameObject mainimg = Setup.Obj("mainimg", 0f, 8f, 1f, canvas);
		Setup.Fronts(mainimg, level, 2.5f);

		// The pot bounces in from the left; its sprite-bound drop target sits at world z 0 (the dragged
		// bottle is held at z 0), the stirring trigger over its mouth. The bottle appears only when
		// dragged; a miss parks it at dummyBottle.
		GameObject pot = Setup.Obj("pot", -7f, -1.35f, 1f);
		Setup.Obj("actualBottle", 1.2f, 0.8f, -1f, pot).GetComponent<SpriteRenderer>().size = new Vector2(2f, 1.8f);
		Setup.Obj("newBottle", 1.51f, 0.47f, 0f, pot).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		Setup.Obj("dummyBottle", 2.3f, -3.4f, 0f);
		GameObject potCol = Setup.Obj("potCol", 0f, 0.3f, 0f, pot);
		Setup.Box(potCol, 2.4f, 0.6f, true);
		Setup.Body(potCol);
		Setup.Script<CollisionScript>(potCol);

		// The two popups; pop up2 holds the sugar scale (ing1), the glucose jar (ing2) and the
		// mixing bowl (ing3).
		GameObject popUp1 = Setup.Obj("pop up1", 8f, 0f, 1f);
		Small(Tap(Setup.Obj("popNext", 0f, -3f, 0f, popUp1), level, "tapPop"));
		GameObject popUp2 = Setup.Obj("pop up2", -8f, 0f, 1f);
		s1.ing1 = Setup.Obj("ing1", 0f, 0f, 0f, popUp2);
		s1.ing2 = Setup.Obj("ing2", 0f, 0f, 0f, popUp2, false);
		s1.ing3 = Setup.Obj("ing3", 0f, 0f, 0f, popUp2, false);
		Small(Tap(Setup.Obj("bottle", -0.5f, 0.5f, 0f, s1.ing1), level, "tapBottle"));
		s1.weightMesh = Setup.Obj("weight", 0f, -2f, 0f, s1.ing1).GetComponent<tk2dTextMesh>();
		Small(Tap(Setup.Obj("glucojar", -0.5f, 0.5f, 0f, s1.ing2), level, "tapGlucoJar"));
		// The glucose fill grows from empty (a sliced sprite) until it passes 0.28.
		Setup.Obj("glucofill", 0f, -1.5f, 0f, s1.ing2).GetComponent<SpriteRenderer>().size = new Vector2(2.67f, 0f);
		Small(Tap(Setup.Obj("bowl", -0.5f, 0.5f, 0f, s1.ing3), level, "tapBowl"));
		Tap(Setup.Obj("bowlBtn", -0.022f, -1.8f, 1f, s1.ing3), level, "pressBowlBtn");
		Setup.Script<Arrw>(Setup.Obj("pointer2", 0.8f, -1.8f, 0f, s1.ing3), false);

		// Lemon and glucose wait above the pot on ings2; the glucose drag (added later) snaps only
		// inside the pot's box, so it starts outside it.
		GameObject ings2 = Setup.Obj("ings2", 0f, 8f, 1f);
		Tap(Setup.Obj("lemon", -1f, 0f, 0f, ings2), level, "tapLemon");
		Tap(Setup.Obj("glucose", 1f, 0f, 0f, ings2), level, "tapGluco");

		// The stove switch; the robot arm waits above the screen, its hand (collider on, drag off
		// until dragArm) carrying the stirring collider armCol; mixxer turns while stirring.
		Tap(Setup.Obj("switch", 2f, -3.5f, 0f), level, "tapStoveBtn");
		GameObject rb1 = Setup.Obj("rb1", -1.74f, 11f, 1f);
		GameObject hand = Setup.Obj("hand", 1.74f, -1.6f, 0f, rb1);
		Setup.Box(hand);
		Setup.Script<arm_drag>(hand, false);
		Setup.Box(Setup.Obj("armCol", 0f, -0.8f, 0f, hand), 0.6f, 0.6f, false, false);
		Setup.Script<arm_rotation>(Setup.Obj("mixxer", 0f, -0.8f, 0f, hand), false);

		// The shape carousel: one shape a page, 5 units apart; each shape passes its number.
		s1.candyRingObjs = Setup.Obj("candyRingObjs", 0f, 0f, 0f, null, false);
		GameObject objs = Setup.Obj("Objs", 8f, 0f, 1f, s1.candyRingObjs);
		for (int i = 1; i < 7; i++)
		{
			Setup.Button(Setup.Obj("shape" + i, (i - 1) * 5f, 0f, 0f, objs), level, "selectCandyRing", i);
		}
		Small(Tap(Setup.Obj("NextBtn", 2.3f, -3f, 0f), level, "NextBtn", true));
		Small(Tap(Setup.Obj("BackBtn", -2.3f, -3f, 0f), level, "BackBtn"));

		// The pipe comes down from above; its drag (and collider) is switched on by dragPipe, and
		// its nozzle collider mainCol fills the mould it is held over.
		GameObject pipe = Setup.Obj("mixturePipe", 0f, 11f, 1f);
		Setup.Box(pipe, 1f, 4f, false, false);
		Setup.Script<pipe_drag>(pipe, false);
		Setup.Box(Setup.Obj("mainCol", 0f, -2.5f, 0f, pipe), 0.5f, 0.5f);

		// The tray comes up from below with four moulds col1..col4 (triggers with rigidbodies; each
		// holds its candy at scale 0 as child 0, and later takes a ring in turn), the rings on the
		// tray (tapped at the end, passing their number) and molds, which keeps the filled candies.
		GameObject tray = Setup.Obj("tray", 0f, -8f, 1f);
		tray.GetComponent<SpriteRenderer>().sortingOrder = 9;
		Setup.Box(tray, 4f, 2.4f, false, false);
		Setup.Script<s1_drag>(tray, false);
		Setup.Obj("molds", 0f, 0f, 0f, tray);
		for (int i = 1; i < 5; i++)
		{
			float x = i % 2 == 1 ? -1f : 1f;
			float y = i < 3 ? 0.5f : -0.5f;
			GameObject col = Setup.Obj("col" + i, x, y, 0f, tray);
			// Deep boxes, so both the pipe's nozzle (z 1) and a dragged ring (z 0) reach them.
			Setup.Box(col, 1f, 1f, true).size = new Vector3(1f, 1f, 4f);
			Setup.Body(col);
			Setup.Script<CollisionScript>(col);
			GameObject candy = Setup.Obj("candy" + i, 0f, 0f, 0f, col);
			candy.transform.localScale = new Vector3(0f, 0f, 1f);
			candy.GetComponent<SpriteRenderer>().sortingOrder = 9;
			GameObject ring = Setup.Obj("ring_" + i, x, y, 0f, tray);
			ring.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			ring.GetComponent<SpriteRenderer>().sortingOrder = i < 3 ? 11 : 12;
			Setup.Button(ring, level, "tapOnTrayCandy", i, false);
		}

		// The ring carousel: two pages of three rings, 6 units apart; every ring drags (s1_drag,
		// tag "rings") and goes back if not dropped on the next free mould.
		GameObject ringObjs = Setup.Obj("ringObjs", -16f, 1.96f, 1f);
		for (int i = 1; i < 7; i++)
		{
			GameObject ring = Setup.Obj("ring" + i, (i - 1) % 3 * 1.8f - 1.8f + (i > 3 ? 6f : 0f), 0f, 0f, ringObjs);
			ring.tag = "rings";
			ring.transform.localScale = new Vector3(0.25f, 0.25f, 1f);
			Setup.Box(ring, 4f, 4f);
			Setup.Script<s1_drag>(ring);
		}
		Small(Tap(Setup.Obj("nextBtn", 2.3f, 0.3f, 0f), level, "nextBtn", true));
		Small(Tap(Setup.Obj("backBtn", -2.3f, 0.3f, 0f), level, "backBtn"));

		// The fridge, and the four served candies (the newCandies slots) that the chosen one leaves
		// for the middle of the screen.
		Small(Tap(Setup.Obj("fridge", 0.2f, 1.4f, 1f), level, "tapFridge"));
		for (int i = 1; i < 5; i++)
		{
			GameObject candy = Setup.Obj("readyCandy" + i, i % 2 == 1 ? -1f : 1f, i < 3 ? -1.87f : -2.87f, 0f);
			candy.transform.localScale = new Vector3(0f, 0f, 1f);
			s1.newCandies[i - 1] = candy;
		}

		// The bite mask template (its collider goes after a second) and the end buttons, hidden
		// until the candy is eaten, with their wobbles switched on later.
		Setup.Box(Setup.Obj("DepthMask", 0f, 0f, 0f), 0.6f, 0.6f);
		Setup.Script<ButtonEffect>(Small(Tap(Setup.Obj("home", -2f, -3.5f, 0f), level, "home", true)), false);
		Setup.Script<ButtonEffect>(Small(Tap(Setup.Obj("replay", 0f, -3.5f, 0f), level, "replay", true)), false);
		Setup.Script<LeftArrowEffect>(Small(Tap(Setup.Obj("next", 2f, -3.5f, 0f), level, "next", true)), false);
	}

	/// <summary>A tk2dButton that sends message to the level script, disabled unless said otherwise.</summary>
	static GameObject Tap(GameObject go, GameObject level, string message, bool enabled = false)
	{
		Setup.Button(go, level, message, null, enabled);
		return go;
	}

	/// <summary>The object starts at scale 0 (the level scales it in).</summary>
	static GameObject Small(GameObject go)
	{
		go.transform.localScale = new Vector3(0f, 0f, 1f);
		return go;
	}
}
