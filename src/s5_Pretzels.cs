/*
 * Runs one scene of a cooking game as a long chain of DOTween and iTween completion callbacks:
 * weighing and pouring ingredients, moving flour from a tray, filling a jar, mixing, rolling and
 * shaping dough, baking, dipping a bar in a chosen coating, adding toppings and eating. Each step
 * animates scene objects looked up by name, and its OnComplete callback opens the next button or
 * drag, so the steps run strictly in order. The static itemsCount picks the branch inside the
 * shared popup, bottle, weighing and pouring methods as it runs from 1 to 5. Private methods with
 * no caller here are reached by name through tk2dButton TouchUp messages, iTween oncomplete
 * strings or Invoke, while the public methods are the entry points for other scripts. Update polls
 * for the jar fill, the placed arms and the eat count, and next, home and replay reset shared
 * GameManager state before loading another level.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class s5_Pretzels : MonoBehaviour {

	/// <summary>
	/// Text meshes for the weighing readout; sugarMeasure writes to the first for item 1, the
	/// second for item 2 and the third for item 4, each as the running weight followed by "g".
	/// </summary>
	public tk2dTextMesh sugarWeightMesh,yeastWeightMesh,flourWeightMesh;
	private Vector3 newPosition;
	bool checkBottle =true;
	bool itemSelected;
	bool checkBottlePos = true;
	bool setted;
	Vector3 prevPos;
	public static bool jarFillCheck = false;
	bool checkBtn;
	/// <summary>
	/// Popup panels; the code activates ing1 or ing2 for items 1 and 2, ing3 for the flour bag and
	/// ing4 after the tray step, deactivating the others before pop up1 slides in.
	/// </summary>
	public GameObject ing1,ing2,ing3,ing4;
	int popupCounts;
	/// <summary>
	/// Page counters for the ring carousel; NextBtn and BackBtn always move them one step in
	/// opposite directions, so F2Counter stays equal to minus F1Counter and the carousel spans
	/// pages 0 to 5.
	/// </summary>
	int F1Counter;
	int F2Counter;
	public static int counter;

	public static int onTrayCandy;

	/// <summary>
	/// Ring number chosen in tapOnTrayCandy, 1 to 6; dippedBar picks the bar tint from it. Being
	/// static, it outlives a scene load, so next, home and replay set it back to 0.
	/// </summary>
	public static int candyCount;
	/// <summary>
	/// Set once the end-of-scene block in Update has run, so the buttons tween in only once.
	/// </summary>
	bool eatCheck;
	int stickDipCheck;   
	int candiesCount;
	bool candiesCheck;
	int tapBagCandy;
	bool bagCandyCheck;
	bool eatScriptCheck = true;
	float stickColored = 0.5f;
	/// <summary>
	/// Index of the item snapped back to its home spot by rePosIngs; it starts at 1 and rises after
	/// each pour, so it stays in step with itemsCount through items 1 to 3.
	/// </summary>
	int dummyPosCheck = 1;
	bool butterPaperCheck = true;
	/// <summary>
	/// Step counter shared by the ingredient methods: 1 to 3 for the poured items, 4 for the
	/// weighed flour, 5 for the jar. Static, so Start resets it to 0 before the first itemsBtns
	/// call raises it to 1.
	/// </summary>
	public static int itemsCount;
	/// <summary>
	/// Ingredient object handed in by pouringIngredients; stopPouring later tilts this same object
	/// back upright.
	/// </summary>
	GameObject ingredient;
	bool glucoSyrupCheck;
	float knifemoves;
	bool chocBarSelection;
	public GameObject pot;
	/// <summary>
	/// Number of tray taps; four taps move flour a quarter at a time and the fifth ends the step.
	/// </summary>
	int trayTapCount;
	/// <summary>
	/// Alpha step for the tray layers, 0.25 per tap; tapOnRoll also writes 0.1 to it.
	/// </summary>
	float flourlayerCount;
	/// <summary>
	/// Set by pourGlucose; while true, Update grows the jar fill each frame until it passes its
	/// limit.
	/// </summary>
	bool waterJarFill;
	/// <summary>
	/// Number of roll taps; eight taps thin the dough and the ninth ends rolling.
	/// </summary>
	int rollCount;
	/// <summary>
	/// Set once Update has seen both arms placed under "arms" and started the roll animation, so
	/// the animation and stopAnim are started only once.
	/// </summary>
	bool armsCheck;
	/// <summary>
	/// Number of shaping taps; it also picks the folding sprite "shape" plus this count, and the
	/// third tap ends shaping.
	/// </summary>
	int rollShapeCount;
	/// <summary>
	/// Gate for toppingBowlOut: every topping tween calls it on completion, but only the first call
	/// while this is true fades the bowl; nextToppingBowl sets it back to true.
	/// </summary>
	bool toppingsLoopCheck;
	GameObject toppingsBowl;
	static TweenCallback lr;
	/// <summary>
	/// Guards the cheer, sets and end particles inside the end block of Update so they play a
	/// single time.
	/// </summary>
	bool eatingCheck =true;

	// Use this for initialization
	void Start () 
	{
		// Width divided by height, 2 over 3, which fixes a portrait frame.
		Camera.main.aspect = 0.6666667f;
		// Resets the shared GameManager values that this scene reads or counts, since the
		// singleton keeps them from earlier scenes.
		GameManager.Instance.sceneCheckCount = 5;
		GameManager.Instance.scene2PipeCol = false;
		GameManager.Instance.scene3ArmMixing = false;
		GameManager.Instance.peanutCount = 1;
		GameManager.Instance.sugarWeight =1;
		GameManager.Instance.bowlCount = 0;
		ingredient = null;
		GameManager.Instance.knifeCount = 0;
		GameManager.Instance.eatCount = 0;
		GameManager.Instance.spoonCheck = false;
		GameManager.Instance.scene2PipeCol = false;
		GameManager.Instance.waterPipeCheck = true;
		GameManager.Instance.robotArmCount = 0;
		// The carousel starts on its first page, so Back is disabled and dimmed to alpha 0.4 until
		// NextBtn restores it.
		GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled=false;
		GameObject.Find ("BackBtn").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.4f);
		GameManager.Instance.scene5HandColCheck = true;
		GameManager.Instance.scene5MixtureCheck = true;
		GameManager.Instance.scene5HandCol = false;
		GameManager.Instance.toppingBowls = 0;
		toppingsLoopCheck = true;
		candyCount = 0;
		// Both counters are static and survive a reload; itemsCount must be 0 here so the first
		// itemsBtns call lands on item 1.
		itemsCount = 0;

		// Sliding the pot in is the first link of the callback chain; ingsInside and every later
		// step follow from its completion.
		GameObject.Find ("pot").transform.DOLocalMove(new Vector3(0, -1.37f, 1), 1, false).SetEase(Ease.OutBack).OnComplete (() => 
			{
				ingsInside();
			});

		// The DepthMask box collider is removed one second in by removeMask.
		Invoke ("removeMask", 1);
	}

	void removeMask()
	{
		// Instantiate in AddMask copies DepthMask as it is at that moment, so later clones come
		// without this collider.
		Destroy (GameObject.Find ("DepthMask").GetComponent<BoxCollider> ());
	}

	//start functions//

	void ingsInside()
	{
		// Slides the ingredient row into view, then itemsBtns opens the first item.
		GameObject.Find ("ingredients").transform.DOLocalMove(new Vector3(-0.6f, 0, 1), 0.7f, false).SetEase(Ease.Linear).OnComplete (() => 
			{
				itemsBtns();
			});
	}

	void itemsBtns()
	{
		// Advances the ingredient step; called once from the pot chain and once after each pour by
		// rePosIngs, so it reads 1, 2, 3 and then 4.
		itemsCount++;
		// Reached with 4 after the third item is poured: celebrate, slide the row off to the right
		// and continue with the flour bag.
		if(itemsCount>3)
		{	
			print ("ings added");
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("ingredients").transform.DOLocalMove(new Vector3(7, 0, 1), 0.7f, false).SetDelay(0.5f).SetEase(Ease.OutBack).OnComplete (() => 
				{
					showFlourBag();
				});
		}
		else
		{
			// Items 1 and 2 start with a tap that opens the info popup, so their buttons are
			// enabled and they pulse between their scale and 0.9.
			if(itemsCount ==1 || itemsCount ==2)
			{
				GameObject.Find("item"+itemsCount).GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("item" + itemsCount).transform.DOScale (new Vector3 (0.9f, 0.9f, 1), 0.7f).SetEase (Ease.Linear).SetLoops(-1);
			}
			// Item 3 goes through no popup or weighing; adding the drag component lets it be
			// dropped on the pot right away.
			if(itemsCount ==3)
			{
				GameObject.Find("item3").AddComponent<s5_drag>();
				GameObject.Find ("item3").transform.DOScale (new Vector3 (0.9f, 0.9f, 1), 0.7f).SetEase (Ease.Linear).SetLoops (-1);
			}
		}
	}

	void tapOnIngredients()
	{
		// Stops the pulse on the tapped item and destroys its button so it can't be tapped again;
		// itemsCount still names that item, as it does not change until the pour ends.
		GameObject.Find ("item" + itemsCount).GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("item" + itemsCount).transform.DOKill (false);
		GameObject.Find ("item" + itemsCount).transform.localScale = new Vector3 (1, 1, 1);
		
		Destroy (GameObject.Find ("item" + itemsCount).GetComponent<tk2dButton> ());
		// Only one of the two panels is left active, so pop up1 shows the tapped item's panel.
		if(itemsCount==1)
		{
			ing1.SetActive (true);
			ing2.SetActive (false);

		}
		if(itemsCount==2)
		{
			ing1.SetActive (false);
			ing2.SetActive (true);
		}


		
		// After the popup lands, showPopupNext scales in its next button and popBtn enables it;
		// tapPop continues.
		GameObject.Find ("pop up1").transform.DOLocalMove (new Vector3 (0, 0, 1), 1, false).SetDelay(0.2f).SetEase (Ease.OutBack).OnComplete (() => 
			{
				showPopupNext();
			});
	}

	void showPopupNext()
	{
		GameObject.Find ("popNext").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetEase (Ease.OutElastic).OnComplete (() => 
			{
				popBtn();
			});
	}

	void popBtn()
	{
		GameObject.Find ("popNext").GetComponent<tk2dButton> ().enabled = true;
	}

	void tapPop()
	{
		// Hides the next button and slides pop up1 out to the left, then brings in pop up2, which
		// leads to showBottle.
		GameObject.Find ("popNext").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("popNext").transform.DOScale (new Vector3 (0, 0, 1), 0.7f).SetEase (Ease.OutElastic);
		GameObject.Find ("pop up1").transform.DOLocalMove (new Vector3 (-8, 0, 1), 1, false).SetEase (Ease.OutBack).OnComplete (() => 
			{
				showPupup2();
			});
	}
	
	void showPupup2()
	{
		GameObject.Find ("pop up2").transform.DOLocalMove (new Vector3 (0, 0, 1), 0.7f, false).SetEase (Ease.OutBack).OnComplete (() => 
			{
				showBottle();
			});
	}
	
	void showBottle()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
		// Branches on itemsCount: 1, 2 and 4 bring in the pouring bottle at the scale given, 5
		// brings in the jar, and any other value shows nothing, which stops the chain.
		if(itemsCount ==1)
		{
			GameObject.Find ("bottle").transform.DOScale (new Vector3 (0.7f, 0.7f, 1), 0.7f).SetEase (Ease.OutElastic).OnComplete (() => 
				{
					bottleBtn ();
			});
		}
		if(itemsCount ==2)
		{
			GameObject.Find ("bottle").transform.DOScale (new Vector3 (1f, 1f, 1), 0.7f).SetEase (Ease.OutElastic).OnComplete (() => 
				{
					bottleBtn ();
				});
		}
		if(itemsCount ==4)
		{
			GameObject.Find ("bottle").transform.DOScale (new Vector3 (1f, 1f, 1), 0.7f).SetEase (Ease.OutElastic).OnComplete (() => 
				{
					bottleBtn ();
				});
		}
		// For item 5 the jar is scaled in here and again by showGlucoJar before its button is
		// enabled.
		if(itemsCount ==5)
		{
			GameObject.Find ("glucojar").transform.DOScale (new Vector3 (0.7f, 0.7f, 1), 0.7f).SetEase (Ease.OutElastic).OnComplete (() => 
				{
					showGlucoJar();
				});
		}
	}

	void bottleBtn()
	{
		// Enables the bottle's tap and starts its pulse; the target scale sits just under the
		// scale that showBottle set for that item.
		GameObject.Find("bottle").GetComponent<tk2dButton> ().enabled = true;
		if(itemsCount ==1)
		{
			GameObject.Find ("bottle").transform.DOScale (new Vector3 (0.6f, 0.6f, 1), 0.7f).SetEase (Ease.OutElastic).SetLoops(-1);
		}
		if(itemsCount ==2)
		{
			// Items 2 and 4 count from 0, while item 1 counts from the 1 that Start stored;
			// sugarMeasure then counts up from this value.
			GameManager.Instance.sugarWeight = 0;
			GameObject.Find ("bottle").transform.DOScale (new Vector3 (0.9f, 0.9f, 1), 0.7f).SetEase (Ease.OutElastic).SetLoops(-1);
		}
		if(itemsCount ==4)
		{
			GameManager.Instance.sugarWeight = 0;
			GameObject.Find ("bottle").transform.DOScale (new Vector3 (0.9f, 0.9f, 1), 0.7f).SetEase (Ease.OutElastic).SetLoops(-1);
		}
	}

	void tapBottle()
	{
		// Disables the tap, then snaps the scale to 0.7 before killing the pulse; DOKill(false)
		// stops the pulse without jumping it to its end value, so that scale stands.
		GameObject.Find("bottle").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("bottle").transform.localScale = new Vector3 (0.7f, 0.7f, 1);
		GameObject.Find ("bottle").transform.DOKill (false);
		// The move and tilt both last one second; only the tilt's completion starts the pouring in
		// showCount.
		GameObject.Find ("bottle").transform.DOLocalMove (new Vector3 (-0.87f, 1.21f, 1), 1, false).SetEase (Ease.Linear);
		GameObject.Find ("bottle").transform.DORotate (new Vector3 (0, 0, -55.96f), 1).SetEase (Ease.Linear).OnComplete (() => 
			{
				showCount();
			});

	}

	void showCount()
	{
		// Starts counting the weight and, in the same frame, starts the pouring particles and the
		// looping pour sound.
		StartCoroutine (sugarMeasure ());
		if(GameManager.Instance.bottleSelect==1)
		{
			// The particle start colour follows GameManager.bottleSelect from 1 to 6; with any
			// other value the particle system keeps the colour it already had.
			GameObject.Find ("soda").GetComponent<ParticleSystem> ().startColor = new Color (0.34f, 0.7f, 0.9f,1);
		}
		if(GameManager.Instance.bottleSelect==2)
		{
			GameObject.Find ("soda").GetComponent<ParticleSystem> ().startColor = new Color (0.32f, 0.94f, 0.34f,1);
		}
		if(GameManager.Instance.bottleSelect==3)
		{
			GameObject.Find ("soda").GetComponent<ParticleSystem> ().startColor = new Color (0.9f, 0.3f, 0.61f,1);
		}
		if(GameManager.Instance.bottleSelect==4)
		{
			GameObject.Find ("soda").GetComponent<ParticleSystem> ().startColor = new Color (0.9f, 0.3f, 0.61f,1);
		}
		if(GameManager.Instance.bottleSelect==5)
		{
			GameObject.Find ("soda").GetComponent<ParticleSystem> ().startColor = new Color (0.95f, 0.4f, 0.42f,1);
		}
		if(GameManager.Instance.bottleSelect==6)
		{
			GameObject.Find ("soda").GetComponent<ParticleSystem> ().startColor = new Color (0.94f, 0.81f, 0.41f,1);
		}
		GameObject.Find ("soda").GetComponent<ParticleSystem>().Play ();
		SoundManager.instance.PlayLoop(SoundManager.instance.sugarSound);
	}

	IEnumerator sugarMeasure()
	{
		// Counts the weight up step by step while growing "layer" and, for items 2 and 4,
		// shrinking "bowlyeast", then stops pouring and moves on; which limit applies depends on
		// itemsCount.
		yield return new WaitForSeconds(0.1f);
		if(itemsCount ==1)
		{
			// Item 1: the weight starts at 1 and rises by 1 every 0.2 s to 20, so 19 steps take
			// about 3.8 s, the readout shows 2g up to 20g and "layer" grows by 19 × 0.04 = 0.76 on
			// both axes.
			while(GameManager.Instance.sugarWeight<20)
			{
				GameManager.Instance.sugarWeight++;
				yield return new WaitForSeconds(0.2f);
				sugarWeightMesh.text = GameManager.Instance.sugarWeight+"g";
				GameObject.Find ("layer").transform.localScale = new Vector3 (GameObject.Find ("layer").transform.localScale.x + 0.04f, GameObject.Find ("layer").transform.localScale.y + 0.04f);
			}
			GameObject.Find ("soda").GetComponent<ParticleSystem> ().Stop ();
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
			SoundManager.instance.StopLoop();
			GameObject.Find ("bottle").transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, 0));
			GameObject.Find ("pop up2").transform.DOLocalMove (new Vector3 (8, 0, 1), 0.7f, false).SetDelay(1).SetEase (Ease.OutBack).OnComplete (() => 
				{
					dragItems();
				});
		}

		if(itemsCount ==2)
		{
			// Item 2: bottleBtn set the weight to 0, so 10 steps of 0.2 s (about 2 s) show 1g to
			// 10g, and each step moves 0.04 of scale from "bowlyeast" to "layer".
			while(GameManager.Instance.sugarWeight<10)
			{
				GameManager.Instance.sugarWeight++;
				yield return new WaitForSeconds(0.2f);
				yeastWeightMesh.text = GameManager.Instance.sugarWeight+"g";
				GameObject.Find ("layer").transform.localScale = new Vector3 (GameObject.Find ("layer").transform.localScale.x + 0.04f, GameObject.Find ("layer").transform.localScale.y + 0.04f);
				GameObject.Find ("bowlyeast").transform.localScale = new Vector3 (GameObject.Find ("bowlyeast").transform.localScale.x - 0.04f, GameObject.Find ("bowlyeast").transform.localScale.y - 0.04f);
			}
			GameObject.Find ("soda").GetComponent<ParticleSystem> ().Stop ();
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
			SoundManager.instance.StopLoop();
			GameObject.Find ("bottle").transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, 0));
			GameObject.Find ("pop up2").transform.DOLocalMove (new Vector3 (8, 0, 1), 0.7f, false).SetDelay(1).SetEase (Ease.OutBack).OnComplete (() => 
				{
					dragItems();
				});
		}

		if(itemsCount ==4)
		{
			// Item 4: 300 steps of 0.002 scale, so "layer" grows by 0.6 in total; a 0.001 s wait
			// resumes no earlier than the next frame, so the count takes about 300 frames, around
			// 5 s at 60 fps.
			while(GameManager.Instance.sugarWeight<300)
			{
				GameManager.Instance.sugarWeight++;
				yield return new WaitForSeconds(0.001f);
				flourWeightMesh.text = GameManager.Instance.sugarWeight+"g";
				GameObject.Find ("layer").transform.localScale = new Vector3 (GameObject.Find ("layer").transform.localScale.x + 0.002f, GameObject.Find ("layer").transform.localScale.y + 0.002f);
				GameObject.Find ("bowlyeast").transform.localScale = new Vector3 (GameObject.Find ("bowlyeast").transform.localScale.x - 0.002f, GameObject.Find ("bowlyeast").transform.localScale.y - 0.002f);
			}
			GameObject.Find ("soda").GetComponent<ParticleSystem> ().Stop ();
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
			SoundManager.instance.StopLoop();
			GameObject.Find ("bottle").transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, 0));
			// Unlike items 1 and 2, which go on to dragItems, the weighed flour goes on to the
			// spoon and tray steps.
			GameObject.Find ("pop up2").transform.DOLocalMove (new Vector3 (8, 0, 1), 0.7f, false).SetDelay(1).SetEase (Ease.OutBack).OnComplete (() => 
				{
					showSpoon();
				});
		}

	}

	void dragItems()
	{
		// Makes the current item draggable and pulsing; pouringIngredients receives it when
		// dropped.
		GameObject.Find("item"+itemsCount).AddComponent<s5_drag>();
		GameObject.Find ("item" + itemsCount).transform.DOScale (new Vector3 (0.9f, 0.9f, 1), 0.7f).SetEase (Ease.Linear).SetLoops (-1);
	}


	public void pouringIngredients(GameObject ing)
	{
		// Places the dropped ingredient over the pot by itemsCount, raises its sorting order above
		// the pot layers, then tilts it and pours; the stored reference is what stopPouring tilts
		// back.
		ingredient = ing;
		if(itemsCount==1)
		{
			ingredient.transform.localPosition = new Vector3 (-0.47f, 0.65f);
			ingredient.GetComponent<SpriteRenderer>().sortingOrder = 19;
			ingredient.transform.DORotate (new Vector3 (0, 0, -61.94f), 0.7f).SetEase (Ease.InOutElastic).OnComplete (() => 
				{
					pouringParticles();
				});
		}
		if(itemsCount==2)
		{
			ingredient.transform.localPosition = new Vector3 (0, 0.36f);
			ingredient.GetComponent<SpriteRenderer>().sortingOrder = 19;
			ingredient.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 18;
			// Item 2 has two child sprites, placed one sorting order below and two above the
			// parent so the pot edge overlaps correctly.
			ingredient.transform.GetChild (1).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 21;
			ingredient.transform.DORotate (new Vector3 (0, 0, -61.94f), 0.7f).SetEase (Ease.InOutElastic).OnComplete (() => 
				{
					pouringParticles();
				});
		}
		// Item 3 is turned upside down and bobbed up and down endlessly as a shaker while the salt
		// particles and looping sound play; the salt layer scales up after 0.7 s, taking one
		// second, and its completion goes to pouringParticles.
		if(itemsCount==3)
		{
			ingredient.transform.localPosition = new Vector3 (0.74f,0.36f);
			ingredient.GetComponent<SpriteRenderer>().sortingOrder = 25;
			ingredient.transform.localRotation =  Quaternion.Euler(new Vector3 (0, 0, 180));
			ingredient.transform.DOLocalMove (new Vector3 (0.74f,1.16f, 1), 0.2f, false).SetDelay(0.2f).SetEase (Ease.Linear).SetLoops (-1);
			GameObject.Find ("saltpar").GetComponent<ParticleSystem> ().Play();
			SoundManager.instance.PlayLoop(SoundManager.instance.saltSound);
			GameObject.Find ("saltlayer").transform.DOScale (new Vector3 (1, 1, 1), 1).SetDelay(0.7f).SetEase (Ease.Linear).OnComplete (() => 
				{
					pouringParticles();
				});
		}
	}


	void pouringParticles()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
		// Celebrates the pour, then for items 1 and 2 plays the pot particles and grows the
		// matching pot layer; that layer's completion calls stopPouring.
		if(itemsCount==1)
		{
			GameObject.Find ("sugarpotpar").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("sugarlayer").transform.DOScale (new Vector3 (1, 1, 1), 1).SetDelay(0.7f).SetEase (Ease.Linear).OnComplete (() => 
				{
					stopPouring();
				});
		}
		if(itemsCount==2)
		{
			GameObject.Find ("yeastpotpar").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("yeastlayer").transform.DOScale (new Vector3 (1, 1, 1), 1).SetDelay(0.7f).SetEase (Ease.Linear).OnComplete (() => 
				{
					stopPouring();
				});
		}
		// Item 3 has finished pouring already, so the endless bob is killed, the salt and its loop
		// sound stop, and stopPouring is called at once.
		if(itemsCount==3)
		{
			GameObject.Find ("item3").transform.DOKill (false);
			GameObject.Find ("saltpar").GetComponent<ParticleSystem> ().Stop ();
			SoundManager.instance.StopLoop();
			stopPouring();
		}
	}
		
	void stopPouring()
	{
		// Stops the pot particles for items 1 and 2 (item 3's particles stopped in
		// pouringParticles), then tilts the stored ingredient upright after half a second.
		if(itemsCount==1)
		{
			GameObject.Find ("sugarpotpar").GetComponent<ParticleSystem>().Stop ();
		}
		if(itemsCount==2)
		{
			GameObject.Find ("yeastpotpar").GetComponent<ParticleSystem>().Stop ();
		}
		
		ingredient.transform.DORotate (new Vector3 (0, 0, 0), 0.7f).SetDelay(0.5f).SetEase (Ease.InOutElastic).OnComplete (() => 
			{
				rePosIngs();
			});
	}

	void rePosIngs()
	{
		// Snaps "item" N to the position of its marker object "item" N followed by "a", keeping
		// the current z; itemsBtns then opens the next step before the index moves to N plus 1.
		GameObject.Find("item"+dummyPosCheck).transform.position = new Vector3(GameObject.Find("item"+dummyPosCheck+"a").transform.position.x , GameObject.Find("item"+dummyPosCheck+"a").transform.position.y);
		itemsBtns();
		dummyPosCheck++;
	}

	void showFlourBag()
	{
		GameObject.Find ("flourbag").transform.DOLocalMove (new Vector3 (1.71f, 2.08f, 1), 0.7f, false).SetEase (Ease.OutElastic).OnComplete (() => 
			{
				flourBtn();
			});
	}

	void flourBtn()
	{
		GameObject.Find ("flourbag").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find("flourbag").transform.DOScale(new Vector3(0.9f,0.9f,1), 0.7f).SetEase(Ease.Linear).SetLoops(-1);
	}

	void tapBag()
	{
		// Same pattern as tapOnIngredients for the flour bag: stop its pulse, destroy its button,
		// show only ing3 and bring in pop up1; the popup leads to showBottle with itemsCount at 4.
		GameObject.Find ("flourbag").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find("flourbag").transform.DOKill(false);
		GameObject.Find ("flourbag").transform.localScale = new Vector3 (1, 1, 1);
		Destroy (GameObject.Find ("flourbag").GetComponent<tk2dButton> ());
		ing1.SetActive (false);
		ing2.SetActive (false);
		ing3.SetActive(true);
		GameObject.Find ("pop up1").transform.DOLocalMove (new Vector3 (0, 0, 1), 1, false).SetDelay(0.2f).SetEase (Ease.OutBack).OnComplete (() => 
			{
				showPopupNext();
			});
	}
	void showSpoon()
	{
		GameObject.Find ("spoon").transform.DOLocalMove (new Vector3 (-0.43f, 2.35f, 1), 0.7f, false).SetEase (Ease.OutElastic).OnComplete (() => 
			{
				showTray();
			});
	}

	void showTray()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("tray").transform.DOLocalMove (new Vector3 (0, 0, 1), 0.7f, false).SetEase (Ease.OutElastic).OnComplete (() => 
			{
				dragSpoon();
			});
	}
	void dragSpoon()
	{
		// The spoon gets a drag component, and spoonCheck tells other scripts through the shared
		// GameManager that the spoon may now be used; spoonDrop is the public callback for the
		// drop.
		GameObject.Find("spoon").AddComponent<s5_drag>();
		GameObject.Find ("spoon").transform.DOScale (new Vector3 (0.9f, 0.9f, 1), 0.7f).SetEase (Ease.Linear).SetLoops (-1);
		GameManager.Instance.spoonCheck = true;
	}

	public void spoonDrop(GameObject spoon)
	{
		// Plays the flour particles while the bag's flour shrinks to nothing and the tray flour
		// grows to half height, both after 0.7 s; the tray completion calls bagOut.
		GameObject.Find ("flourpar").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("flour").transform.DOScale (new Vector3 (0, 0, 1), 1).SetDelay(0.7f).SetEase (Ease.Linear);
		GameObject.Find ("trayflour").transform.DOScale (new Vector3 (1, 0.5f, 1), 1).SetDelay(0.7f).SetEase (Ease.Linear).OnComplete (() => 
			{
				bagOut();
			});
	}

	void bagOut()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
		// Removes the bag's collider, stops the flour and fades out spoon and bag over half a
		// second before the tray becomes tappable.
		Destroy (GameObject.Find ("flourbag").GetComponent<BoxCollider> ());
		GameObject.Find ("flourpar").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("spoon").GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,0), 0.5f).SetEase(Ease.Linear);
		GameObject.Find ("flourbag").GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,0), 0.5f).SetEase(Ease.Linear).OnComplete (() => 
			{
				trayBtn();
			});
	}

	void trayBtn()
	{
		// Re-arms the tray after each tap: the button and collider are turned back on, and the
		// scale is reset to 1 before the pulse restarts.
		GameObject.Find ("tray").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("tray").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("tray").transform.localScale = new Vector3 (1, 1, 1);
		GameObject.Find("tray").transform.DOScale(new Vector3(0.9f,0.9f,1), 0.7f).SetEase(Ease.Linear).SetLoops(-1);
	}

	void tapOnTray()
	{
		// Each tap is blocked until its fade ends; taps 1 to 4 take the else branch, and the fifth
		// finishes the step.
		trayTapCount++;
		flourlayerCount = 0.25f;
		// Fifth tap: the pot layer goes fully opaque and the tray leaves.
		if(trayTapCount>4)
		{
			GameObject.Find("tray").transform.DOKill(false);
			GameObject.Find ("tray").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("tray").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("flourlayer").GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,1), 0.5f).OnComplete (() => 
				{
					trayOut();
				});
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
			print ("flour into pot");
		}
		else
		{
			flourlayerCount = 0.25f;
			GameObject.Find ("tray").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("tray").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("traypar").GetComponent<ParticleSystem>().Play ();
			// Alphas are read when the tap happens, so each tap moves 0.25 from the tray flour to
			// the pot layer; four taps move 1.0 in total, and the fade completion re-enables the
			// tray through trayBtn.
			GameObject.Find ("trayflour").GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,GameObject.Find("trayflour").GetComponent<SpriteRenderer>().color.a - flourlayerCount), 0.5f).SetDelay(0.5f).SetEase(Ease.Linear);
			GameObject.Find ("flourlayer").GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,GameObject.Find("flourlayer").GetComponent<SpriteRenderer>().color.a + flourlayerCount), 0.5f).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete (() => 
				{
					trayBtn();
				});
		}
	}

	void trayOut()
	{
		GameObject.Find ("tray").transform.DOLocalMove (new Vector3 (7, 0, 1), 0.7f, false).SetEase (Ease.OutBack).OnComplete (() => 
			{
				// Once the tray is off, only ing4 stays active, ready for the popup showing the
				// jar step.
				ing1.SetActive (false);
				ing2.SetActive (false);
				ing3.SetActive(false);
				ing4.SetActive(true);
				showPopup1Again();
			});
	}
	void showPopup1Again()
	{
		GameObject.Find ("pop up1").transform.DOLocalMove (new Vector3 (0, 0, 1), 1, false).SetDelay(0.2f).SetEase (Ease.OutBack).OnComplete (() => 
			{
				// Moving itemsCount to 5 before showPopupNext means tapPop and showBottle later
				// take the jar branch.
				itemsCount = 5;
				showPopupNext();
			});
	}

	void showGlucoJar()
	{
		GameObject.Find ("glucojar").transform.DOScale (new Vector3 (0.7f, 0.7f, 1), 0.7f).SetEase (Ease.OutElastic).OnComplete (() => 
			{
				glucoJarBtn();
			});
	}

	void glucoJarBtn()
	{
		GameObject.Find("glucojar").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("glucojar").transform.DOScale (new Vector3 (0.6f, 0.6f, 1), 0.7f).SetEase (Ease.Linear).SetLoops(-1);
	}

	void tapGlucoJar()
	{
		// Starts the looping pour sound, stops the jar pulse at 0.7 scale and tips the jar to 114
		// degrees; pourGlucose then starts the particles and sets the flag that Update polls.
		SoundManager.instance.PlayLoop(SoundManager.instance.waterSound);
		GameObject.Find("glucojar").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("glucojar").transform.localScale = new Vector3 (0.7f, 0.7f, 1);
		GameObject.Find ("glucojar").transform.DOKill (false);
		GameObject.Find ("glucojar").transform.DORotate (new Vector3 (0, 0, 114), 0.7f).SetEase (Ease.InOutElastic).OnComplete (() => 
			{
				pourGlucose();
			});
	}
	void pourGlucose()
	{
		GameObject.Find ("glucopar").GetComponent<ParticleSystem>().Play ();
		waterJarFill = true;
	}


	void showWaterPipe()
	{
		GameObject.Find ("water pipe").transform.DOLocalMove (new Vector3 (0, 5.28f, 1), 1, false).SetEase (Ease.Linear).OnComplete (() => 
			{
				// Turns the pot collider and its CollisionScript on only once the pipe is in
				// place, then makes the pipe draggable.
				GameObject.Find ("potCol").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("potCol").GetComponent<CollisionScript> ().enabled = true;
				dragPipe();
			});
	}

	void dragPipe()
	{
		GameObject.Find ("water pipe").GetComponent<BoxCollider> ().enabled = true;
		// The pipe's box collider is resized before dragging is enabled, and scene2PipeCol is
		// raised in the shared GameManager for other scripts to read.
		GameObject.Find ("water pipe").GetComponent<BoxCollider> ().size = new Vector3(1.49f,2.57f,7);
		GameObject.Find ("water pipe").GetComponent<pipe_drag> ().enabled = true;
		GameManager.Instance.scene2PipeCol = true;
	}

	public void pipeOut()
	{
		// Clears the pipe flag, stops the looping sound and lifts the pipe out along y while
		// keeping its x, then offers the stove switch.
		GameManager.Instance.scene2PipeCol = false;
		SoundManager.instance.StopLoop();
		GameObject.Find ("water pipe").transform.DOLocalMove (new Vector3 (GameObject.Find ("water pipe").transform.transform.localPosition.x, 11.00f, 1), 1, false).SetEase (Ease.Linear).OnComplete (() => 
			{
				showStoveBtn();
			});
	}

	void showStoveBtn()
	{
		// Enables the switch and shows its pointer; tapStoveBtn handles the first press.
		GameObject.Find ("switch").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("pointer2").GetComponent<SpriteRenderer>().color = new Color (1, 1, 1, 1);
	}
	void tapStoveBtn()
	{
		GameObject.Find("switch").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("pointer2").GetComponent<SpriteRenderer>().color = new Color (1, 1, 1, 0);
		// Hides the pointer, flips the switch sprite to look on, then lowers the mixer arm and
		// brings in the progress bar.
		GameObject.Find("switch").GetComponent<SpriteRenderer> ().flipX = true;
		GameObject.Find ("rb1").transform.DOLocalMove (new Vector3 (-1.74f, 3.90f, 1), 0.7f, false).SetDelay(0.3f).SetEase (Ease.Linear).OnComplete (() => 
			{
				progBarIn();
			});
	}

	void progBarIn()
	{
		GameObject.Find ("potCol").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("progbar").transform.DOLocalMove (new Vector3 (2.5f, 2.03f, 1), 0.7f, false).SetEase (Ease.OutElastic).OnComplete (() => 
			{
				dragArm();
			});
	}

	void dragArm()
	{
		// Enables the arm's collider and arm_drag so the hand can be dragged; robotArmOut is the
		// public callback once mixing is done.
		GameObject.Find ("armCol").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("hand").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find("hand").GetComponent<arm_drag>().enabled = true;
	}

	public void robotArmOut()
	{
		// Lifts the arm away, then the progress bar leaves and the belt background fades in,
		// followed by the dough and the roller.
		GameObject.Find ("rb1").transform.DOLocalMove (new Vector3 (-1.74f, 10, 1), 0.7f, false).SetEase (Ease.Linear).OnComplete (() => 
			{
				progBarOut();
			}); 
	}

	void progBarOut()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("progbar").transform.DOLocalMove (new Vector3 (5.00f, 2.03f, 1), 0.7f, false).SetEase (Ease.OutBack).OnComplete (() => 
		{
			showBelt();
		});
	}

	void showBelt()
	{
		GameObject.Find ("bg2").GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,1), 1).OnComplete (() => 
			{
				showDough();
			});
	}

	void showDough()
	{
		GameObject.Find ("dough").transform.DOScale (new Vector3 (0.4f, 0.4f, 1), 0.7f).SetEase (Ease.OutElastic).OnComplete (() => 
			{
				showRoller();
			});
	}

	void showRoller()
	{
		GameObject.Find ("roller").transform.DOLocalMove (new Vector3 (2.19f, -1.72f, 1), 0.7f, false).SetEase (Ease.OutBack).OnComplete (() => 
			{
				dragRoller();
			});
	}

	void dragRoller()
	{
		// Adds a drag component to the roller and enables the dough collider with dough_col;
		// rollerOut is the public callback that ends this part.
		GameObject.Find("roller").AddComponent<s5_drag>().enabled = true;
		GameObject.Find ("roller").transform.DOScale (new Vector3 (0.85f, 0.85f, 1), 0.7f).SetEase (Ease.OutSine).SetLoops (-1);
		GameObject.Find ("dough").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("dough").GetComponent<dough_col> ().enabled = true;
	}

	public void rollerOut()
	{
		// Fades the roller out over one second before rolling by tapping begins.
		GameObject.Find ("roller").GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,0), 1).OnComplete (() => 
			{
				rollBtn();
			});
	}

	void rollBtn()
	{
		// Re-arms the roll for the next tap with a fresh pulse from scale 1; rollBtn runs once
		// after rollerOut and again through checkTap after each tap.
		GameObject.Find ("roll").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("roll").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find ("roll").transform.localScale = new Vector3 (1, 1, 1);
		GameObject.Find ("roll").transform.DOScale (new Vector3 (0.9f, 0.9f, 1), 0.5f).SetEase(Ease.Linear).SetLoops(-1);
	}

	void tapOnRoll()
	{
		// Taps 1 to 8 thin the dough; the ninth tap fades the rectangle, drops the roll into place
		// and brings in the arms.
		rollCount++;
		if(rollCount>8)
		{
			GameObject.Find ("roll").transform.DOKill (false);
			GameObject.Find ("roll").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("roll").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find ("rectdough").GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 0.5f);
			print ("rolled");
			GameObject.Find ("roll").transform.DOLocalMove (new Vector3 (0.07f, -2.48f, 1), 0.7f, false).SetEase (Ease.OutBounce).OnComplete (() => 
				{
					showRollerRobotArms ();
				});
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
		}
		else
		{
			flourlayerCount = 0.1f;
			GameObject.Find ("roll").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("roll").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find ("roll").transform.DOKill (false);
			// The rectangle keeps width 6.03 and loses 20 × Time.deltaTime of height per tap, so
			// it depends on frame time: at 60 fps, deltaTime near 0.0167, each tap takes off about
			// 0.33.
			GameObject.Find ("rectdough").GetComponent<SpriteRenderer> ().size = new Vector2 (6.03f,GameObject.Find ("rectdough").GetComponent<SpriteRenderer> ().size.y - 20 * Time.deltaTime);
			// Each tap also fades the powder by 0.2 over one second.
			GameObject.Find ("powder").GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, GameObject.Find ("powder").GetComponent<SpriteRenderer> ().color.a - 0.2f), 1);
			// The roll stays disabled for one second, then checkTap re-arms it.
			Invoke ("checkTap", 1);
		}
	}

	void checkTap()
	{
		rollBtn ();
	}

	void showRollerRobotArms()
	{
		GameObject.Find ("arm1").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay(0.1f).SetEase (Ease.OutElastic);
		GameObject.Find ("arm2").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay(0.3f).SetEase (Ease.OutElastic).OnComplete (() => 
			{
				dragArms();
			});
	}

	public void dragArms()
	{
		// Counts each arm step: 1 and 2 make arm1 and arm2 draggable in turn, and 3 celebrates.
		// The first call comes from showRollerRobotArms; later calls come from outside, since this
		// method is public.
		GameManager.Instance.robotArmCount++;
		if(GameManager.Instance.robotArmCount>2)
		{
			print ("both arms set");
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
		}
		else
		{
		// The arm named "arm" plus the count gets its robotarms_drag and collider enabled; Update
		// watches the "arms" object for two children to start the animation.
		GameObject.Find("arm"+GameManager.Instance.robotArmCount).GetComponent<robotarms_drag>().enabled = true;
		GameObject.Find ("arm"+GameManager.Instance.robotArmCount).GetComponent<BoxCollider> ().enabled = true;
		}
	}

	void stopAnim()
	{
		// Four seconds after the animation starts, it is stopped on the first frame sprite, and
		// the roll button's TouchUp is retargeted to tapToShape so the same button now runs
		// shaping.
		GameObject.Find ("roll").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("roll").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("pretzel/animation/1");
		GameObject.Find ("roll").GetComponent<tk2dButton> ().TouchUp = "tapToShape";
		GameObject.Find ("pointer6").GetComponent<SpriteRenderer>().color = new Color (1, 1, 1, 1);
		GameObject.Find ("roll").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("roll").GetComponent<BoxCollider>().enabled = true;
		// The collider is enlarged to cover the shaped dough, and the two arm overlays fade out.
		GameObject.Find ("roll").GetComponent<BoxCollider> ().size = new Vector3 (5.53f, 5, 0.5f);
		GameObject.Find ("arm1a").GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 1);
		GameObject.Find ("arm2a").GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 1).OnComplete (() => 
			{

			});
	}

	void tapToShape()
	{
		// Each tap loads "shape" plus the tap count from the folding sprites; the third tap loads
		// shape3, disables the roll and brings in the oil bowl.
		rollShapeCount++;
		if(rollShapeCount>2)
		{
			GameObject.Find ("roll").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("roll").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("pointer6").GetComponent<SpriteRenderer>().color = new Color (1, 1, 1, 0);
			GameObject.Find ("roll").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("pretzel/folding/shape" + rollShapeCount);
			GameObject.Find ("oilbowl").transform.DOLocalMove (new Vector3 (1.54f, -3.55f, 1), 0.7f, false).SetEase (Ease.OutBounce).OnComplete (() => 
				{
					dragBrush ();
				});
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
		}
		else
		{
			GameObject.Find ("roll").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("pretzel/folding/shape" + rollShapeCount);
		}
	}

	void dragBrush()
	{
		// Scaling pot and stove to zero hides them until showAll scales them back; children 1 to 6
		// of the pot are faded while child 0 is left alone, so the pot must have at least seven
		// children.
		GameObject.Find ("pot").transform.localScale = new Vector3 (0, 0, 1);
		GameObject.Find ("stove").transform.localScale = new Vector3 (0, 0, 1);
		for(int u=1;u<7;u++)
		{
			GameObject.Find ("pot").transform.GetChild (u).gameObject.GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 1);
		}
		// Resets the switch to off and retargets its TouchUp to tapStoveBtnAgain, so the next
		// press of the same switch runs the second mixing.
		GameObject.Find ("switch").GetComponent<SpriteRenderer> ().flipX = false;
		GameObject.Find ("switch").GetComponent<tk2dButton> ().TouchUp = "tapStoveBtnAgain";
		// Makes the brush draggable and enables the oil layer's collider and brush_col;
		// brushInBowl is the public callback that ends brushing.
		GameObject.Find("brush").AddComponent<s5_drag>().enabled = true;
		GameObject.Find("brush").transform.DOScale(new Vector3(0.85f,0.85f,1), 0.7f).SetEase(Ease.OutSine).SetLoops(-1);
		GameObject.Find ("oil layer").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("oil layer").GetComponent<brush_col> ().enabled = true;
	}

	public void brushInBowl()
	{
		// Parks the brush at a fixed spot and slides the oil bowl off; the belt background then
		// leaves and the oven, then the plate, come in.
		GameObject.Find ("brush").transform.localPosition = new Vector3 (0.14f, -0.4f, 1);
		GameObject.Find ("oilbowl").transform.DOLocalMove (new Vector3 (6, -3.55f, 1), 0.7f, false).SetEase (Ease.OutBack).OnComplete (() => 
			{
				popupOut();
			});
	}

	void popupOut()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("bg2").transform.DOLocalMove (new Vector3 (-7, 0, 1), 0.7f, false).SetEase (Ease.Linear).OnComplete (() => 
			{
				showOven();
			});
	}

	void showOven()
	{
		GameObject.Find ("oven").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetEase (Ease.OutElastic).OnComplete (() => 
			{
				showPlate();
			});
	}

	void showPlate()
	{
		GameObject.Find ("plate").transform.DOLocalMove (new Vector3 (0.13f, 1.74f, 1), 0.7f, false).SetEase (Ease.OutBack).OnComplete (() => 
			{
				openOven();
			});
	}

	void openOven()
	{
		// Enables the oven door and reuses pointer2 as the hint, the same pointer the stove switch
		// used.
		GameObject.Find ("door").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("pointer2").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
	}

	void tapOven()
	{
		// Disables the door and its collider so it opens once, then slides it aside and makes the
		// plate draggable.
		GameObject.Find ("door").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("door").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("pointer2").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("door").transform.DOLocalMove (new Vector3 (-5.47f, -0.25f, 1), 1, false).SetDelay(0.3f).SetEase (Ease.OutBack).OnComplete (() => 
			{
				dragPlate();
			});
	}

	void dragPlate()
	{
		GameObject.Find("plate").AddComponent<s5_drag>().enabled = true;
		GameObject.Find ("plate").transform.DOScale (new Vector3 (0.5f, 0.5f, 1), 0.5f).SetEase (Ease.OutSine).SetLoops (-1);
	}

	public void ovenDoorCloses()
	{
		// Called once the plate is inside; closes the door, then the clock drops in and baking
		// starts.
		GameObject.Find ("door").transform.DOLocalMove (new Vector3 (-0.48f, -0.25f, 1), 1, false).SetDelay(0.3f).SetEase (Ease.Linear).OnComplete (() => 
			{
				bakingStarts();
			});
	}

	void bakingStarts()
	{
		GameObject.Find ("clock").transform.DOLocalMove (new Vector3 (-1.71f, 2.13f, 1), 1, false).SetEase (Ease.OutBounce).OnComplete (() => 
			{
				timeStarts();
			});
	}

	void timeStarts()
	{
		// Spins the needle 1080 degrees every 2 s, adding each loop to the last, and starts both
		// sounds; pretzelReady runs 5 s later, so the needle turns about 7.5 times.
		GameObject.Find ("needle").transform.DOLocalRotate (new Vector3 (0, 0, -1080), 2, RotateMode.LocalAxisAdd).SetEase (Ease.Linear).SetLoops(-1, LoopType.Incremental);
		SoundManager.instance.PlayLoop (SoundManager.instance.clockSound);
		SoundManager.instance.PlayLoop (SoundManager.instance.ovenSound);
		Invoke ("pretzelReady", 5);
	}

	void pretzelReady()
	{
		// Stops the looping sound, kills the needle spin and zeroes its rotation, then swaps in
		// the baked sprite before the clock and oven leave.
		SoundManager.instance.StopLoop ();
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("needle").transform.DOKill (false);
		GameObject.Find ("needle").transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, 0));
		GameObject.Find ("pretzel").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("pretzel/oven/baked layer");
		GameObject.Find ("clock").transform.DOLocalMove (new Vector3 (-4.58f, 2.13f, 1), 0.7f, false).SetEase (Ease.OutBack).OnComplete (() => 
			{
				SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
				GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
				GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
				ovenOut();
			});
	}

	void ovenOut()
	{
		GameObject.Find ("oven").transform.DOLocalMove (new Vector3 (8, -1.69f, 1), 0.7f, false).SetEase (Ease.Linear).OnComplete (() => 
			{
				showAll();
			});
	}

	void showAll()
	{
		// Scales the stove and pot back in, the two scale-ins 0.2 s apart, then slides in the ring
		// carousel for choosing the coating.
		GameObject.Find ("stove").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay(0.1f).SetEase (Ease.OutElastic);
		GameObject.Find ("pot").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay(0.3f).SetEase (Ease.OutElastic).OnComplete (() => 
			{
				showChocoSelection();
			});
	}

	void showChocoSelection()
	{
		GameObject.Find ("ringObjs").transform.DOLocalMove (new Vector3 (0, 2, 1), 0.7f, false).SetEase (Ease.Linear).OnComplete (() => 
			{
				selectionBtns();
			});
	}

	void selectionBtns()
	{
		// Enables and pulses ring1 to ring6, so six ring objects must exist; Back is scaled in but
		// not enabled, since the carousel is on its first page.
		for(int p=1;p<7;p++)
		{
			GameObject.Find("ring"+p).GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("ring"+p).transform.DOScale(new Vector3(0.9f,0.9f,1),0.7f).SetEase(Ease.Linear).SetLoops(-1);
		}
		GameObject.Find ("NextBtn").transform.DOScale (new Vector3 (1, 1, 1), 1).SetEase (Ease.OutElastic);
		GameObject.Find ("BackBtn").transform.DOScale (new Vector3 (1, 1, 1), 1).SetEase (Ease.OutElastic);
		GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("NextBtn").GetComponent<BoxCollider> ().enabled = true;
	}

	void NextBtn()
	{
		// Moves one page right: both buttons are disabled while iTween slides ringObjs 10 units
		// left in half a second, and nextBtnfalse re-enables them on completion.
		F1Counter = F1Counter + 1;
		F2Counter = F2Counter - 1;
		GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = false;
		// F1Counter reaches 5 on the last page; Next is dimmed there and stays disabled. On other
		// pages Back is shown at full alpha again.
		if (F1Counter == 5) {
			Debug.Log ("1");
			GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("NextBtn").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.4f);
			iTween.MoveTo (GameObject.Find ("ringObjs"), iTween.Hash ("x", GameObject.Find ("ringObjs").transform.position.x - 10, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "nextBtnfalse", "oncompletetarget", this.gameObject));
		} 
		else {
			GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("BackBtn").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			iTween.MoveTo (GameObject.Find ("ringObjs"), iTween.Hash ("x", GameObject.Find ("ringObjs").transform.position.x - 10, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "nextBtnfalse", "oncompletetarget", this.gameObject));
		}
	}

	void BackBtn()
	{
		// Mirror of NextBtn: one page left, ringObjs slides 10 units right, and BackBtnfalse
		// re-enables the buttons.
		F1Counter = F1Counter - 1; 
		F2Counter = F2Counter + 1;
		GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = false;
		// F2Counter returns to 0 on the first page, where Back is dimmed; elsewhere Next is
		// restored to full alpha.
		if (F2Counter == 0) {
			Debug.Log ("1");
			GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("BackBtn").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.4f);
			iTween.MoveTo (GameObject.Find ("ringObjs"), iTween.Hash ("x", GameObject.Find ("ringObjs").transform.position.x + 10, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "BackBtnfalse", "oncompletetarget", this.gameObject));
		} 
		else 
		{
			GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("NextBtn").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			iTween.MoveTo (GameObject.Find ("ringObjs"), iTween.Hash ("x", GameObject.Find ("ringObjs").transform.position.x + 10, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "BackBtnfalse", "oncompletetarget", this.gameObject));
		}
	}
	void nextBtnfalse()
	{
		// On the last page only Back comes back; on any other page both buttons do.
		if (F1Counter == 5) 
		{
			GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = true;
		}
		else 
		{
			GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = true;
		}
	}

	void BackBtnfalse()
	{
		// On the first page only Next comes back; on any other page both buttons do.
		if (F2Counter == 0) 
		{
			GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = false;
		} 
		else 
		{
			GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = true;
		}
	}
	void tapOnTrayCandy(int num)
	{
		// Takes the chosen ring number (1 to 6), locks every ring at scale 1, hides the nav
		// buttons and slides the carousel out. The number is stored in candyCount for dippedBar
		// and picks the sprites below.
		candyCount = num;
		for(int t=1;t<7;t++)
		{
			GameObject.Find("ring"+t).GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("ring"+t).transform.DOKill(false);
			GameObject.Find("ring"+t).transform.localScale = new Vector3(1,1,1);
		}
		GameObject.Find ("NextBtn").transform.DOScale (new Vector3 (0, 0, 1), 0.7f).SetEase (Ease.OutElastic);
		GameObject.Find ("BackBtn").transform.DOScale (new Vector3 (0, 0, 1), 0.7f).SetEase (Ease.OutElastic);
		GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("ringObjs").transform.DOLocalMove (new Vector3 (6, 2, 1), 0.7f, false).SetEase (Ease.Linear);
		// The sprite paths end with the ring number, so a "chocbar" and a "choclayer" resource
		// must exist for each selectable number.
		GameObject.Find ("chocbar").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("chocolate bar/scene-11/chocolate pieces/chocbar"+num);
		GameObject.Find ("chocbar2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("chocolate bar/scene-11/chocolate pieces/chocbar"+num);
		GameObject.Find ("chocbar3").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("chocolate bar/scene-11/chocolate pieces/chocbar"+num);
		GameObject.Find ("potlayer").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("chocolate bar/scene-12/plate layers/choclayer"+num);
		GameObject.Find ("chocbar").transform.DOScale (new Vector3 (1,1,1), 1).SetDelay(0.3f).SetEase (Ease.OutSine).OnComplete (() => 
			{
				showPot();
			});
	}

	void showPot()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("pot").transform.DOLocalMove (new Vector3 (0, -1.37f, 1), 0.7f, false).SetEase (Ease.OutBack).OnComplete (() => 
			{
				showStoveBtnAgain();
			});
	}

	void showStoveBtnAgain()
	{
		// Puts the hand back at a fixed start spot before the switch is offered again.
		GameObject.Find ("hand").transform.localPosition = new Vector3 (2.63f, -3.47f);
		GameObject.Find ("switch").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("pointer2").GetComponent<SpriteRenderer>().color = new Color (1, 1, 1, 1);
	}

	void tapStoveBtnAgain()
	{
		GameObject.Find("switch").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("pointer2").GetComponent<SpriteRenderer>().color = new Color (1, 1, 1, 0);
		GameObject.Find("switch").GetComponent<SpriteRenderer> ().flipX = true;
		GameObject.Find ("rb1").transform.DOLocalMove (new Vector3 (-1.74f, 3.90f, 1), 0.7f, false).SetDelay(0.3f).SetEase (Ease.Linear).OnComplete (() => 
			{
				// Hides "star 1" to "star 4" by scaling them to zero before the progress bar
				// returns.
				for(int o=1;o<5;o++)
				{
					GameObject.Find("star "+o).transform.localScale = new Vector3(0,0,0);
				}
				progBarInside();
			});
	}
	void progBarInside()
	{
		GameObject.Find ("progbar").transform.DOLocalMove (new Vector3 (2.5f, 2.03f, 1), 1, false).SetEase (Ease.OutElastic).OnComplete (() => 
			{
				// Clears scene5HandColCheck only after the bar is in, just before the hand becomes
				// draggable again.
				GameManager.Instance.scene5HandColCheck = false;
				dragRobotArm();
			});
	}

	void dragRobotArm()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.whistleSound);
		// A new arm_drag is added, and the hand collider is given a new centre and depth; potCol
		// gets a hand_col. The two GameManager flags are flipped to the opposite of what Start
		// set.
		GameObject.Find ("hand").AddComponent<arm_drag> ();
		GameObject.Find ("hand").GetComponent<BoxCollider> ().center = new Vector3 (0, 0, -0.24f);
		GameObject.Find ("hand").GetComponent<BoxCollider> ().size = new Vector3 (1, 1, 4);
		GameObject.Find ("potCol").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("potCol").AddComponent<hand_col> ();
		GameManager.Instance.scene5MixtureCheck = false;
		GameManager.Instance.scene5HandCol = true;
	}

	public void mixingCompleted()
	{
		// Public callback for the end of the second mixing: the arm leaves, then the bar, then
		// plate2 comes in with the bar to dip.
		GameObject.Find ("rb1").transform.DOLocalMove (new Vector3 (-1.74f, 12.00f, 1), 0.7f, false).SetDelay(0.3f).SetEase (Ease.Linear).OnComplete (() => 
			{
				barOut();
			});
	}

	void barOut()
	{
		GameObject.Find ("progbar").transform.DOLocalMove (new Vector3 (5.00f, 2.03f, 1), 0.7f, false).SetEase (Ease.OutBack).OnComplete (() => 
			{
				showPlate2();
			});
	}

	void showPlate2()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("plate2").transform.DOLocalMove (new Vector3 (1.6f, 1.81f, -1), 0.7f, false).SetEase (Ease.OutElastic).OnComplete (() => 
			{
				dragBar();
			});
	}

	void dragBar()
	{
		// The bar on the plate becomes draggable; barPieceDip is the public callback when a piece
		// is dipped.
		GameObject.Find ("platebar").AddComponent<s5_drag>();
		GameObject.Find ("platebar").transform.localScale = new Vector3 (1,1,1);
		GameObject.Find ("platebar").transform.DOScale (new Vector3 (0.9f, 0.9f, 1), 1).SetEase (Ease.OutElastic).SetLoops (-1);
	}

	public void barPieceDip(GameObject barpiece)
	{
		// The dipped piece fades over 2 s and sinks into the pot, both after half a second; the
		// move's completion tints the plate bar.
		barpiece.GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,0), 2).SetDelay(0.5f);
		barpiece.transform.DOLocalMove (new Vector3 (-2.58f, -4.66f, 1), 1, false).SetDelay(0.5f).SetEase (Ease.Linear).OnComplete (() => 
			{
				dippedBar();
			});
	}

	void dippedBar()
	{
		// The tint follows candyCount from 1 to 6; any other value leaves the bar colour
		// unchanged.
		if(candyCount==1)
		{
			GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color = new Color (0.01f, 0.28f, 0.63f, 1);
		}
		if(candyCount==2)
		{
			GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color = new Color (0.31f, 0.14f, 0.05f, 1);
		}
		if(candyCount==3)
		{
			GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color = new Color (0.01f, 0.67f, 0.13f,1);
		}
		if(candyCount==4)
		{
			GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color = new Color (0.67f, 0.01f, 0.67f, 1);
		}
		if(candyCount==5)
		{
			GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color = new Color (0.65f, 0.01f, 0.01f, 1);
		}
		if(candyCount==6)
		{
			GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color = new Color (0.6f, 0.63f, 0.01f, 1);
		}
		// Reads the tint just set and tweens to the same colour with alpha 1, then lifts the bar
		// out before it bounces onto the plate.
		GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().DOColor (new Color (GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color.r, GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color.g, GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color.b, 1), 2).SetDelay(0.5f);
		GameObject.Find ("platebar").transform.DOLocalMove (new Vector3 (-2.58f, -4.04f, 1), 1, false).SetDelay(0.5f).SetEase (Ease.Linear).OnComplete (() => 
			{
				barOnpPlate();
			});
	}

	void barOnpPlate()
	{
		// After the bar lands, the pot leaves left and the stove right, and plate2 moves to the
		// centre for toppings.
		GameObject.Find ("platebar").transform.DOLocalMove (new Vector3 (0, 0, 1), 0.7f, false).SetEase (Ease.OutBounce).OnComplete (() => 
			{
				pot3Out();
			});
	}

	void pot3Out()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("pot").transform.DOLocalMove (new Vector3 (-8, -1.37f, 1), 0.7f, false).SetEase (Ease.OutBack).OnComplete (() => 
			{
				stoveOut();
			});

	}

	void stoveOut()
	{
		GameObject.Find ("stove").transform.DOLocalMove (new Vector3 (7, -2.44f, 1), 0.7f, false).SetEase (Ease.OutBack).OnComplete (() => 
			{
				plateInCenter();
			});
	}

	void plateInCenter()
	{
		// plate2 is shrunk to 0.9 while it moves, and the three topping bowls then scale in 0.2 s
		// apart.
		GameObject.Find ("plate2").transform.DOScale (new Vector3 (0.9f, 0.9f, -1), 1).SetEase (Ease.Linear);
		GameObject.Find ("plate2").transform.DOLocalMove (new Vector3 (0, -2.28f, -1), 1, false).SetEase (Ease.Linear).OnComplete (() => 
			{
				showToppingBowls();
			});
	}

	void showToppingBowls()
	{
		GameObject.Find ("top1").transform.DOScale(new Vector3(0.7f,0.7f,-1), 1).SetDelay(0.1f).SetEase(Ease.OutElastic);
		GameObject.Find ("top2").transform.DOScale(new Vector3(0.7f,0.7f,-1), 1).SetDelay(0.3f).SetEase(Ease.OutElastic);
		GameObject.Find ("top3").transform.DOScale(new Vector3(0.6f,0.6f,-1), 1).SetDelay(0.5f).SetEase(Ease.OutElastic).OnComplete (() => 
			{
				dragBowls();
			});
	}

	void dragBowls()
	{
		// Advances the topping step: bowls 1 to 3 are made draggable in turn, and a fourth call
		// ends toppings. The first call comes from showToppingBowls; later ones come through
		// nextToppingBowl.
		GameManager.Instance.toppingBowls++;
		// All three bowls are done: the belt and each of its children fade out and eating is
		// enabled.
		if(GameManager.Instance.toppingBowls>3)
		{
			print ("toping done");
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("belt2").GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 1);
			for(int t=0;t<GameObject.Find ("belt2").transform.childCount;t++)
			{
				GameObject.Find ("belt2").transform.GetChild(t).gameObject.GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 1);
			}
			tapToEat ();
		}
		else
		{
			GameObject.Find ("top" + GameManager.Instance.toppingBowls).AddComponent<s5_drag> ();
			// Bowls 1 and 2 pulse towards 0.6, bowl 3 towards 0.7, a little under the scales they
			// were shown at.
			if (GameManager.Instance.toppingBowls == 1 || GameManager.Instance.toppingBowls == 2) 
			{
				GameObject.Find ("top" + GameManager.Instance.toppingBowls).transform.DOScale (new Vector3 (0.6f, 0.6f, 1), 1).SetEase (Ease.OutElastic).SetLoops (-1);
			}
			if (GameManager.Instance.toppingBowls == 3) 
			{
				GameObject.Find ("top" + GameManager.Instance.toppingBowls).transform.DOScale (new Vector3 (0.7f, 0.7f, 1), 1).SetEase (Ease.OutElastic).SetLoops (-1);
			}
		}
	}

	public void nextBowl(GameObject toppingBowl)
	{
		// Public callback when a bowl is dropped: stores it and tips it to 134 degrees, then drops
		// its toppings.
		toppingsBowl = toppingBowl;
		toppingBowl.transform.DOLocalRotate (new Vector3 (0, 0, 134), 0.7f, RotateMode.Fast).SetEase (Ease.InOutElastic).OnComplete (() => 
			{
				dropToppings();
			});
	}

	void dropToppings()
	{
		// Each bowl owns a fixed set of pieces: c1 to c4 for bowl 1, b1 to b16 for bowl 2, p1 to
		// p12 for bowl 3.
		if(GameManager.Instance.toppingBowls==1)
		{
			for(int m=1;m<5;m++)
			{
				// Each piece is moved under plate2 and then sent to a random local spot inside
				// plate2's range, so later plate moves carry the toppings with it.
				GameObject.Find ("c"+m).transform.parent = GameObject.Find ("plate2").transform;
				// Every piece's tween calls toppingBowlOut on completion, so bowl 2 triggers it 16
				// times; the flag in that method lets only the first call act.
				GameObject.Find ("c"+m).transform.DOLocalMove (new Vector3 (Random.Range(-1.25f, 1.1f),Random.Range(0.5f, -0.55f), 1), 0.7f, false).SetEase (Ease.OutSine).OnComplete (() => 
					{
						toppingBowlOut();
					});
			}
		}

		if(GameManager.Instance.toppingBowls==2)
		{
			for(int m=1;m<17;m++)
			{
				GameObject.Find ("b"+m).transform.parent = GameObject.Find ("plate2").transform;
				GameObject.Find ("b"+m).transform.DOLocalMove (new Vector3 (Random.Range(-1.25f, 1.1f),Random.Range(0.5f, -0.55f), 1), 0.7f, false).SetEase (Ease.OutSine).OnComplete (() => 
					{
						toppingBowlOut();
					});
			}
		}

		if(GameManager.Instance.toppingBowls==3)
		{
			for(int m=1;m<13;m++)
			{
				GameObject.Find ("p"+m).transform.parent = GameObject.Find ("plate2").transform;
				GameObject.Find ("p"+m).transform.DOLocalMove (new Vector3 (Random.Range(-1.1f, 1.08f),Random.Range(0, -0.52f), 1), 0.7f, false).SetEase (Ease.OutSine).OnComplete (() => 
					{
						toppingBowlOut();
					});
			}
		}
	}

	void toppingBowlOut()
	{
		// Acts on the first completion only: fades the current bowl and its first child,
		// celebrates and closes the gate. The fade's completion opens the next bowl.
		if(toppingsLoopCheck)
		{
			GameObject.Find ("top" + GameManager.Instance.toppingBowls).transform.GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 1);
			GameObject.Find ("top" + GameManager.Instance.toppingBowls).transform.GetChild (0).gameObject.transform.GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 1).OnComplete (() => 
				{
					nextToppingBowl ();
				});
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
			toppingsLoopCheck = false;
		}
	}

	void nextToppingBowl()
	{
		// Reopens the gate before dragBowls, so the next bowl's pieces can trigger their own fade.
		toppingsLoopCheck = true;
		dragBowls ();
	}

	void tapToEat()
	{		
		// Adds the Eating5 component to the background and shows the tap hint; AddMask is the
		// public entry for each bite.
		GameObject.Find("bg").AddComponent<Eating5> ();
		GameObject.Find ("tap to eat").transform.DOScale (new Vector3 (0.8f, 0.8f, 1), 1).SetEase (Ease.OutElastic);
	}

	//4)eat the bar//
	public void AddMask(float x,float y)
	{
		// A bite counts only strictly inside the box with x from -1.84 to 1.27 and y from -3.27 to
		// -1.45: (0, -2) counts, (0, -1) and any point on the edge are ignored.
		if(x>-1.84f	&& y>-3.27f &&
			x<1.27f	&& y<-1.45f)
		{
			// Clones DepthMask at the bite point with z -2.04 and moves the crumb particles there;
			// each bite adds one to eatCount, and Update ends the scene at four.
			GameObject.Instantiate(GameObject.Find("DepthMask"),new Vector3(x,y,-2.04f),Quaternion.identity);
			GameObject.Find ("eatPar").transform.localPosition = new Vector3 (x, y);
			GameObject.Find ("eatPar").GetComponent<ParticleSystem> ().Play ();
			GameManager.Instance.eatCount++;
		}	
	}

	void nextEffect()
	{
		// Shows a Chartboost ad through TsAdsManager, then turns on the effects of the three end
		// buttons.
		TsAdsManager.ShowChartboost ();
		GameObject.Find ("home").GetComponent<ButtonEffect> ().enabled = true;
		GameObject.Find ("replay").GetComponent<ButtonEffect> ().enabled = true;
		GameObject.Find ("next").GetComponent<LeftArrowEffect> ().enabled = true;
	}

	//next//
	void next()
	{
		// Resets the shared GameManager state and the two static counters used by the scenes, then
		// loads level 1. home and replay clear the same set and load levels 0 and 6.
		candyCount = 0;
		counter = 0;
		GameManager.Instance.rainbowPar = 0;
		GameManager.Instance.bottleSelect = 0;
		GameManager.Instance.sugarWeight = 1;
		GameManager.Instance.selectedBottle = 0;
		GameManager.Instance.ringShape = 0;
		GameManager.Instance.trayColCount = 1;
		GameManager.Instance.ringsCheck = null;
		GameManager.Instance.changedRing1 = null;
		GameManager.Instance.changedRing2 = null;
		GameManager.Instance.changedRing3 = null;
		GameManager.Instance.changedRing4 = null;
		GameManager.Instance.stringNumber1 = 0;
		GameManager.Instance.stringNumber2 = 0;
		GameManager.Instance.stringNumber3 = 0;
		GameManager.Instance.stringNumber4 = 0;
		GameManager.Instance.eatCount = 0;
		GameManager.Instance.sceneCheckCount = 0;
		GameManager.Instance.scene2PipeCol = true;
		GameManager.Instance.waterPipeCheck1 = false;
		GameManager.Instance.waterPipeCheck2 = false;
		GameManager.Instance.s3WaterPipeCheck = false;
		GameManager.Instance.bowlCount = 0;
		GameManager.Instance.scene3ArmMixing = false;
		GameManager.Instance.peanutCount = 1;
		GameManager.Instance.knifeCount = 0;
		GameManager.Instance.spoonCheck = false;
		GameManager.Instance.waterPipeCheck = false;
		GameManager.Instance.robotArmCount = 0;
		GameManager.Instance.scene5HandColCheck = false;
		GameManager.Instance.scene5MixtureCheck = false;
		GameManager.Instance.scene5HandCol = false;
		GameManager.Instance.toppingBowls = 0;
		Application.LoadLevel (1);
	}

	//home//
	void home()
	{
		// Same reset as next, then loads level 0.
		candyCount = 0;
		counter = 0;
		GameManager.Instance.rainbowPar = 0;
		GameManager.Instance.bottleSelect = 0;
		GameManager.Instance.sugarWeight = 1;
		GameManager.Instance.selectedBottle = 0;
		GameManager.Instance.ringShape = 0;
		GameManager.Instance.trayColCount = 1;
		GameManager.Instance.ringsCheck = null;
		GameManager.Instance.changedRing1 = null;
		GameManager.Instance.changedRing2 = null;
		GameManager.Instance.changedRing3 = null;
		GameManager.Instance.changedRing4 = null;
		GameManager.Instance.stringNumber1 = 0;
		GameManager.Instance.stringNumber2 = 0;
		GameManager.Instance.stringNumber3 = 0;
		GameManager.Instance.stringNumber4 = 0;
		GameManager.Instance.eatCount = 0;
		GameManager.Instance.sceneCheckCount = 0;
		GameManager.Instance.scene2PipeCol = true;
		GameManager.Instance.waterPipeCheck1 = false;
		GameManager.Instance.waterPipeCheck2 = false;
		GameManager.Instance.s3WaterPipeCheck = false;
		GameManager.Instance.bowlCount = 0;
		GameManager.Instance.scene3ArmMixing = false;
		GameManager.Instance.peanutCount = 1;
		GameManager.Instance.knifeCount = 0;
		GameManager.Instance.spoonCheck = false;
		GameManager.Instance.waterPipeCheck = false;
		GameManager.Instance.robotArmCount = 0;
		GameManager.Instance.scene5HandColCheck = false;
		GameManager.Instance.scene5MixtureCheck = false;
		GameManager.Instance.scene5HandCol = false;
		GameManager.Instance.toppingBowls = 0;
		Application.LoadLevel (0);
	}
	//replay game//
	void replay()
	{
		// Same reset as next, then loads level 6.
		candyCount = 0;
		counter = 0;
		GameManager.Instance.rainbowPar = 0;
		GameManager.Instance.bottleSelect = 0;
		GameManager.Instance.sugarWeight = 1;
		GameManager.Instance.selectedBottle = 0;
		GameManager.Instance.ringShape = 0;
		GameManager.Instance.trayColCount = 1;
		GameManager.Instance.ringsCheck = null;
		GameManager.Instance.changedRing1 = null;
		GameManager.Instance.changedRing2 = null;
		GameManager.Instance.changedRing3 = null;
		GameManager.Instance.changedRing4 = null;
		GameManager.Instance.stringNumber1 = 0;
		GameManager.Instance.stringNumber2 = 0;
		GameManager.Instance.stringNumber3 = 0;
		GameManager.Instance.stringNumber4 = 0;
		GameManager.Instance.eatCount = 0;
		GameManager.Instance.sceneCheckCount = 0;
		GameManager.Instance.scene2PipeCol = true;
		GameManager.Instance.waterPipeCheck1 = false;
		GameManager.Instance.waterPipeCheck2 = false;
		GameManager.Instance.s3WaterPipeCheck = false;
		GameManager.Instance.bowlCount = 0;
		GameManager.Instance.scene3ArmMixing = false;
		GameManager.Instance.peanutCount = 1;
		GameManager.Instance.knifeCount = 0;
		GameManager.Instance.spoonCheck = false;
		GameManager.Instance.waterPipeCheck = false;
		GameManager.Instance.robotArmCount = 0;
		GameManager.Instance.scene5HandColCheck = false;
		GameManager.Instance.scene5MixtureCheck = false;
		GameManager.Instance.scene5HandCol = false;
		GameManager.Instance.toppingBowls = 0;
		Application.LoadLevel (6);
	}
	// Update is called once per frame
	void Update () 
	{
		// Forces portrait orientation every frame, matching the 2:3 aspect set in Start.
		Screen.orientation = ScreenOrientation.Portrait;
		// Jar fill: while the fill height is at most 0.78 it rises by 0.3 per second and "liquid"
		// shrinks by the same amount, both at width 2.67; a gap of 0.6 takes about 2 s. Past the
		// limit, pouring stops once and the water pipe comes next.
		if (waterJarFill) 
		{
			if(GameObject.Find ("glucofill").GetComponent<SpriteRenderer> ().size.y <= 0.78f)
			{
				GameObject.Find ("glucofill").GetComponent<SpriteRenderer> ().size = new Vector2 (2.67f, GameObject.Find ("glucofill").GetComponent<SpriteRenderer> ().size.y + 0.3f*Time.deltaTime);
				GameObject.Find ("liquid").GetComponent<SpriteRenderer> ().size = new Vector2 (2.67f, GameObject.Find ("liquid").GetComponent<SpriteRenderer> ().size.y - 0.3f*Time.deltaTime);
			}
			else
			{
				GameObject.Find ("glucopar").GetComponent<ParticleSystem> ().Stop ();
				SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
				GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
				GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
				SoundManager.instance.StopLoop();
				GameObject.Find ("glucojar").transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, 0));
				GameObject.Find ("pop up2").transform.DOLocalMove (new Vector3 (8, 0, 1), 0.7f, false).SetDelay(1).SetEase (Ease.OutBack).OnComplete (() => 
					{
						showWaterPipe ();
					});
				// Clearing the flag ends the polling, so the stop and the popup tween run only
				// once.
				waterJarFill = false;
			}
		}



		// GameObject.Find("arms") runs every frame, so an object with that name must exist for the
		// whole scene. Once it has two children, the roll animation plays and stopAnim is
		// scheduled 4 s later.
		if (GameObject.Find ("arms").transform.childCount >= 2 && !armsCheck) 
		{
			print ("play anim");
			GameObject.Find ("roll").GetComponent<Animator> ().enabled = true;
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem>().Play ();
			Invoke ("stopAnim", 4);
			armsCheck = true;
		}

		// Runs once, on the first frame with at least four counted bites: set1 to set3 and the end
		// effects play, then home, replay and next scale in 0.2 s apart, and nextEffect runs after
		// the last one.
		if (GameManager.Instance.eatCount >= 4 && !eatCheck) 
		{
			print ("end of scene");
			if (eatingCheck) {
				SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
				for (int s = 1; s < 4; s++) {
					GameObject.Find ("set" + s).GetComponent<ParticleSystem> ().Play ();
				}
				GameObject.Find ("endtask").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("endtask").GetComponent<AudioSource> ().Play ();
				eatingCheck = false;
			}
			GameObject.Find ("home").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay(0.1f).SetEase (Ease.OutElastic);
			GameObject.Find ("replay").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay(0.3f).SetEase(Ease.OutElastic);
			GameObject.Find ("next").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay(0.5f).SetEase(Ease.OutElastic).OnComplete (() => 
				{
					nextEffect ();
				});
			eatCheck = true;
		}
	}
}
