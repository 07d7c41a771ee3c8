using UnityEngine;

/// <summary>Scene 3 (level 2, rock candy) as the Unity scene would hold it: only what the code cannot make by itself.</summary>
public static class Scene3
{
	public static void Build()
	{
		Setup.Sound();
		GameObject level = Setup.Obj("s2_RockCandy");
		s2_RockCandy s2 = level.AddComponent<s2_RockCandy>();

		// Flavour list: each front is a UI Button (the pick) and a pointer-down caller (the second press drags the bottle).
		GameObject canvas = Setup.Obj("Canvas");
		GameObject mainimg = Setup.Obj("mainimg", 8f, 0.99f, 1f, canvas);
		Setup.Fronts(mainimg, level, 0f);
		// The pot drops in from just above the screen (below the parked pipe's mouth at y 7.8). The drop
		// target is its child's sprite bounds at world z 0 (the dragged bottle is held at z 0); a miss
		// parks the bottle at dummyBottle.
		GameObject pot = Setup.Obj("pot", 0f, 6f, 1f);
		GameObject actualBottle = Setup.Obj("actualBottle", 0f, 0.75f, -1f, pot);
		actualBottle.GetComponent<SpriteRenderer>().size = new Vector2(2f, 1.6f);
		Setup.Obj("dummyBottle", 2.3f, -3.4f, 0f);

		// The popups: ing1/ing2 (sugar and scale) live from the start, ing4 (glucose) and ing3 (mixing bowl) later.
		GameObject popUp1 = Setup.Obj("pop up1", 8f, 0f, 1f);
		Small(Tap(Setup.Obj("popNext", 0f, -3f, 0f, popUp1), level, "tapPop"));
		GameObject popUp2 = Setup.Obj("pop up2", 8f, 0f, 1f);
		s2.ing1 = Setup.Obj("ing1", 0f, 0f, 0f, popUp2);
		s2.ing2 = Setup.Obj("ing2", 0f, 0f, 0f, popUp2);
		s2.ing3 = Setup.Obj("ing3", 0f, 0f, 0f, popUp2, false);
		s2.ing4 = Setup.Obj("ing4", 0f, 0f, 0f, popUp2, false);
		Small(Tap(Setup.Obj("bottle", -1f, 0f, 0f, s2.ing1), level, "tapBottle"));
		s2.weightMesh = Setup.Obj("weight", 1f, -2f, 0f, s2.ing2).GetComponent<tk2dTextMesh>();
		Small(Tap(Setup.Obj("glucojar", -1f, 1f, 0f, s2.ing4), level, "tapGlucoJar2"));
		Setup.Obj("glucofill", 1f, -1f, 0f, s2.ing4).GetComponent<SpriteRenderer>().size = new Vector2(2.67f, 0f);
		Small(Tap(Setup.Obj("bowl", -1f, 1f, 0f, s2.ing3), level, "tapBowl"));
		Tap(Setup.Obj("bowlBtn", -0.022f, -0.5f, 0f, s2.ing3), level, "pressBowlBtn");
		Setup.Script<Arrw>(Setup.Obj("pointer2", 0.5f, -0.5f, 0f), false);

		// Water pipe: grab box and pipe_drag off until dragPipe; mainCol (pass 1) and pipCol (pass 2) at its mouth.
		GameObject pipe = Setup.Obj("water pipe", 0f, 11f, 1f);
		Setup.Box(pipe, 1f, 3f, false, false);
		Setup.Script<pipe_drag>(pipe, false);
		Setup.Box(Setup.Obj("mainCol", 0f, -3.2f, 0f, pipe), 0.5f, 0.5f, true);
		Setup.Box(Setup.Obj("pipCol", 0f, -3.2f, 0f, pipe), 0.5f, 0.5f, true);
		// The pot's trigger takes the pass-1 pour and the stirs, the jar's the pass-2 pour; all these colliders sit at z 1.
		GameObject potCol = Setup.Obj("potCol", 0f, 0.5f, 0f, pot);
		Setup.Box(potCol, 2f, 1f, true);
		Setup.Body(potCol);
		Setup.Script<CollisionScript>(potCol);
		GameObject jar = Setup.Obj("jar back", -8f, -1.5f, 1f);
		GameObject jarCol = Setup.Obj("jarCol", 0f, 1.2f, 0f, jar);
		Setup.Box(jarCol, 1.5f, 1f, true, false);
		Setup.Body(jarCol);
		Setup.Script<CollisionScript>(jarCol);
		Setup.Obj("liquid in jar", 0f, 0f, 0f, jar).GetComponent<SpriteRenderer>().size = new Vector2(2.68f, 0f);

		// Stove switch and the robot arm: hand (arm_drag) carries armCol and the stirring mixxer.
		Tap(Setup.Obj("switch", 1.5f, -3.5f, 1f), level, "tapStoveBtn");
		GameObject rb1 = Setup.Obj("rb1", -1.74f, 11f, 1f);
		GameObject hand = Setup.Obj("hand", 1.74f, -1.2f, 0f, rb1);
		Setup.Box(hand, 1f, 1f, false, false);
		Setup.Script<arm_drag>(hand, false);
		Setup.Box(Setup.Obj("armCol", 0f, -1.9f, 0f, hand), 0.5f, 0.5f, true, false);
		Setup.Script<arm_rotation>(Setup.Obj("mixxer", 0f, -1.5f, 0f, hand), false);

		// Plate with its two children (the dropped stick becomes child 2), and the stick row: three pages of two.
		GameObject plate = Setup.Obj("plate", 0.2f, -2.1f, 0f);
		plate.transform.localScale = Vector3.zero;
		Setup.Obj("plate shadow", 0f, -0.2f, 0f, plate).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		Setup.Obj("plate top", 0f, 0f, 0f, plate);
		GameObject ringObjs = Setup.Obj("ringObjs", 8f, 1.96f, 1f);
		for (int k = 1; k < 7; k++)
		{
			GameObject ring = Setup.Obj("ring" + k, (k - 1) / 2 * 6.8f + ((k % 2 == 1) ? -1.5f : 1.5f), 0f, 0f, ringObjs);
			ring.tag = "sticks";
			Setup.Box(ring, 1f, 3f, false, false);
			Setup.Script<s2_drag>(ring, false);
			Tap(ring, level, "tapOnStick");
			Setup.Obj("shadow", 0f, 0f, 0f, ring);
			Setup.Obj("colour", 0f, 0f, 0f, ring).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			Setup.Obj("sugar", 0f, 0f, 0f, ring).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		}
		// NextBtn starts live (nothing turns it on before the first page turn); showSelectionBtns turns BackBtn off.
		Small(Setup.Button(Setup.Obj("NextBtn", 2.5f, 0.5f, 0f), level, "NextBtn").gameObject);
		Small(Setup.Button(Setup.Obj("BackBtn", -2.5f, 0.5f, 0f), level, "BackBtn").gameObject);

		// The bite mask keeps its collider for its first second; the end buttons grow from nothing.
		Setup.Box(Setup.Obj("DepthMask", 0f, 0f, 0f));
		GameObject home = Setup.Obj("home", -2f, 3f, 0f);
		GameObject replay = Setup.Obj("replay", 0f, 3f, 0f);
		GameObject next = Setup.Obj("next", 2f, 3f, 0f);
		Small(Setup.Button(home, level, "home").gameObject);
		Small(Setup.Button(replay, level, "replay").gameObject);
		Small(Setup.Button(next, level, "next").gameObject);
		Setup.Script<ButtonEffect>(home, false);
		Setup.Script<ButtonEffect>(replay, false);
		Setup.Script<LeftArrowEffect>(next, false);
	}

	/// <summary>A tk2dButton that starts off: the level turns it on when its step comes.</summary>
	static GameObject Tap(GameObject go, GameObject level, string message)
	{
		Setup.Button(go, level, message, null, false);
		return go;
	}

	/// <summary>Scale 0 at the start: the level grows it.</summary>
	static void Small(GameObject go)
	{
		go.transform.localScale = Vector3.zero;
	}
}
