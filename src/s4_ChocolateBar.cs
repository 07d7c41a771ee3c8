/*
 * Runs one chocolate-bar level as a long chain of DOTween animations. Each tween's OnComplete
 * callback starts the next step, and the chain waits only where a button tap, a drag handled by
 * another component, an Invoke timer or a per-frame fill in Update has to move it on. The order
 * is: tip peanuts into pot2 and crush them with the dragged hand; add four ingredients one by one;
 * switch on the stove and drag the arm again; tip peanuts, pour and spread caramel, chill the tray
 * in the fridge and cut it in six knife passes; pick a bar style from the ring pages; weigh
 * chocolate, drag the arm a third time, dip the bar and eat it. Progress is kept in counters on
 * this class (itemsCount, dummyPosCheck, F1Counter) and in the shared GameManager.Instance
 * (peanutCount, knifeCount, sugarWeight, eatCount), so the steps only work in the order the
 * callbacks give. Scene objects are looked up by name with GameObject.Find at every step, so each
 * step needs its named object to exist at that moment.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using System.Collections.Generic;
using DG.Tweening.Plugins;


using UnityEngine.SceneManagement;
public class s4_ChocolateBar : MonoBehaviour {

	/// <summary>
	/// Text meshes that show the running gram count: sugarWeightMesh is written by sugarMeasure for
	/// ingredient 2, and chocoWeightMesh by chocWeightIn for the chocolate.
	/// </summary>
	public tk2dTextMesh sugarWeightMesh, chocoWeightMesh;


	Vector3 newPosition;
	bool itemSelected;
	bool setted;
	Vector3 prevPos;
	bool checkBottle=true;
	bool checkBottlePos=true;
	bool checkBtn;
	GameObject ingredient;

	int popupCounts;


    /// <summary>
    /// ing1 to ing4 are switched so that exactly one is active at a time. tapOnIngredients
    /// activates ing2, ing1 or ing3 for items 1, 2 and 3, and showChocoSelection activates ing4 for
    /// the bar-style pick.
    /// </summary>
    public GameObject ing1, ing2, ing3, ing4;
	/// <summary>
	/// Deactivated in stoveAgain, before the second stove pass brings in pot3.
	/// </summary>
	public GameObject pot;

	/// <summary>
	/// F1Counter counts Next presses minus Back presses on the ring pages, and F2Counter counts the
	/// opposite, so the two always sum to zero. Both start at 0 in Start. F1Counter == 5 marks the
	/// last page and F2Counter == 0 the first.
	/// </summary>
	int F1Counter,F2Counter;
	/// <summary>
	/// Static, so it outlives scene loads; next, home and replay set it back to 0.
	/// </summary>
	public static int counter;
	public static int onTrayCandy;
	/// <summary>
	/// Static style number set by tapOnTrayCandy from the tapped ring (1 to 6). It builds the bar
	/// sprite paths and selects the dip colour in dippedBar. Start resets it because statics keep
	/// their value across scene loads.
	/// </summary>
	public static int candyCount;

	int stickDipCheck;
	int candiesCount;
	bool candiesCheck;
	int tapBagCandy;
	bool bagCandyCheck;
	float knifemoves;
	bool eatScriptCheck = true;
	float stickColored = 0.5f;
	bool eatingCheck = true;

	// Use this for initialization
	void Start () {

		// Start fixes the camera at a 2:3 width-to-height ratio and seeds the shared GameManager
		// counters this level depends on. For example, peanutCount = 1 lets peanutCounterCheck's
		// first call move to peanut 2, and knifeCount = 0 makes the first dragKnife pass number 1.
		Camera.main.aspect = 0.6666667f;
		GameManager.Instance.sceneCheckCount = 4;
		GameManager.Instance.scene2PipeCol = false;
		GameManager.Instance.scene3ArmMixing = false;
		GameManager.Instance.peanutCount = 1;
		// sugarMeasure counts up from this value; starting at 1 it needs 399 steps to reach 400.
		GameManager.Instance.sugarWeight= 1;
		GameManager.Instance.bowlCount = 0;
		ingredient = null;
		GameManager.Instance.knifeCount = 0;



		GameManager.Instance.eatCount = 0;
		GameManager.Instance.rainbowPar = 4;
		// The static counters are cleared here because static fields keep their values when a
		// scene is reloaded.
		candyCount = 0;
		itemsCount = 0;

		F1Counter=0;
		F2Counter=0;
		// The Back button starts disabled and at 40% alpha. selectionBtns scales it in but does
		// not enable it, so it stays unusable until the first Next press.
		GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("BackBtn").GetComponent<SpriteRenderer>().color= new Color(1f,1f,1f,0.4f);
		GameManager.Instance.scene5HandColCheck = true;
		// While this is true, the first showIngs opens the ingredient panel. tapOnTrayCandy clears
		// it, so the second pass through tapPop leads to showPupop2 instead.
		chocBarSelection = true;
        // The tray slide-in opens the whole chain: its completion calls showPot, whose completion
        // enables the tray button in ptrayBtn.
        GameObject.Find("peanuttray").transform.DOLocalMove(new Vector3(1.13f, 1.69f, 1f), 1f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            showPot();
        });
        // Invoked by name one second later, after the opening tweens have started.
        Invoke("removeMask", 1f);
	}

	/// <summary>
	/// Deletes the BoxCollider on the DepthMask object. AddMask later clones this same object with
	/// Instantiate, which copies it as it is at that moment, so the clones also come without that
	/// collider.
	/// </summary>
	void removeMask(){
		Object.Destroy(GameObject.Find("DepthMask").GetComponent<BoxCollider>());
	}

	void showPot(){
        GameObject.Find("pot2").transform.DOLocalMove(new Vector3(0f, -1.35f, 1f), 1f).SetEase(Ease.OutBounce).OnComplete(()=>
        {
            ptrayBtn();
        });
	}
	/// <summary>
	/// Enables the tray's tk2dButton and makes pointer1 fully opaque as the tap hint; tapPeanutTray
	/// hides the hint again with alpha 0.
	/// </summary>
	void ptrayBtn(){
		GameObject.Find("peanuttray").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
    }
	/// <summary>
	/// Has no caller in this class, so it is reached by name as a button message, as stoveBtn shows
	/// for the switch. It disables the tray, then moves peanut1 to peanut8 (the loop stops at i
	/// &lt; 9) into pot2, each to a random local point.
	/// </summary>
	void tapPeanutTray(){
		GameObject.Find("peanuttray").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

        for (int i = 1; i < 9; i++) {
			// Reparenting first makes the following DOLocalMove target a point inside pot2's local
			// space rather than the peanut's old parent.
			GameObject.Find("peanut" + i).transform.parent = GameObject.Find("pot2").transform;
			 // Each of the eight tweens calls pTrayOut when it finishes, so pTrayOut runs eight
			 // times, not once.
			 GameObject.Find("peanut" + i).transform.DOLocalMove(new Vector3(Random.Range(-0.82f,0.85f),Random.Range(0.56f,-0.1f), 1), 0.7f).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(()=>
            {
                pTrayOut();
            });
		}
	}

	/// <summary>
	/// A one-shot guard for steps that are reached many times from a loop of tweens. The first call
	/// plays the cheer sound and the set2/set3 particles and clears the flag; later calls skip the
	/// effects until some step sets it true again (peanutBowlRotate, originalBowlOut, knifeCut,
	/// showChocoSelection).
	/// </summary>
	bool progBarCheck=true;

	/// <summary>
	/// Runs once per peanut tween. Only the first run cheers, but every run starts a tray exit
	/// tween whose completion goes on to mixingArm.
	/// </summary>
	void pTrayOut(){
		if (progBarCheck) {
			// The cheer pattern used throughout: one random clip from arrayOfCheerUps.
			// Random.Range with int arguments excludes the upper bound, so any index in the array
			// can be chosen and none past it.
			SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
			progBarCheck = false;
		}
        // Sends peanuttray off to x = 7 before the robot arm rb1 drops in.
        GameObject.Find("peanuttray").transform.DOLocalMove(new Vector3(7f, 1.69f, 1f), 1f).SetEase(Ease.OutBack).OnComplete(()=>
            { mixingArm(); });
	}

	void mixingArm(){
        // Lowers rb1 to y = 3.9 after a 0.3 s delay; the arm passes in tapStoveBtn and mixerArm
        // use the same target.
        GameObject.Find("rb1").transform.DOLocalMove(new Vector3(-1.74f, 3.9f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(()=>
        { progBarIn(); });
		
	}
	/// <summary>
	/// Shows the pointer5 hint and slides progbar in; its completion enables dragging in dragArm.
	/// </summary>
	void progBarIn(){
		GameObject.Find ("pointer5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        GameObject.Find("progbar").transform.DOLocalMove(new Vector3(2.5f, 2.03f, 1f), 1f).SetEase(Ease.OutElastic).OnComplete(()=>
        { dragArm(); });
    }

	/// <summary>
	/// Turns on the colliders and the arm_drag and peanuts_col components so the player can drag
	/// hand over the peanuts, and raises scene3ArmMixing in GameManager for the duration of this
	/// first arm pass.
	/// </summary>
	void dragArm(){
		GameObject.Find("potCol").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("hand").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("hand").GetComponent<arm_drag>().enabled=true;
		GameObject.Find ("armCol").GetComponent<peanuts_col>().enabled=true;
		GameObject.Find ("armCol").GetComponent<BoxCollider>().enabled=true;
		GameManager.Instance.scene3ArmMixing = true;
	}

	/// <summary>
	/// Public, with no caller in this class. Each call advances GameManager.peanutCount and either
	/// enables the collider of the next peanut or finishes the crushing step. peanutCount starts at
	/// 1, so calls one to seven raise it to 2 through 8 and enable peanut2 to peanut8 in turn. The
	/// eighth call raises it to 9, passes the &gt; 8 test and ends the step.
	/// </summary>
	public void peanutCounterCheck(){
		GameManager.Instance.peanutCount++;
		if (GameManager.Instance.peanutCount > 8) {
			print ("crushed");
			// These components are destroyed rather than disabled. That is why armCol later has to
			// add a new BoxCollider and arm_drag to hand for the second arm pass.
			Destroy (GameObject.Find ("armCol").GetComponent<peanuts_col> ());
			Destroy (GameObject.Find ("hand").GetComponent<arm_drag> ());
			Destroy (GameObject.Find ("hand").GetComponent<BoxCollider> ());
            GameObject.Find("pointer5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
            GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
            // Lifting rb1 to y = 11 moves the arm off screen; its completion sends the progress
            // bar out.
            GameObject.Find("rb1").transform.DOLocalMove(new Vector3(-1.74f, 11f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(()=>
            { progBarout(); });
            
        } else {
			GameObject.Find ("peanut" + GameManager.Instance.peanutCount).GetComponent<BoxCollider> ().enabled = true;
		}
	}

	/// <summary>
	/// Not the same method as progBarOut (capital O), which belongs to the second arm pass.
	/// </summary>
	void progBarout(){
        GameObject.Find("progbar").transform.DOLocalMove(new Vector3(6.23f, 2.03f, 1f), 1f).SetEase(Ease.OutBack).OnComplete(()=>
        { showShelf(); });
	}
	/// <summary>
	/// Cheers, fades belt2 and each of its children to opaque white over one second, and sends pot2
	/// off to the left so that pot can take its place.
	/// </summary>
	void showShelf(){
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("belt2").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 1f);
		// Every child of belt2 must have a SpriteRenderer; GetComponent returns null for a child
		// without one, and the DOColor call on it would throw. pbowOut, rePosKinife and
		// plateInCenter loop the same way.
		for (int i = 0; i < GameObject.Find ("belt2").transform.childCount; i++) {
			GameObject.Find ("belt2").transform.GetChild (i).gameObject.GetComponent<SpriteRenderer> ().DOColor (new Color (1f, 1f, 1f, 1f), 1f);
		}
        GameObject.Find("pot2").transform.DOLocalMove(new Vector3(-8f, -1.35f, 1f), 0.7f).SetEase(Ease.OutBack).OnComplete(()=>
        { showNewPot(); });
	}
	void showNewPot(){
        GameObject.Find("pot").transform.DOLocalMove(new Vector3(0f, -1.35f, 1f), 1f).SetEase(Ease.OutBounce).OnComplete(()=>
        { showPopup1(); });
	}
	/// <summary>
	/// pop up1 is shown twice: here after the peanuts, and again from tapOnTrayCandy after the bar
	/// style is picked.
	/// </summary>
	void showPopup1(){
        GameObject.Find("pop up1").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 1f).SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(()=>
        { showPopupNext(); });
	}
	void showPopupNext(){
        // popNext grows from its scene scale to 1; popBtn only enables it once this grow has
        // finished, so it cannot be tapped mid-animation.
        GameObject.Find("popNext").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(()=>
        { popBtn(); });
	}
	void popBtn(){
		GameObject.Find ("popNext").GetComponent<tk2dButton> ().enabled = true;
	}
	/// <summary>
	/// Reached by name as a button message. It closes pop up1 and then calls showIngs, which
	/// decides from chocBarSelection whether the ingredient panel or the chocolate weighing comes
	/// next.
	/// </summary>
	void tapPop(){
		GameObject.Find ("popNext").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("popNext").transform.DOScale (new Vector3 (0f, 0f, 1f), 0.7f).SetEase (Ease.OutElastic);
        GameObject.Find("pop up1").transform.DOLocalMove(new Vector3(-8f, 0f, 1f), 1f).SetEase(Ease.OutBack).OnComplete(()=>
        { showIngs(); });
	}

	bool chocBarSelection;
	/// <summary>
	/// Cheers, then branches on chocBarSelection: true the first time (from Start), false after
	/// tapOnTrayCandy.
	/// </summary>
	void showIngs(){
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
        if (chocBarSelection){
            GameObject.Find("ingredients").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 0.7f).SetEase(Ease.OutBack).OnComplete(()=>{itemsBtns(); });
        }
       else{
            showPupop2();
        }
    }
	/// <summary>
	/// Static index of the current ingredient, 1 to 4. Only itemsBtns advances it. It picks which
	/// "item" + n object is touched, and which branch tapOnIngredients, pouringMilk and
	/// stopPourMilk take. Start resets it to 0.
	/// </summary>
	public static int itemsCount;
	/// <summary>
	/// Advances to the next ingredient. Items 1 and 2 only get an enabled button and a looping
	/// pulse. Item 3 first waits for the ingredients panel to slide to x = 6.24, then item3Btn
	/// enables its button. Item 4 gets no button at all: s4_drag is added to it directly, so it
	/// goes straight to being dragged onto the pot without a popup.
	/// </summary>
	void itemsBtns(){
		itemsCount++;
		if (itemsCount >3) {
			print ("ings added");
			// In the chain only itemsCount 4 reaches this branch. rePosLastItem moves on to the
			// stove instead of calling itemsBtns again, so the count stops at 4.
			GameObject.Find ("item" + itemsCount).AddComponent<s4_drag> ();
            // SetLoops(-1) pulses the scale forever. tapOnIngredients stops it with DOTween.Kill
            // on the transform before resetting the scale.
            GameObject.Find("item" + itemsCount).transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.7f).SetLoops(-1).SetEase(Ease.Linear);
            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
            GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
            GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
        } else {
			if (itemsCount == 1 || itemsCount == 2) {
				GameObject.Find ("item" + itemsCount).GetComponent<tk2dButton> ().enabled = true;
                GameObject.Find("item" + itemsCount).transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.7f).SetLoops(-1).SetEase(Ease.Linear);
            }
			if (itemsCount == 3) {
                // Straightens hand before the panel moves for the third item.
                GameObject.Find("hand").transform.localRotation = Quaternion.Euler(0, 0, 0);
                GameObject.Find("ingredients").transform.DOLocalMove(new Vector3(6.24f, 0f, 1f), 0.7f).SetDelay(0.5f).SetEase(Ease.OutBack).OnComplete(()=>
                { item3Btn(); });
				
				
			}

		}

	}
	void item3Btn(){
		GameObject.Find ("item" + itemsCount).GetComponent<tk2dButton> ().enabled = true;
        GameObject.Find("item" + itemsCount).transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.7f).SetLoops(-1).SetEase(Ease.Linear);
    }
	/// <summary>
	/// Reached by name as a button message. It stops the pulse, destroys the item's tk2dButton so
	/// the item cannot be tapped a second time, activates the ing object for this item and brings
	/// in pop up2. What follows depends on itemsCount: 1 leads to the glucojar fill, 2 to the
	/// weighed bottle, 3 to the glucojar syrup fill.
	/// </summary>
	void tapOnIngredients(){
		GameObject.Find ("item" + itemsCount).GetComponent<tk2dButton> ().enabled = false;
        // Killing the tween leaves the item at whatever scale the pulse had reached, which is why
        // the next line sets the scale back to 1.
        DOTween.Kill(GameObject.Find("item" + itemsCount).transform);

        GameObject.Find ("item" + itemsCount).transform.localScale = new Vector3 (1f, 1f, 1f);

		Destroy (GameObject.Find ("item" + itemsCount).GetComponent<tk2dButton> ());
		if (itemsCount == 1) {
			ing1.SetActive (false);
			ing2.SetActive (true);
			ing3.SetActive (false);
			ing4.SetActive (false);
            GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutBack).OnComplete(()=>
            { showMilkJar(); });
        }
		if (itemsCount == 2) {
			ing1.SetActive (true);
			ing2.SetActive (false);
			ing3.SetActive (false);
			ing4.SetActive (false);
            GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutBack).OnComplete(()=>
            { showBottle(); });
        }
		if (itemsCount == 3) {
			ing1.SetActive (false);
			ing2.SetActive (false);
			ing3.SetActive (true);
			ing4.SetActive (false);
            GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutBack).OnComplete(()=>
            { showGlucoJar(); });
        }

	}


	/// <summary>
	/// Item 1 uses the glucojar object: it scales in to 0.7, then milkJarBtn enables it with a
	/// pulse between 0.6 and 0.7.
	/// </summary>
	void showMilkJar(){
        GameObject.Find("glucojar").transform.DOScale(new Vector3(0.7f, 0.7f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(()=>
        { milkJarBtn(); });
	}
	void milkJarBtn(){
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
        GameObject.Find ("glucojar").GetComponent<tk2dButton> ().enabled = true;
        GameObject.Find("glucojar").transform.DOScale(new Vector3(0.6f, 0.6f, 1f), 0.7f).SetLoops(-1).SetEase(Ease.Linear);
    }
	/// <summary>
	/// Reached by name as a button message. It stops the jar's pulse at scale 0.7, tips the jar to
	/// 114 degrees and then calls pourMilk.
	/// </summary>
	void tapGlucoJar(){
		GameObject.Find ("glucojar").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("glucojar").transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
		DOTween.Kill (GameObject.Find ("glucojar").transform);
        GameObject.Find ("glucojar").transform.DORotate (new Vector3 (0f, 0f, 114f), 0.7f).SetEase(Ease.InOutElastic).OnComplete(()=>
        { pourMilk(); });
	}
	/// <summary>
	/// Starts the glucopar particles and the looping water sound and sets jarFillCheck. Update then
	/// grows glucofill each frame until its height passes 1.36, stops the sound and moves on
	/// through showOriginalPot.
	/// </summary>
	void pourMilk(){
		GameObject.Find ("glucopar").GetComponent<ParticleSystem> ().Play ();
		SoundManager.instance.PlayLoop (SoundManager.instance.waterSound);
		jarFillCheck = true;

     }
	/// <summary>
	/// Static flag read each frame by Update. It is true only while the item 1 fill is running, and
	/// Update clears it when the fill height is passed.
	/// </summary>
	public static bool jarFillCheck=false;

	/// <summary>
	/// Brings pot back to (0, -1.35); its completion makes the current item draggable.
	/// </summary>
	void showOriginalPot(){
        GameObject.Find("pot").transform.DOLocalMove(new Vector3(0f, -1.35f, 1f), 1f).SetEase(Ease.OutBounce).OnComplete(()=>
        { dragItems(); });
    }
	/// <summary>
	/// Cheers and makes the current item draggable by adding s4_drag, with a looping pulse. It is
	/// reached after the popup closes for each of items 1 to 3.
	/// </summary>
	void dragItems(){
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find("item" + itemsCount).AddComponent<s4_drag>();
        GameObject.Find("item" + itemsCount).transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.7f).SetLoops(-1).SetEase(Ease.Linear);
    }
	/// <summary>
	/// Public, with no caller in this class. It stores the dropped object in ingredient so
	/// stopPourMilk and rePosLastItem can rotate and place it later, tilts it to 80.14 degrees,
	/// then calls pouringMilk.
	/// </summary>
	public void pouringIngredients(GameObject ing){
		ingredient = ing;
        ing.transform.DORotate(new Vector3(0f, 0f, 80.14f), 0.7f).SetEase(Ease.InOutElastic).OnComplete(()=>
        { pouringMilk(); });
	}
	/// <summary>
	/// Chooses the pour by itemsCount. Items 1 to 3 play a particle system and grow a layer in the
	/// pot (milkpot, sugarlayer or glucolayer) to full scale over one second after a 0.5 s delay,
	/// then call stopPourMilk. Item 4 instead moves bowlcream into pot and goes straight to
	/// rePosLastItem, skipping stopPourMilk.
	/// </summary>
	void pouringMilk(){
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();

		if (itemsCount == 1) {
			GameObject.Find ("milkpar").GetComponent<ParticleSystem> ().Play ();
            GameObject.Find("milkpot").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(()=>
            { stopPourMilk(); });
			
		}
		if (itemsCount == 2) {
			// Items 2 and 3 share the sugarpotpar particle system, so stopPourMilk stops the same
			// system for both.
			GameObject.Find ("sugarpotpar").GetComponent<ParticleSystem> ().Play ();
            GameObject.Find("sugarlayer").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(()=>
            { stopPourMilk(); });
        }
		if (itemsCount == 3) {
			GameObject.Find ("sugarpotpar").GetComponent<ParticleSystem> ().Play ();
            GameObject.Find("glucolayer").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(()=>
            { stopPourMilk(); });
        }
		if(itemsCount==4){
			// Parenting bowlcream to pot first makes the following rotation reset and local move
			// relative to the pot.
			GameObject.Find ("bowlcream").transform.parent = GameObject.Find ("pot").transform;
            GameObject.Find("bowlcream").transform.DORotate(new Vector3(0f, 0f, 0f), 0.7f).SetEase(Ease.Linear);
            GameObject.Find("bowlcream").transform.DOLocalMove(new Vector3(0.25f, 0.22f, 1f), 0.7f).SetEase(Ease.Linear).OnComplete(()=>
            { rePosLastItem(); });

        }

	}
	/// <summary>
	/// Stops the particle system that pouringMilk started for this item, then rotates the stored
	/// ingredient back upright; its completion calls rePosIngs.
	/// </summary>
	void stopPourMilk(){
		if (itemsCount == 1) {
			GameObject.Find ("milkpar").GetComponent<ParticleSystem> ().Stop ();

		}
		if (itemsCount == 2) {
			GameObject.Find ("sugarpotpar").GetComponent<ParticleSystem> ().Stop ();
		}
		if (itemsCount == 3) {
			GameObject.Find ("sugarpotpar").GetComponent<ParticleSystem> ().Stop ();
		}
        ingredient.transform.DORotate(new Vector3(0f, 0f, 0f), 0.7f).SetEase(Ease.InOutElastic).OnComplete(()=>
        { rePosIngs(); });

        // Advanced at once, before the upright rotation finishes, so rePosIngs already sees the
        // new value. After item 1 it is 1, and rePosIngs sends item1 to item1a.
        dummyPosCheck++;
	}

	/// <summary>
	/// Count of ingredients already put back in their slots, starting from the int default 0. Items
	/// 1 to 3 advance it in stopPourMilk and item 4 in rePosLastItem, so it ends at 4.
	/// </summary>
	int dummyPosCheck;

	/// <summary>
	/// Cheers, puts the item just used back at the world x and y of its "a" marker, then calls
	/// itemsBtns to offer the next ingredient.
	/// </summary>
	void rePosIngs(){
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();

        // The Vector3 built from two values has z = 0, so the item also moves to world z 0,
        // whatever its z was before.
        GameObject.Find("item" + dummyPosCheck).transform.position = new Vector3(GameObject.Find("item" + dummyPosCheck + "a").transform.position.x, GameObject.Find("item" + dummyPosCheck + "a").transform.position.y);
        
        
		itemsBtns ();
	}

	/// <summary>
	/// Item 2 uses the bottle object, scaled in to 0.7; bottleBtn then enables its button and
	/// pulse.
	/// </summary>
	void showBottle(){
        GameObject.Find("bottle").transform.DOScale(new Vector3(0.7f, 0.7f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(()=>
        { bottleBtn(); });
	}
	void bottleBtn(){
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("bottle").GetComponent<tk2dButton> ().enabled = true;
        GameObject.Find("bottle").transform.DOScale(new Vector3(0.6f, 0.6f, 1f), 0.7f).SetLoops(-1).SetEase(Ease.Linear);
    }
	/// <summary>
	/// Reached by name as a button message. It stops the pulse, then moves and tips bottle to 115
	/// degrees together over one second; showCount starts when the rotation ends.
	/// </summary>
	void tapBottle(){
		GameObject.Find ("bottle").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("bottle").transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
        DOTween.Kill(GameObject.Find("bottle").transform);
        GameObject.Find ("bottle").transform.DOLocalMove (new Vector3 (0.93f, 1.46f, 1f), 1f).SetEase (Ease.Linear);
        GameObject.Find ("bottle").transform.DORotate (new Vector3 (0, 0, 115f), 1f).SetEase (Ease.Linear).OnComplete(()=>
        { showCount(); });
	}
	/// <summary>
	/// Starts the weighing coroutine and the soda particles, then tints the particles by
	/// GameManager.bottleSelect. Values 3 and 4 share one tint, and any value outside 1 to 6 leaves
	/// the colour set in the scene. Finally it starts the looping sugar sound, which sugarMeasure
	/// stops.
	/// </summary>
	void showCount(){
        StartCoroutine (sugarMeasure ());
		GameObject.Find ("soda").GetComponent<ParticleSystem> ().Play ();
		if (GameManager.Instance.bottleSelect == 1) {
			GameObject.Find ("soda").GetComponent<ParticleSystem> ().startColor = new Color (0.34f, 0.7f, 0.9f, 1f);
		}
		if (GameManager.Instance.bottleSelect == 2) {
			GameObject.Find ("soda").GetComponent<ParticleSystem> ().startColor = new Color (0.32f, 0.94f, 0.34f, 1f);
		}
		if (GameManager.Instance.bottleSelect == 3) {
			GameObject.Find ("soda").GetComponent<ParticleSystem> ().startColor = new Color (0.9f, 0.3f, 0.61f, 1f);
		}
		if (GameManager.Instance.bottleSelect == 4) {
			GameObject.Find ("soda").GetComponent<ParticleSystem> ().startColor = new Color (0.9f, 0.3f, 0.61f, 1f);
		}
		if (GameManager.Instance.bottleSelect == 5) {
			GameObject.Find ("soda").GetComponent<ParticleSystem> ().startColor = new Color (0.95f, 0.4f, 0.42f, 1f);
		}
		if (GameManager.Instance.bottleSelect == 6) {
			GameObject.Find ("soda").GetComponent<ParticleSystem> ().startColor = new Color (0.94f, 0.81f, 0.41f, 1f);
		}
		SoundManager.instance.PlayLoop (SoundManager.instance.sugarSound);
	}

	/// <summary>
	/// Counts GameManager.sugarWeight up by 1 per step until it reaches 400, writing "&lt;n&gt;g"
	/// to sugarWeightMesh and growing layer by 0.002 on x and y each step. A 0.001 s wait resumes
	/// on the next frame, so there is about one step per frame. From 1 that makes 399 steps, adding
	/// about 0.8 to layer's scale.
	/// </summary>
	IEnumerator sugarMeasure(){
		yield return new WaitForSeconds (0.1f);
		while (GameManager.Instance.sugarWeight < 400) {
			
			GameManager.Instance.sugarWeight++;
			yield return new WaitForSeconds (0.001f);
			sugarWeightMesh.text = GameManager.Instance.sugarWeight + "g";
			// The two-argument Vector3 sets layer's z scale to 0 on every step.
			GameObject.Find ("layer").transform.localScale = new Vector3 (GameObject.Find ("layer").transform.localScale.x + 0.002f, GameObject.Find ("layer").transform.localScale.y + 0.002f);
		}
		// After the loop, it stops the soda and the loop sound, puts the bottle upright and closes
		// pop up2 into dragItems.
		GameObject.Find ("soda").GetComponent<ParticleSystem> ().Stop ();

		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
		SoundManager.instance.StopLoop ();
		GameObject.Find ("bottle").transform.localRotation = Quaternion.Euler (0, 0, 0);

        GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(8f, 0f, 1f), 0.7f).SetDelay(1f).SetEase(Ease.OutBack).OnComplete(()=>
        { dragItems(); });
	}



	/// <summary>
	/// Item 3 reuses glucojar. Its button is enabled by glucoJarBtn, with no cheer here, unlike
	/// milkJarBtn.
	/// </summary>
	void showGlucoJar(){
        GameObject.Find("glucojar").transform.DOScale(new Vector3(0.7f, 0.7f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(()=>
        { glucoJarBtn(); });
	}
	void glucoJarBtn(){
		GameObject.Find ("glucojar").GetComponent<tk2dButton> ().enabled = true;
        GameObject.Find("glucojar").transform.DOScale(new Vector3(0.6f, 0.6f, 1f), 0.7f).SetLoops(-1).SetEase(Ease.Linear);
    }
	/// <summary>
	/// Reached by name as a button message. It matches tapGlucoJar up to the tilt, but continues
	/// into pourGlucoSyrup and its higher fill target.
	/// </summary>
	void tapGluco(){
		GameObject.Find ("glucojar").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("glucojar").transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
        DOTween.Kill(GameObject.Find("glucojar").transform);
        GameObject.Find ("glucojar").transform.DORotate (new Vector3 (0, 0, 114f), 0.7f).SetEase (Ease.InOutElastic).OnComplete(()=>
        { pourGlucoSyrup(); });
	}
	/// <summary>
	/// Sets glucoSyrupCheck so that Update keeps filling glucofill from where item 1 stopped up to
	/// 1.9. At 0.3 units per second, going from 1.36 to 1.9 takes about 1.8 s.
	/// </summary>
	void pourGlucoSyrup(){

		GameObject.Find ("glucopar").GetComponent<ParticleSystem> ().Play ();
		SoundManager.instance.PlayLoop (SoundManager.instance.waterSound);
		glucoSyrupCheck = true;
	}

	/// <summary>
	/// Read by Update each frame; true only while the item 3 fill is running.
	/// </summary>
	bool glucoSyrupCheck;



	/// <summary>
	/// Handles the last ingredient. It advances dummyPosCheck to 4, puts the dragged object
	/// (ingredient) on item4a, slides the ingredients panel off to x = 12 and enables the stove
	/// switch instead of calling itemsBtns.
	/// </summary>
	void rePosLastItem(){
        dummyPosCheck++;
        ingredient.transform.position = new Vector3(GameObject.Find("item" + dummyPosCheck + "a").transform.position.x, GameObject.Find("item" + dummyPosCheck + "a").transform.position.y);
		GameObject.Find ("item4").transform.localRotation = Quaternion.Euler (0, 0, 0);
        GameObject.Find("ingredients").transform.DOLocalMove(new Vector3(12f, 0f, 1f), 0.7f).SetDelay(0.5f).SetEase(Ease.OutBack).OnComplete(()=>
        { showStoveBtn(); });
    }
	/// <summary>
	/// Enables the switch button and makes the pointer2 hint opaque.
	/// </summary>
	void showStoveBtn(){
		GameObject.Find ("switch").GetComponent<tk2dButton> ().enabled = true;
        GameObject.Find("pointer2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
    }
	/// <summary>
	/// Reached by name as a button message. It flips the switch sprite, puts hand back at its start
	/// point, lowers rb1 and sets the four star objects (star 1 to star 4) to zero scale before the
	/// progress bar returns.
	/// </summary>
	void tapStoveBtn(){
		GameObject.Find ("switch").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find("pointer2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find ("switch").GetComponent<SpriteRenderer> ().flipX = true;
		GameObject.Find ("hand").transform.localPosition =new Vector3 (2.63f, -3.47f);

        GameObject.Find("rb1").transform.DOLocalMove(new Vector3(-1.74f, 3.9f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(()=>
        {
            for (int i = 1; i < 5; i++)
            {
                GameObject.Find("star " + i).transform.localScale = new Vector3(0f, 0f, 0f);
            }
            progBarInAgain();
        });
         
	}

	/// <summary>
	/// Re-enables potCol's collider before progbar slides in; its completion calls armCol.
	/// </summary>
	void progBarInAgain(){
		GameObject.Find ("potCol").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("progbar").transform.DOLocalMove(new Vector3(2.5f, 2.03f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(()=>
        { armCol(); });
	}
	/// <summary>
	/// Cheers, shows pointer5 and enables CollisionScript on potCol. It then rebuilds the hand's
	/// drag setup that peanutCounterCheck destroyed: a new BoxCollider centred at z = -2 with depth
	/// 2, plus a new arm_drag.
	/// </summary>
	void armCol(){
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("pointer5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("potCol").GetComponent<CollisionScript> ().enabled = true;

		GameObject.Find ("hand").AddComponent<BoxCollider> ();
		GameObject.Find ("hand").GetComponent<BoxCollider> ().center = new Vector3 (0, 0, -2f);
		GameObject.Find ("hand").GetComponent<BoxCollider> ().size = new Vector3 (1, 1, 2f);
		GameObject.Find ("hand").AddComponent<arm_drag> ();
	}

	/// <summary>
	/// Public, with no caller in this class. It hides pointer5 and lifts rb1 off to y = 11, then
	/// calls progBarOut.
	/// </summary>
	public void robotArmOut(){
        GameObject.Find("pointer5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find ("rb1").transform.DOLocalMove (new Vector3 (-1.74f, 11f, 1f), 0.7f).SetDelay (0.3f).SetEase (Ease.Linear).OnComplete (() => {
			progBarOut ();
		});
	}

	/// <summary>
	/// Makes color1 and the four ingredient layers in the pot transparent, cheers, and slides
	/// progbar out to x = 5 before the peanut bowl arrives.
	/// </summary>
	void progBarOut(){
		GameObject.Find ("color1").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("glucolayer").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("sugarlayer").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("milkpot").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("bowlcream").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();

        GameObject.Find("progbar").transform.DOLocalMove(new Vector3(5f, 2.03f, 1f), 0.7f).SetEase(Ease.OutBack).OnComplete(()=>
        { showPeanutsBowl(); });
	}
	void showPeanutsBowl(){
        GameObject.Find("peanutbowl").transform.DOLocalMove(new Vector3(1.72f, 1.91f, 1f), 0.7f).SetEase(Ease.OutBack).OnComplete(()=>
        { dragPeanutBowl(); });
	}
	/// <summary>
	/// Cheers and makes peanutbowl draggable by adding s4_drag, with a looping pulse.
	/// </summary>
	void dragPeanutBowl(){
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("peanutbowl").AddComponent<s4_drag> ();
        GameObject.Find("peanutbowl").transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.7f).SetLoops(-1).SetEase(Ease.OutSine);
    }
	/// <summary>
	/// Public, with no caller in this class. It tips the bowl to 130.6 degrees and re-arms
	/// progBarCheck, so only the first of the following reRotateBowl calls cheers; then it drops
	/// the peanuts.
	/// </summary>
	public void peanutBowlRotate(GameObject pbowl){
        pbowl.transform.DORotate(new Vector3(0f, 0f, 130.6f), 0.7f).SetEase(Ease.InOutElastic).OnComplete(()=>
        {
            progBarCheck = true;
            dropPeanuts();
        });
	}

	/// <summary>
	/// Moves p_1 to p_20 (the loop stops at i &lt; 21) into mix at random local points. Each of the
	/// twenty tweens calls reRotateBowl when it ends.
	/// </summary>
	void dropPeanuts(){
		for (int i = 1; i < 21; i++) {
			GameObject.Find ("p_" + i).transform.parent = GameObject.Find ("mix").transform;
            GameObject.Find("p_" + i).transform.DOLocalMove(new Vector3(Random.Range(-1.25f, 1.33f), Random.Range(0.69f, -0.24f), 1), 0.7f).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(()=>
            { reRotateBowl(); });
            
		}

	}
	/// <summary>
	/// Runs once per dropped peanut, twenty times. Only the first run cheers, and each run starts a
	/// tween that turns the bowl back upright.
	/// </summary>
	void reRotateBowl(){
		
		if (progBarCheck) {
			SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
			progBarCheck = false;
		}
        GameObject.Find("peanutbowl").transform.DORotate(new Vector3(0f, 0f, 0f), 0.7f).SetEase(Ease.InOutElastic).OnComplete(()=>
        { pbowOut(); });

    }
    /// <summary>
    /// Fades belt2 and its children out and sends peanutbowl off to x = 6.
    /// </summary>
    void pbowOut(){
        GameObject.Find("belt2").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
        for (int i = 0; i < GameObject.Find("belt2").transform.childCount; i++)
        {
            GameObject.Find("belt2").transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
        }
        GameObject.Find("peanutbowl").transform.DOLocalMove(new Vector3(6f, 1.12f, 1f), 1f).SetEase(Ease.InOutBack).OnComplete(()=>
        { originalBowlOut(); });
    }
	/// <summary>
	/// Re-arms progBarCheck before pot leaves, so the next guarded step, stoveScaleOut, can cheer
	/// again.
	/// </summary>
	void originalBowlOut(){
		progBarCheck = true;
        GameObject.Find("pot").transform.DOLocalMove(new Vector3(-6f, -1.37f, 1f), 1f).SetEase(Ease.OutBack).OnComplete(()=>
        { stoveScaleOut(); });

	}
	/// <summary>
	/// Shrinks stove to zero scale. stoveAgain scales it back to 1 for the second stove pass.
	/// </summary>
	void stoveScaleOut(){
		if (progBarCheck) {
			SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
			progBarCheck = false;
		}
        GameObject.Find("stove").transform.DOScale(new Vector3(0f, 0f, 1f), 0.7f).SetEase(Ease.OutSine).OnComplete(()=>
        { trayIn(); });
	}
	void trayIn(){
        GameObject.Find("tray").transform.DOLocalMove(new Vector3(0f, -2.2f, 1f), 1f).SetEase(Ease.InOutBack).OnComplete(()=>
        { showButterPaper(); });
	}

	/// <summary>
	/// The cheer here is guarded by the same progBarCheck that stoveScaleOut has just cleared.
	/// </summary>
	void showButterPaper(){
		if (progBarCheck) {
			SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
			progBarCheck = false;
		}
        GameObject.Find("butterpaper").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.InOutElastic).OnComplete(()=>
        { dragPaper(); });
    }
	/// <summary>
	/// Makes dragPaper add s4_drag and the pulse to butterpaper at most once, however many times
	/// dragPaper is reached.
	/// </summary>
	bool butterPaperCheck = true;
	void dragPaper(){
        if (butterPaperCheck)
        {
            GameObject.Find("butterpaper").AddComponent<s4_drag>();
            GameObject.Find("butterpaper").transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.7f).SetLoops(-1).SetEase(Ease.OutSine);
            butterPaperCheck = false;
        }
    }

	/// <summary>
	/// Public, with no caller in this class. It fades the dragged paper out and traypaper in over
	/// one second; the fade-in's completion calls mixtureBowl.
	/// </summary>
	public void showTrayPaper(GameObject paper){
        paper.GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
        GameObject.Find("traypaper").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 1f).OnComplete(()=>
        { mixtureBowl(); });
	}
	/// <summary>
	/// Cheers, swaps mix's sprite for one loaded from Resources, hides all twenty p_ peanuts, and
	/// brings pot up to (-0.68, 2) so it can be dragged.
	/// </summary>
	void mixtureBowl(){
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
		
        // Resources.Load returns null when nothing exists at that path; mix then shows no sprite.
        GameObject.Find("mix").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("chocolate bar/whitelayer");
        for(int i=1;i<21;i++){
            GameObject.Find("p_" + i).GetComponent<SpriteRenderer>().color= new Color(1f, 1f, 1f, 0f);
        }
        GameObject.Find("pot").transform.DOLocalMove(new Vector3(-0.68f, 2f, 1f), 1f).SetEase(Ease.OutElastic).OnComplete(()=>
        { dragPot(); });
	}
	void dragPot(){
		GameObject.Find ("pot").AddComponent<s4_drag> ();
        GameObject.Find("pot").transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.7f).SetLoops(-1).SetEase(Ease.OutSine);
    }

	/// <summary>
	/// Public, with no caller in this class. It tips the pot to -66.13 degrees, then starts the
	/// caramel pour.
	/// </summary>
	public void potRotate(GameObject pot){
        pot.transform.DORotate(new Vector3 (0f, 0f, -66.13f), 0.7f).SetEase (Ease.InOutElastic).OnComplete(()=>
        { caramelPar(); });
	}
	/// <summary>
	/// Over the same 3 s, after the same 0.3 s delay, mix shrinks to zero while caramellayer fades
	/// to opaque, so the one appears to replace the other. The fade's completion moves on.
	/// </summary>
	void caramelPar(){
		GameObject.Find ("caramelpar").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find("mix").transform.DOScale(new Vector3(0f, 0f, 1f), 3f).SetDelay(0.3f).SetEase(Ease.Linear);
        GameObject.Find("caramellayer").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 3f).SetDelay(0.3f).OnComplete(()=>
        { stopCaramelPar(); });
	}
	/// <summary>
	/// Stops the pour particles and cheers, then rights the pot; its completion sends the pot off
	/// to x = -7 through mixtureBowlOut.
	/// </summary>
	void stopCaramelPar(){
		GameObject.Find ("caramelpar").GetComponent<ParticleSystem> ().Stop ();
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find("pot").transform.DORotate(new Vector3(0f, 0f, 0f), 0.7f).SetEase(Ease.InOutElastic).SetDelay(0.3f).OnComplete(()=>
        { mixtureBowlOut(); });

    }

	void mixtureBowlOut(){
        GameObject.Find("pot").transform.DOLocalMove(new Vector3(-7f, 0.87f, 1f), 0.7f).SetEase(Ease.OutBack).OnComplete(()=>
        { caramelBowl(); });
	}
	void caramelBowl(){
        GameObject.Find("caramelbowl").transform.DOLocalMove(new Vector3(1.69f, 2.01f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(()=>
        { dragcaramelBowl(); });

	}
	/// <summary>
	/// Cheers and makes caramelbowl draggable by adding s4_drag, with a looping pulse.
	/// </summary>
	void dragcaramelBowl(){
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("caramelbowl").AddComponent<s4_drag> ();
        GameObject.Find("caramelbowl").transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.7f).SetLoops(-1).SetEase(Ease.OutSine);
    }
    /// <summary>
    /// Public, with no caller in this class. It tips caramelbowl to 35.15 degrees, then starts the
    /// spread.
    /// </summary>
    public void caramelBowlRotate(GameObject caramelbowl){
        caramelbowl.transform.DORotate(new Vector3(0f, 0f, 35.15f), 0.7f).SetEase(Ease.InOutElastic).OnComplete(()=>
        { caramelSpreadPar(); });

	}
	/// <summary>
	/// Uses the same replace pattern as caramelPar: caramel shrinks to zero while caramelspread
	/// grows to full size, both over 3 s after 0.5 s.
	/// </summary>
	void caramelSpreadPar(){
		GameObject.Find ("caramelspreadpar").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find("caramel").transform.DOScale(new Vector3(0f, 0f, 1f), 3f).SetDelay(0.5f).SetEase(Ease.Linear);
        GameObject.Find("caramelspread").transform.DOScale(new Vector3(1f, 1f, 1f), 3f).SetDelay(0.5f).OnComplete(()=>
        { stopcaramelSpreadPar(); });
	}
	/// <summary>
	/// After the bowl rights itself, it shows originaltray at full opacity at once and fades tray
	/// and each of its children to transparent, which swaps which of the two trays is visible.
	/// </summary>
	void stopcaramelSpreadPar(){
		GameObject.Find ("caramelspreadpar").GetComponent<ParticleSystem> ().Stop ();
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find("caramelbowl").transform.DORotate(new Vector3(0f, 0f, 0f), 0.7f).SetEase(Ease.InOutElastic).SetDelay(0.3f).OnComplete(()=>
        {
            GameObject.Find("originaltray").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("tray").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
            for (int i = 0; i < GameObject.Find("tray").transform.childCount; i++)
            {
                GameObject.Find("tray").transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
            }
            caramelbowlOut();
        });

	}
	void caramelbowlOut(){
        GameObject.Find("caramelbowl").transform.DOLocalMove(new Vector3(6f, -0.34f, 1f), 0.7f).SetEase(Ease.Linear).OnComplete(()=>
        { caramelBowlDim(); });
    }

	/// <summary>
	/// Fades caramelbowl's colour to opaque white before the fridge appears.
	/// </summary>
	void caramelBowlDim(){
        GameObject.Find("caramelbowl").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 1f).OnComplete(()=>
        { showFridge(); });

    }
	void showFridge(){
        GameObject.Find("fridge").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutElastic).OnComplete(()=>
        { dragTray(); });

    }
	/// <summary>
	/// Plays a cheer and the whistle together, but only the set3 particles, then makes originaltray
	/// draggable.
	/// </summary>
	void dragTray(){
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		SoundManager.instance.PlayEffect (SoundManager.instance.whistleSound);
		GameObject.Find ("originaltray").AddComponent<s4_drag> ();
        GameObject.Find("originaltray").transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 1f).SetLoops(-1).SetEase(Ease.OutSine);
	}

	/// <summary>
	/// Public, with no caller in this class. It shrinks originaltray to half scale, then enables
	/// the fridge in fridgeBtn.
	/// </summary>
	public void trayInFridge(){
        GameObject.Find("originaltray").transform.DOScale(new Vector3(0.5f, 0.5f, 1f), 1f).SetEase(Ease.Linear).OnComplete(()=>
        { fridgeBtn(); });
	}
	void fridgeBtn(){
		GameObject.Find ("fridge").GetComponent<tk2dButton> ().enabled = true;
        GameObject.Find("pointer4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
    }
	/// <summary>
	/// Reached by name as a button message. It disables both the button and the collider so the
	/// fridge cannot be tapped again, puts it at sortingOrder 6, shows the closed sprite, and calls
	/// openFridge by name after 3 s.
	/// </summary>
	void tapFridge(){
		GameObject.Find ("fridge").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("fridge").GetComponent<BoxCollider> ().enabled = false;
        GameObject.Find("fridge").GetComponent<SpriteRenderer>().sortingOrder = 6;
        
        GameObject.Find("pointer4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

        GameObject.Find("fridge").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("candy ring/scene-6/closed");
        Invoke("openFridge", 3f);

	}
	/// <summary>
	/// Gives the tray sortingOrder 9 so it draws above the fridge (6) while it comes back out to
	/// full scale.
	/// </summary>
	void openFridge(){
        GameObject.Find("originaltray").GetComponent<SpriteRenderer>().sortingOrder = 9;
		GameObject.Find ("fridge").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("candy ring/scene-6/open");
        GameObject.Find("originaltray").transform.DOLocalMove(new Vector3(0f, -2.37f, 1f), 1f).SetEase(Ease.Linear);
        SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find("originaltray").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.Linear).OnComplete(()=>
        { trayBtns(); });
	}
	void trayBtns(){
        GameObject.Find("fridge").transform.DOScale(new Vector3(0f, 0f, 1f), 1f).SetEase(Ease.OutElastic).OnComplete(()=>
        { showCaramelPiece(); });
    }
	/// <summary>
	/// The cheer plays at once; the popup's fade-in completion brings in the pieces and the knife.
	/// </summary>
	void showCaramelPiece(){
        GameObject.Find("caramelpopup").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 1f).OnComplete(()=>
        { caramelpieces(); });
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
	}
	/// <summary>
	/// Shows up1 to up6 at scale 1, then slides the knife to (0, -1.8) and starts the first pass.
	/// </summary>
	void caramelpieces(){
		for (int i = 1; i < 7; i++) {
			GameObject.Find ("up" + i).transform.localScale= new Vector3(1f,1f,1f);
		}
        GameObject.Find("knife").transform.DOLocalMove(new Vector3(0f, -1.8f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(()=>
        { dragKnife(); });
	}
	/// <summary>
	/// Starts one knife pass. knifeCount goes up by one (0 to 1 on the first pass), and only the
	/// matching colN collider and its CollisionScript are switched on, so each pass can cut only
	/// the next piece. Passes 1 to 5 use col1 to col5; the sixth uses col6 and the final-cut
	/// branches.
	/// </summary>
	void dragKnife(){
		GameManager.Instance.knifeCount++;
		GameObject.Find ("knife").AddComponent<s4_drag> ();
		GameObject.Find ("knife").transform.localScale = new Vector3 (1f, 1f, 1f);
        GameObject.Find("knife").transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 1f).SetLoops(-1).SetEase(Ease.OutElastic);
		GameObject.Find ("col" + GameManager.Instance.knifeCount).GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("col" + GameManager.Instance.knifeCount).GetComponent<CollisionScript> ().enabled = true;
	}
	/// <summary>
	/// Public, with no caller in this class. Passes 1 to 5 lower the knife to local y = -1.97,
	/// using its current world x as the local x. Pass 6 (knifeCount &gt; 5) moves it to (-2.31,
	/// -0.4) instead. Either way knifeCut follows.
	/// </summary>
	public void kinfePos(){
		if (GameManager.Instance.knifeCount > 5) {
			SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
            GameObject.Find("knife").transform.DOLocalMove(new Vector3(-2.31f, -0.4f, 1f), 1f).SetDelay(0.2f).SetEase(Ease.Linear).OnComplete(()=>
            { knifeCut(); });
        }
        else {
            GameObject.Find("knife").transform.DOLocalMove(new Vector3(GameObject.Find("knife").transform.position.x, -1.97f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(()=>
            { knifeCut(); });
        }
	}
	/// <summary>
	/// Pass N (1 to 5) slides upN to x = 2.66, 1.75, 0.74, -0.28 or -1.36, each about one unit left
	/// of the last, and re-arms progBarCheck so rePosKinife cheers. Pass 6 slides lo1 to lo6 to (0,
	/// -2.02), and each of those six tweens calls rePosKinife.
	/// </summary>
	void knifeCut(){
		progBarCheck = true;
		if (GameManager.Instance.knifeCount > 5) {
			for (int i = 1; i < 7; i++) {
                GameObject.Find("lo" + i).transform.DOLocalMove(new Vector3(0f, -2.02f, 1f), 1f).SetEase(Ease.Linear).OnComplete(()=>
                { rePosKinife(); });
				
			}
		}else{
			if (GameManager.Instance.knifeCount == 1) {
                GameObject.Find("up" + GameManager.Instance.knifeCount).transform.DOLocalMove(new Vector3(2.66f, 0.58f, 1f), 0.7f).SetEase(Ease.Linear).OnComplete(()=>
                { progBarCheck = true;
                    rePosKinife();
                });
				
			}
			if (GameManager.Instance.knifeCount == 2) {
                GameObject.Find("up" + GameManager.Instance.knifeCount).transform.DOLocalMove(new Vector3(1.75f, 0.58f, 1f), 0.7f).SetEase(Ease.Linear).OnComplete(()=>
                {
                    progBarCheck = true;
                    rePosKinife();
                });
				
				
			}
			if (GameManager.Instance.knifeCount == 3) {
                GameObject.Find("up" + GameManager.Instance.knifeCount).transform.DOLocalMove(new Vector3(0.74f, 0.58f, 1f), 0.7f).SetEase(Ease.Linear).OnComplete(()=>
                {
                    progBarCheck = true;
                    rePosKinife();
                });
				
				
			}
			if (GameManager.Instance.knifeCount == 4) {
                GameObject.Find("up" + GameManager.Instance.knifeCount).transform.DOLocalMove(new Vector3(-0.28f, 0.58f, 1f), 0.7f).SetEase(Ease.Linear).OnComplete(()=>
                {
                    progBarCheck = true;
                    rePosKinife();
                });
				
				
			}
			if (GameManager.Instance.knifeCount == 5) {
                GameObject.Find("up" + GameManager.Instance.knifeCount).transform.DOLocalMove(new Vector3(-1.36f, 0.58f, 1f), 0.7f).SetEase(Ease.Linear).OnComplete(()=>
                {
                    progBarCheck = true;
                    rePosKinife();
                });
				
				
			}
		}
	}

	/// <summary>
	/// Below six passes, it returns the knife to (0, -1.8) and starts the next pass, closing the
	/// loop dragKnife, kinfePos, knifeCut, rePosKinife. After pass 6 it hides originaltray by zero
	/// scale, fades belt2 back in and sends the knife off, ending in barsPopupOut; this branch runs
	/// once per lo piece.
	/// </summary>
	void rePosKinife(){
		if (progBarCheck) {
			SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
			progBarCheck = false;
		}
		if (GameManager.Instance.knifeCount > 5) {
			print ("cutting done");
			GameObject.Find ("originaltray").transform.localScale = new Vector3 (0f, 0f, 0f);
			GameObject.Find ("belt2").GetComponent<SpriteRenderer> ().DOColor (new Color (1f, 1f, 1f, 1f), 1f);
			if (progBarCheck) {
				SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
				GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
				progBarCheck = false;
			}
			for (int i = 0; i < GameObject.Find ("belt2").transform.childCount; i++) {
				GameObject.Find ("belt2").transform.GetChild (i).gameObject.GetComponent<SpriteRenderer> ().DOColor (new Color (1f, 1f, 1f, 1f), 1f);
			}
            GameObject.Find("knife").transform.DOLocalMove(new Vector3(-6f, -3.27f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(()=>
            { barsPopupOut(); });
        }else{
            GameObject.Find("knife").transform.DOLocalMove(new Vector3(0f, -1.8f, 1f), 0.7f).SetEase(Ease.OutBounce).OnComplete(()=>
            { dragKnife(); });
		}


	}

	/// <summary>
	/// Sends caramelpopup off to x = -8, then opens the bar-style pick.
	/// </summary>
	void barsPopupOut(){
        GameObject.Find("caramelpopup").transform.DOLocalMove(new Vector3(-8f, 0f, 1f), 0.7f).SetEase(Ease.Linear).OnComplete(()=>
        { showChocoSelection(); });
	}
	/// <summary>
	/// Re-arms progBarCheck so selectionBtns cheers, and slides ringObjs in. When that finishes,
	/// ing4 becomes the only active ing object.
	/// </summary>
	void showChocoSelection(){
		progBarCheck = true;
        GameObject.Find("ringObjs").transform.DOLocalMove(new Vector3(0f, 2f, 1f), 0.7f).SetEase(Ease.Linear).OnComplete(()=>
        {
            ing1.SetActive(false);
            ing2.SetActive(false);
            ing3.SetActive(false);
            ing4.SetActive(true);

            selectionBtns();
        });
        
	}
	/// <summary>
	/// Enables ring1 to ring6 with looping pulses, and scales Next and Back in. Only Next is
	/// enabled here; Back is unlocked by the first Next press through nextBtnfalse.
	/// </summary>
	void selectionBtns(){
		for (int i = 1; i < 7; i++) {
			GameObject.Find ("ring" + i).GetComponent<tk2dButton> ().enabled = true;
            GameObject.Find("ring" + i).transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.7f).SetEase(Ease.Linear).SetLoops(-1);
        }

		if (progBarCheck) {
			SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
			progBarCheck = false;
		}
        GameObject.Find("NextBtn").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutElastic);
        GameObject.Find("BackBtn").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutElastic);
		GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("NextBtn").GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// Reached by name as a button message. It moves one page: F1Counter goes up and F2Counter
	/// down, and both buttons are disabled while iTween moves ringObjs 10 units left over 0.5 s.
	/// nextBtnfalse re-enables them by name through oncomplete and oncompletetarget. For example,
	/// pressing Next at F1Counter 4 makes it 5: Next is dimmed, and nextBtnfalse leaves it off and
	/// enables Back.
	/// </summary>
	void NextBtn()
	{

		F1Counter++;
		F2Counter--;
		GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled=false;
		if(F1Counter==5)
		{

			Debug.Log("1");
			GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("NextBtn").GetComponent<SpriteRenderer>().color= new Color(1f,1f,1f,0.4f);

			iTween.MoveTo(GameObject.Find("ringObjs"),iTween.Hash("x",(GameObject.Find("ringObjs").transform.position.x-10f),"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","nextBtnfalse","oncompletetarget",gameObject));

		}
		else
		{
			// Back is made fully opaque here but stays disabled until nextBtnfalse runs at the end
			// of the move, so the move cannot be interrupted.
			GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("BackBtn").GetComponent<SpriteRenderer>().color= new Color(1f,1f,1f,1f);
			iTween.MoveTo(GameObject.Find("ringObjs"),iTween.Hash("x",(GameObject.Find("ringObjs").transform.position.x-10f),"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","nextBtnfalse","oncompletetarget",gameObject));

		}

	}
	
	/// <summary>
	/// Mirror of NextBtn: it moves ringObjs 10 units right. When F2Counter returns to 0 (the first
	/// page), Back is dimmed, and BackBtnfalse then enables only Next.
	/// </summary>
	void BackBtn()
	{

		F1Counter--;
		F2Counter++;
		GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled=false;
		if(F2Counter==0)
		{

			Debug.Log("1");
			GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("BackBtn").GetComponent<SpriteRenderer>().color= new Color(1f,1f,1f,0.4f);
			iTween.MoveTo(GameObject.Find("ringObjs"),iTween.Hash("x",(GameObject.Find("ringObjs").transform.position.x+10f),"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","BackBtnfalse","oncompletetarget",gameObject));



		}
		else
		{
			GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("NextBtn").GetComponent<SpriteRenderer>().color= new Color(1f,1f,1f,1f);
			iTween.MoveTo(GameObject.Find("ringObjs"),iTween.Hash("x",(GameObject.Find("ringObjs").transform.position.x+10f),"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","BackBtnfalse","oncompletetarget",gameObject));

		}

	}
	/// <summary>
	/// Runs from iTween at the end of a Next move. On the last page (F1Counter 5) it keeps Next
	/// off; otherwise both buttons come back on.
	/// </summary>
	void nextBtnfalse()
	{

		if(F1Counter==5)
		{
			GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled=false;

			GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled=true;

		}
		else
		{

			GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled=true;

		}

	}
	
	/// <summary>
	/// Runs from iTween at the end of a Back move. On the first page (F2Counter 0) it keeps Back
	/// off; otherwise both buttons come back on.
	/// </summary>
	void BackBtnfalse()
	{

		if(F2Counter==0)
		{
			
			GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled=false;

		}
		else
		{
			
			GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled=true;

		}
		
	}

	/// <summary>
	/// Reached by name as a button message carrying the ring's number. It stores num in candyCount,
	/// stops and resets all six rings, hides Next and Back, and slides ringObjs off. It then loads
	/// "chocbar" + num into six bar renderers and "choclayer" + num into potlayer; for num 3 that
	/// is chocbar3 and choclayer3.
	/// </summary>
	void tapOnTrayCandy(int num){
		candyCount = num;
		for (int i = 1; i < 7; i++) {
			GameObject.Find ("ring" + i).GetComponent<tk2dButton> ().enabled = false;
            DOTween.Kill(GameObject.Find("ring" + i).transform);
            GameObject.Find ("ring" + i).transform.localScale = new Vector3(1f, 1f, 1f);
		}
        GameObject.Find("NextBtn").transform.DOScale(new Vector3(0f, 0f, 1f), 0.7f).SetEase(Ease.OutElastic);
        GameObject.Find("BackBtn").transform.DOScale(new Vector3(0f, 0f, 1f), 0.7f).SetEase(Ease.OutElastic);
        GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find("ringObjs").transform.DOLocalMove(new Vector3(6f, 2f, 1f), 0.7f).SetEase(Ease.Linear);


        GameObject.Find ("chocobars").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("chocolate bar/scene-11/chocolate pieces/chocbar" + candyCount);
		GameObject.Find ("chocobars2").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("chocolate bar/scene-11/chocolate pieces/chocbar" + candyCount);
		GameObject.Find ("chocobars3").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("chocolate bar/scene-11/chocolate pieces/chocbar" + candyCount);
		GameObject.Find ("chocbar").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("chocolate bar/scene-11/chocolate pieces/chocbar" + candyCount);
		GameObject.Find ("chocbar2").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("chocolate bar/scene-11/chocolate pieces/chocbar" + candyCount);
		GameObject.Find ("chocbar3").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("chocolate bar/scene-11/chocolate pieces/chocbar" + candyCount);
		GameObject.Find ("potlayer").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("chocolate bar/scene-12/plate layers/choclayer" + candyCount);

		// Cleared before pop up1 comes back, so the next tapPop reaches showPupop2 through
		// showIngs instead of reopening the ingredient panel.
		chocBarSelection = false;
        GameObject.Find("pop up1").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 1f).SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(()=>
        { showPopupNext(); });
	}
	void showPupop2(){
		chocBarSelection = false;
        GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutBack).OnComplete(()=>
        { showSugarBottleBtn(); });
	}

	/// <summary>
	/// Scales the bottle in and sets sugarWeight to 5, so chocWeightIn counts from 5 up to 200,
	/// which is 195 steps.
	/// </summary>
	void showSugarBottleBtn(){
        GameObject.Find("bottle").transform.DOScale(new Vector3(0.7f, 0.7f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(()=>
        { bowlBtn(); });
        GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
		GameManager.Instance.sugarWeight = 5;
	}
	void bowlBtn(){
		GameObject.Find ("bottle").GetComponent<tk2dButton> ().enabled = true;
        GameObject.Find("bottle").transform.DOScale(new Vector3(0.6f, 0.6f, 1f), 0.7f).SetEase(Ease.OutSine).SetLoops(-1);
	}
	/// <summary>
	/// Reached by name as a button message. It stops the pulse, then moves and tips the bottle to
	/// 115 degrees together over 0.7 s before barDrops.
	/// </summary>
	void tapChocBottle(){
		GameObject.Find ("bottle").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("bottle").transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
        DOTween.Kill(GameObject.Find("bottle").transform);

        GameObject.Find ("bottle").transform.DOLocalMove (new Vector3 (1.18f, 1.71f, 1f), 0.7f).SetEase (Ease.Linear);
        GameObject.Find ("bottle").transform.DORotate (new Vector3 (0, 0, 115f), 0.7f).SetEase (Ease.Linear).OnComplete(()=>
        { barDrops(); });
	}
	void barDrops(){
		// Reparenting chocbar into bowl first makes its rotation reset and local move land it at
		// (0, -0.2) inside the bowl.
		GameObject.Find ("chocbar").transform.parent = GameObject.Find ("bowl").transform;
        GameObject.Find("chocbar").transform.DORotate(new Vector3(0, 0, 0), 0.7f).SetDelay(0.3f).SetEase(Ease.Linear);
        GameObject.Find("chocbar").transform.DOLocalMove(new Vector3(0f, -0.2f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(()=>
        { ChocWeight(); });

    }
	/// <summary>
	/// Puts the bottle and bar upright, then starts the gram count.
	/// </summary>
	void ChocWeight(){
		GameObject.Find ("bottle").transform.localRotation = Quaternion.Euler (0, 0, 0);
		GameObject.Find ("chocbar").transform.localRotation = Quaternion.Euler (0, 0, 0);

		StartCoroutine (chocWeightIn ());
	}
	/// <summary>
	/// Counts the same way as sugarMeasure but only up to 200, writing to chocoWeightMesh; its
	/// 0.0001 s wait also resumes on the next frame. Afterwards it cheers and sends pop up2 off
	/// into stoveAgain.
	/// </summary>
	IEnumerator chocWeightIn(){

		yield return new WaitForSeconds (0.1f);
		while (GameManager.Instance.sugarWeight < 200) {

			GameManager.Instance.sugarWeight++;
			yield return new WaitForSeconds (0.0001f);
			chocoWeightMesh.text = GameManager.Instance.sugarWeight + "g";
		}
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(8f, 0f, 1f), 0.7f).SetEase(Ease.OutBack).OnComplete(()=>
        {
            stoveAgain();
        });

	}

	/// <summary>
	/// Hides pot and scales stove back to 1 from stoveScaleOut's 0. It then shows the switch
	/// unflipped before enabling it.
	/// </summary>
	void stoveAgain(){
		pot.SetActive (false);
        GameObject.Find("stove").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(()=>
        {
            GameObject.Find("switch").GetComponent<SpriteRenderer>().flipX = false;
            stoveBtn();
        });
    }

	/// <summary>
	/// Points the switch's TouchUp message at tapStoveBtnAgain, so the second tap runs the second
	/// arm pass instead of the handler used the first time.
	/// </summary>
	void stoveBtn(){
		GameObject.Find ("switch").GetComponent<tk2dButton> ().TouchUp = "tapStoveBtnAgain";
		GameObject.Find ("switch").GetComponent<tk2dButton> ().enabled = true;
        GameObject.Find("pointer2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
    }

	/// <summary>
	/// Disables and flips the switch, hides pointer2, and brings pot3 in; its completion starts the
	/// third arm pass.
	/// </summary>
	void tapStoveBtnAgain(){
		GameObject.Find ("switch").GetComponent<tk2dButton> ().enabled = false;

		GameObject.Find ("switch").GetComponent<SpriteRenderer> ().flipX = true;
        GameObject.Find("pointer2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

        GameObject.Find("pot3").transform.DOLocalMove(new Vector3(0f, -1.37f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutElastic).OnComplete(()=>
        { mixerArm(); });

    }
	/// <summary>
	/// Repeats the arm entry from tapStoveBtn: hand back at its start point, cheer, rb1 lowered and
	/// the stars reset, then progBarInside.
	/// </summary>
	void mixerArm(){
		GameObject.Find ("hand").transform.localPosition = new Vector3(2.63f,-3.47f);
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find("rb1").transform.DOLocalMove(new Vector3(-1.74f, 3.9f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(()=>
        {
            for (int i = 1; i < 5; i++)
            {
                GameObject.Find("star " + i).transform.localScale = new Vector3(0f, 0f, 0f);
            }
            progBarInside();
        });

    }
	/// <summary>
	/// Re-enables armCol's collider before progbar slides in.
	/// </summary>
	void progBarInside(){
		GameObject.Find ("armCol").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("progbar").transform.DOLocalMove(new Vector3(2.5f, 2.03f, 1f), 1f).SetEase(Ease.OutElastic).OnComplete(()=>
        { dragRobotArm(); });
	}
	/// <summary>
	/// Adds another arm_drag to hand and deepens the BoxCollider that armCol added to depth 4. It
	/// enables hand_col on potCol and clears scene3ArmMixing, where dragArm set it for the first
	/// pass.
	/// </summary>
	void dragRobotArm(){
		GameObject.Find ("hand").AddComponent<arm_drag> ();
		GameObject.Find ("hand").GetComponent<BoxCollider> ().size = new Vector3 (1, 1, 4f);

		GameObject.Find ("potCol").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find ("potCol").GetComponent<hand_col>().enabled = true;
		GameManager.Instance.scene3ArmMixing = false;
	}
	/// <summary>
	/// Public, with no caller in this class. It lifts rb1 off to y = 12 and then sends the progress
	/// bar out.
	/// </summary>
	public void mixingCompleted(){
        GameObject.Find("rb1").transform.DOLocalMove(new Vector3(-1.74f, 12f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(()=>
        { barOut(); });

    }
	void barOut(){
        GameObject.Find("progbar").transform.DOLocalMove(new Vector3(5f, 2.03f, 1f), 0.7f).SetEase(Ease.OutBack).OnComplete(()=>
        { showPlate(); });

    }

	void showPlate(){
        GameObject.Find("plate").transform.DOLocalMove(new Vector3(1.6f, 1.81f, -1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(()=>
        { dragBar(); });
    }

	/// <summary>
	/// Cheers, sets platebar to scale 1, then makes it draggable with a looping pulse.
	/// </summary>
	void dragBar(){
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("platebar").AddComponent<s4_drag> ();
		GameObject.Find ("platebar").transform.localScale = new Vector3 (1f, 1f, 1f);
        GameObject.Find("platebar").transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 1f).SetEase(Ease.OutElastic).SetLoops(-1);
    }

	/// <summary>
	/// Public, with no caller in this class. The piece fades over 2 s but moves over 1 s, both
	/// after 0.5 s, so dippedBar starts while the fade is still running.
	/// </summary>
	public void barPieceDip(GameObject barpiece){
		barpiece.GetComponent<SpriteRenderer> ().DOColor (new Color (1f, 1f, 1f,0f), 2f).SetDelay(0.5f);
        barpiece.transform.DOLocalMove(new Vector3(-2.58f, -4.66f, 1f), 1f).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(()=>
        { dippedBar(); });
    }
	/// <summary>
	/// Colours platebar by candyCount, with one fixed opaque RGB per style from 1 to 6; any other
	/// value keeps its current colour. It then lowers the bar to y = -4.04, and barOnpPlate bounces
	/// it onto the plate.
	/// </summary>
	void dippedBar(){
		if (candyCount == 1) {
			GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color = new Color (0.01f, 0.28f, 0.63f, 1f);
		}
		if (candyCount == 2) {
			GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color = new Color (0.31f, 0.14f, 0.05f, 1f);
		}
		if (candyCount == 3) {
			GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color = new Color (0.01f, 0.67f, 0.13f, 1f);
		}
		if (candyCount == 4) {
			GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color = new Color (0.67f, 0.01f, 0.67f, 1f);
		}
		if (candyCount == 5) {
			GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color = new Color (0.65f, 0.01f, 0.01f, 1f);
		}
		if (candyCount == 6) {
			GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color = new Color (0.6f, 0.63f, 0.01f, 1f);
		}

        GameObject.Find("platebar").GetComponent<SpriteRenderer>().DOColor(new Color(GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color.r,GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color.g,GameObject.Find ("platebar").GetComponent<SpriteRenderer> ().color.b, 1f), 2f).SetDelay(0.5f);
        GameObject.Find("platebar").transform.DOLocalMove(new Vector3(-2.58f, -4.04f, 1f), 1f).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(()=>
        { barOnpPlate(); });
        
	}
	void barOnpPlate(){
        GameObject.Find("platebar").transform.DOLocalMove(new Vector3(-0.08f, 0.18f, 1f), 0.7f).SetEase(Ease.OutBounce).OnComplete(()=>
        { pot3Out(); });
    }

	/// <summary>
	/// Sends pot3 off, then the stove, before the plate moves to the centre.
	/// </summary>
	void pot3Out(){
        GameObject.Find("pot3").transform.DOLocalMove(new Vector3(-8f, -1.37f, 1f), 0.7f).SetEase(Ease.OutBack).OnComplete(()=>
        { stoveOut(); });
    }
	void stoveOut(){
        GameObject.Find("stove").transform.DOLocalMove(new Vector3(7f, -2.44f, 1f), 0.7f).SetEase(Ease.OutBack).OnComplete(()=>
        { plateInCenter(); });
    }

	/// <summary>
	/// Moves plate to the centre at scale 0.8 over one second. When it arrives, belt2 fades out and
	/// eating starts.
	/// </summary>
	void plateInCenter(){
        GameObject.Find("plate").transform.DOScale(new Vector3(0.8f, 0.8f, 1f), 1f).SetEase(Ease.Linear);
        GameObject.Find("plate").transform.DOLocalMove(new Vector3(-0.06f, -2.24f, -1f), 1f).SetEase(Ease.Linear).OnComplete(()=>
        {
            GameObject.Find("belt2").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
            for (int i = 0; i < GameObject.Find("belt2").transform.childCount; i++)
            {
                GameObject.Find("belt2").transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
            }
            tapToEat();
        });
    }

	/// <summary>
	/// Adds an Eating4 component to bg, shows the "tap to eat" label and cheers.
	/// </summary>
	void tapToEat(){
		GameObject.Find ("bg").AddComponent<Eating4> ();
        GameObject.Find("tap to eat").transform.DOScale(new Vector3(0.8f, 0.8f, 1f), 1f).SetEase(Ease.OutElastic);
        SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("set3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("set2").GetComponent<ParticleSystem> ().Play ();

	}

	/// <summary>
	/// Public, with no caller in this class. It takes a bite only inside the open rectangle -2.27
	/// &lt; x &lt; 1.63, -3.3 &lt; y &lt; -0.84: it clones DepthMask at (x, y, 0), moves and plays
	/// eatPar there, and adds one to eatCount. (0, -2) is a bite; (0, -0.5) lies above the top edge
	/// and is ignored. Update ends the level when eatCount is 4.
	/// </summary>
	public void AddMask(float x,float y)
	{
		if (x > -2.27f && y > -3.3f && x < 1.63f && y < -0.84f) {
			Instantiate (GameObject.Find ("DepthMask"), new Vector3 (x, y, 0), Quaternion.identity);
			GameObject.Find ("eatPar").transform.localPosition = new Vector3 (x, y);
			GameObject.Find ("eatPar").GetComponent<ParticleSystem> ().Play ();

			GameManager.Instance.eatCount++;
		}
		
	}
	/// <summary>
	/// Enables the button effects on home, replay and next once the next button has finished
	/// scaling in.
	/// </summary>
	void nextEffect(){
		GameObject.Find("home").GetComponent<ButtonEffect>().enabled = true;
		GameObject.Find("replay").GetComponent<ButtonEffect>().enabled = true;

		GameObject.Find("next").GetComponent<LeftArrowEffect>().enabled = true;
	}
	/// <summary>
	/// Resets counter and the listed GameManager fields to their starting values (sugarWeight 1,
	/// peanutCount 1, trayColCount 1, scene2PipeCol true, the rest zero, false or null), then loads
	/// the scene at build index 1. home and replay reset the same fields and load build indices 0
	/// and 5.
	/// </summary>
	void next(){
		counter = 0;
		// rainbowPar goes to 0 here, while Start sets it to 4 for this level.
		GameManager.Instance.rainbowPar = 0;
		GameManager.Instance.bottleSelect = 0;
		
		
		
		GameManager.Instance.sugarWeight = 1;
		GameManager.Instance.selectedBottle=0;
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
		
		
		GameManager.Instance.eatCount=0;
		GameManager.Instance.sceneCheckCount = 0;
		GameManager.Instance.scene2PipeCol= true;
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



        // SceneManager.LoadScene with an int loads by build index, so this depends on the order of
        // scenes in the build settings.
        SceneManager.LoadScene(1);
    }
	/// <summary>
	/// Same reset as next, then it loads build index 0.
	/// </summary>
	void home(){
		counter = 0;
		GameManager.Instance.rainbowPar = 0;
		GameManager.Instance.bottleSelect = 0;
		
		
		
		GameManager.Instance.sugarWeight = 1;
		GameManager.Instance.selectedBottle=0;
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
		
		
		GameManager.Instance.eatCount=0;
		GameManager.Instance.sceneCheckCount = 0;
		GameManager.Instance.scene2PipeCol= true;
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



        SceneManager.LoadScene(0);

    }
	/// <summary>
	/// Same reset as next, then it loads build index 5.
	/// </summary>
	void replay(){
		counter = 0;
		GameManager.Instance.rainbowPar = 0;
		GameManager.Instance.bottleSelect = 0;
		
		
		
		GameManager.Instance.sugarWeight = 1;
		GameManager.Instance.selectedBottle=0;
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
		
		
		GameManager.Instance.eatCount=0;
		GameManager.Instance.sceneCheckCount = 0;
		GameManager.Instance.scene2PipeCol= true;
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


        SceneManager.LoadScene(5);

    }
    /// <summary>
    /// Set once the end-of-level buttons have been started, so Update starts them only once.
    /// </summary>
    bool eatCheck;
    // Update is called once per frame
    void Update () {
        // Forces portrait orientation each frame. Update then runs two fills, each only while its
        // flag is set: jarFillCheck (item 1) grows glucofill past 1.36 and glucoSyrupCheck (item
        // 3) past 1.9. Last comes the end-of-eating check.
        Screen.orientation = ScreenOrientation.Portrait;
        if (jarFillCheck)
        {

            if (GameObject.Find("glucofill").GetComponent<SpriteRenderer>().size.y <= 1.36f)
            {
                // The height grows by 0.3 per second scaled by Time.deltaTime, so the fill speed
                // does not depend on the frame rate. liquid shrinks by the same amount while both
                // widths stay 2.67. SpriteRenderer.size only changes what is drawn in Sliced or
                // Tiled draw mode.
                GameObject.Find("glucofill").GetComponent<SpriteRenderer>().size = new Vector2(2.67f, GameObject.Find("glucofill").GetComponent<SpriteRenderer>().size.y + (0.3f * Time.deltaTime));
                GameObject.Find("liquid").GetComponent<SpriteRenderer>().size = new Vector2(2.67f, GameObject.Find("liquid").GetComponent<SpriteRenderer>().size.y - (0.3f * Time.deltaTime));

            }
            else{
                // This branch runs on the first frame the height exceeds 1.36. It stops the
                // particles and the loop sound, cheers, rights the jar and closes pop up2 into
                // showOriginalPot.
                GameObject.Find("glucopar").GetComponent<ParticleSystem>().Stop();
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
                GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
                SoundManager.instance.StopLoop();
                GameObject.Find("glucojar").transform.localRotation = Quaternion.Euler(0, 0, 0);
                GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(8f, 0f, 1f), 0.7f).SetDelay(1f).SetEase(Ease.OutBack).OnComplete(()=>
                { showOriginalPot(); });
                // Clearing the flag here keeps the completion branch from scheduling the popup and
                // pot again on later frames.
                jarFillCheck = false;
        }
        }
        if (glucoSyrupCheck)
        {

            // Continues from whatever height item 1 left, so the second fill adds only the part
            // from above 1.36 up to 1.9.
            if (GameObject.Find("glucofill").GetComponent<SpriteRenderer>().size.y <= 1.9f)
            {
                GameObject.Find("glucofill").GetComponent<SpriteRenderer>().size = new Vector2(2.67f, GameObject.Find("glucofill").GetComponent<SpriteRenderer>().size.y + (0.3f * Time.deltaTime));
                GameObject.Find("liquid").GetComponent<SpriteRenderer>().size = new Vector2(2.67f, GameObject.Find("liquid").GetComponent<SpriteRenderer>().size.y - (0.3f * Time.deltaTime));

            }
            else
            {
                GameObject.Find("glucopar").GetComponent<ParticleSystem>().Stop();
                SoundManager.instance.StopLoop();
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
                GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
                GameObject.Find("glucojar").transform.localRotation = Quaternion.Euler(0, 0, 0);
                GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(8f, 0f, 1f), 0.7f).SetDelay(1f).SetEase(Ease.OutBack).OnComplete(()=>
                { dragItems(); });
                // Cleared for the same reason as jarFillCheck: the completion branch must run only
                // once.
                glucoSyrupCheck = false;
            }
        }
        // Ends the level when four bites have been counted. eatingCheck keeps the sounds and
        // particles from replaying, and eatCheck keeps the button tweens from being restarted
        // every frame.
        if (GameManager.Instance.eatCount == 4 && eatCheck == false) {
			print ("end of scene");
			if(eatingCheck==true){
				SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
				// Plays set1 to set3, because the loop stops at i < 4.
				for (int i = 1; i < 4; i++) {
					GameObject.Find ("set" + i).GetComponent<ParticleSystem> ().Play ();
				}

                GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
                GameObject.Find("endtask").GetComponent<AudioSource>().Play();



                eatingCheck = false;
			}
            // home, replay and next scale in with delays of 0.1, 0.3 and 0.5 s, so they appear one
            // after another; only the last one's completion enables their effects.
            GameObject.Find("home").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.1f).SetEase(Ease.OutElastic);
            GameObject.Find("replay").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutElastic);
            GameObject.Find("next").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.5f).SetEase(Ease.OutElastic).OnComplete(()=>
            { nextEffect(); });
            eatCheck = true;
		}
	}
}
