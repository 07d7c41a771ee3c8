/*
 * Runs one scene of a candy-making game as a chain of animation callbacks: each DOTween
 * OnComplete, Invoke or iTween oncomplete starts the next step, and many steps only enable a
 * tk2dButton, collider or drag component and then wait for input. The player picks a color index
 * from 1 to 6, stored in GameManager.Instance.bottleSelect, and later steps read it to choose
 * sprites, particle systems and tints. Progress is tracked by flags and counters in this class,
 * such as checkBottle, checkBtn, popUp1Check, popupCounts and stickDipCheck, plus static fields
 * and GameManager state shared with other scripts. Update polls the pointer for the bottle drag,
 * grows fill sprites while a fill flag is set, and ends the scene after four bites. At that point
 * the next, home and replay handlers reset the shared state and load another scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Fields mix per-scene progress flags with a few statics that other scripts can read or set
/// without a reference to this component.
/// </summary>
public class s2_RockCandy : MonoBehaviour
{
    /// <summary>
    /// Shows the sugar weight while countWeight counts up, for example "200g" when it stops.
    /// </summary>
    public tk2dTextMesh weightMesh;
    /// <summary>
    /// World point under the pointer with z forced to 0. It is recomputed on the drag start in
    /// selBottle and on every held frame while itemSelected is set.
    /// </summary>
    private Vector3 newPosition;
    /// <summary>
    /// True from the drag start in selBottle until a drop inside actualBottle. OnTouchMove and
    /// OnTouchUp do nothing while it is false.
    /// </summary>
    private bool itemSelected;
    private bool setted;
    /// <summary>
    /// Set in Start from newBottle, then overwritten in selBottle with the position of the picked
    /// back object.
    /// </summary>
    private Vector3 prevPos;
	/// <summary>
	/// Turned on by pop2Out after the weight count ends, so a later selBottle call with the same
	/// index starts the drag. A successful drop clears it.
	/// </summary>
	bool checkBtn = false;
	/// <summary>
	/// While true, selBottle records the pick. showPopupNext clears it, so later selBottle calls
	/// cannot change the color index.
	/// </summary>
	bool checkBottle = true;
	bool checkBottlePos = true;
	/// <summary>
	/// Ingredient sets for the popups. Each switch, in tapPop's second branch and in popup2In,
	/// turns three of them off and one on.
	/// </summary>
	public GameObject ing1;
	public GameObject ing2,ing3,ing4;
	/// <summary>
	/// Counts showPopup2 calls. A value of 1 leads to the sugar bottle, 2 leads to the mixture
	/// bowl, and any other value slides nothing in.
	/// </summary>
	int popupCounts;
	/// <summary>
	/// Page position for the stick carousel. Each Next adds one and each Back subtracts one, while
	/// F2Counter moves the opposite way, so F2Counter always equals minus F1Counter. F1Counter 2
	/// marks the last page and F2Counter 0 the first.
	/// </summary>
	int F1Counter = 0;
	int F2Counter = 0;
	bool eatScriptCheck = true;
	public GameObject candyRingObjs;
	/// <summary>
	/// Static, so it is shared across instances and keeps its value across scene loads. fillingJar
	/// sets it, and Update clears it in the frame where the jar liquid passes its height limit.
	/// </summary>
	public static bool jarFillCheck = false;
	/// <summary>
	/// Doubles on each dip: 0.5, then 1, then 2.
	/// </summary>
	float stickColored = 0.5f;
	/// <summary>
	/// Chooses tapPop's branch. It stays true only until the first showPopup2 call.
	/// </summary>
	bool popUp1Check = true;
	/// <summary>
	/// Static; next, home and replay reset it to 0.
	/// </summary>
	public static int counter = 0;
	public static int onTrayCandy = 0;
	int candyCount = 0;
	bool eatingCheck  = true;
	/// <summary>
	/// Latches the end-of-scene block in Update so it runs once after eatCount reaches 4.
	/// eatingCheck guards the sound and particle part of the same block.
	/// </summary>
	bool eatCheck= false;
	/// <summary>
	/// The stick passed to mixSticks. Every later stick step (coloring, centering, dipping) acts on
	/// this object.
	/// </summary>
	public GameObject stickCheck;
	/// <summary>
	/// Counts stickEffect calls. Calls 1 and 2 offer a dip and call 3 ends the dipping, so the
	/// stick is dipped twice.
	/// </summary>
	int stickDipCheck = 0;
	/// <summary>
	/// Set by pourGlucose2. While it is true, Update moves height from liquid to glucofill.
	/// </summary>
	bool waterjarFillCheck = false;
    /// <summary>
    /// Resets the GameManager fields this scene reads before any step runs, then starts the chain.
    /// mainimg slides in, showBowl bounces the pot in, and showBtns makes the six front buttons
    /// usable. Camera aspect 0.6666667 is 2 wide for 3 high, which matches the portrait lock in
    /// Update.
    /// </summary>
    void Start()
    {
		Camera.main.aspect = 0.6666667f;
        GameManager.Instance.sceneCheckCount = 2;
        GameManager.Instance.bottleSelect = 0;
        GameManager.Instance.sugarWeight = 1;
        GameManager.Instance.trayColCount = 1;
        GameManager.Instance.eatCount = 0;
        GameManager.Instance.scene2PipeCol = true;
        GameManager.Instance.scene5HandColCheck = true;
        prevPos = GameObject.Find("newBottle").transform.position;
		F1Counter = 0;
		F2Counter = 0;
        GameManager.Instance.jarFillMultiColor = 0;
        GameObject.Find("mainimg").transform.DOLocalMove(new Vector3(0, 0.99f, 1), 1).SetEase(Ease.Linear).OnComplete(
			() =>
            {
                showBowl();
            });
        // Removes only DepthMask's collider, one second in, at about the time mainimg's one-second
        // slide ends. The DepthMask object itself stays, and AddMask later clones it.
        Invoke("removeMask", 1f);
    }
    void removeMask()
    {
        Destroy(GameObject.Find("DepthMask").GetComponent<BoxCollider>());
    }
    void showBowl()
    {
        // Runs when mainimg's slide completes. The front buttons stay non-interactable until the
        // pot lands.
        GameObject.Find("pot").transform.DOLocalMove(new Vector3(0, -1.35f, 1), 1).SetEase(Ease.OutBounce).OnComplete(
            () =>
            {
                showBtns();
            });
    }
    void showBtns()
    {
        // The loop bound of 7 enables front1 through front6, one per color index.
        for (int i = 1; i < 7; i++)
        {
            GameObject.Find("front" + i).GetComponent<Button>().interactable = true;
        }
    }
    /// <summary>
    /// Serves two stages through one entry point. While checkBottle is true, it records num as the
    /// color index and sets the scene up for it. After pop2Out sets checkBtn, a call with the same
    /// num picks up newBottle for dragging, and a different num is ignored. Between showPopupNext
    /// clearing checkBottle and pop2Out setting checkBtn, both branches are closed.
    /// </summary>
    public void selBottle(int num)
    {
		if (checkBottle) {
			GameManager.Instance.bottleSelect = num;
            SoundManager.instance.PlayEffect(SoundManager.instance.btn2Sound);
            GameObject.Find("set1").GetComponent<ParticleSystem>().Play();
            // The index is appended to each resource path, so a sprite named color1 to color6 is
            // loaded from each folder for the picked index.
            GameObject.Find("mix").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/milk layer/color" + GameManager.Instance.bottleSelect);
			GameObject.Find ("layer").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("candy ring/colors/color"+GameManager.Instance.bottleSelect);
			GameObject.Find ("liquid in jar").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("rock candy/colorliquid/color" + GameManager.Instance.bottleSelect);
            // Tint table for sugarpar. Index 4 has no entry because OnTouchUp plays sugarpar2 for
            // that index instead.
            if (GameManager.Instance.bottleSelect == 1)
            {
                GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.34f, 0.7f, 0.9f);
            }
            if (GameManager.Instance.bottleSelect == 2)
            {
                GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.32f, 0.94f, 0.34f);
            }
            if (GameManager.Instance.bottleSelect == 3)
            {
                GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.9f, 0.3f, 0.61f);
            }
            if (GameManager.Instance.bottleSelect == 5)
            {
                GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.95f, 0.4f, 0.42f);
            }
            if (GameManager.Instance.bottleSelect == 6)
            {
                GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.94f, 0.81f, 0.41f);
            }
            prevPos = GameObject.Find("back" + GameManager.Instance.bottleSelect).transform.position;
            // Destroying the Button components, rather than disabling them, means this pick branch
            // cannot be re-entered through the front buttons.
            for (int i = 1; i < 7; i++)
            {
                Destroy(GameObject.Find("front" + i).GetComponent<Button>());
            }
            // Stops the scroll view from scrolling once a color is chosen.
            GameObject.Find("mainimg").GetComponent<ScrollRect>().enabled = false;
            GameObject.Find("pop up1").transform.DOLocalMove(new Vector3(0, 0, 1), 1).SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(
                () =>
                {
                    showPopupNext();
                });
		} else if (checkBtn && num == GameManager.Instance.bottleSelect) {
			// Drag start. newBottle jumps to the pointer at z 0 and becomes fully opaque, and the
			// pointer hint is shown. OnTouchMove and OnTouchUp take over from here.
			itemSelected = true;
			newPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			newPosition.z = 0;
			GameObject.Find ("newBottle").transform.position = newPosition;
			GameObject.Find ("newBottle").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("pointer").GetComponent<SpriteRenderer> ().color = new Color(1,1,1 , 1);
			GameObject.Find ("colorSugar").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("candy ring/scene-1/sugar in bottle/color" + GameManager.Instance.bottleSelect);
		}
    }
    /// <summary>
    /// checkBottle is cleared only after the popNext scale-in finishes, so selBottle's pick branch
    /// stays open until then.
    /// </summary>
    void showPopupNext()
    {
        GameObject.Find("popNext").transform.DOScale(new Vector3(1, 1, 1), 0.7f).SetEase(Ease.OutElastic).OnComplete(
            () =>
            {
                checkBottle = false;
                popBtn();
            });

    }
    void popBtn()
    {
        GameObject.Find("popNext").GetComponent<tk2dButton>().enabled = true;
    }
    /// <summary>
    /// Reached twice. The first time follows the color pick: popUp1Check is true, and pop up1 leads
    /// to the sugar popup. The second time comes from showPopup1Again after the sugar is poured and
    /// leads to the glucose step with ing4 shown. Disabling popNext first stops a repeat tap during
    /// the 0.7 second shrink.
    /// </summary>
    void tapPop()
    {
        GameObject.Find("popNext").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("popNext").transform.DOScale(new Vector3(0, 0, 1), 0.7f).SetEase(Ease.OutElastic);
        SoundManager.instance.PlayEffect(SoundManager.instance.btn3Sound);
		if (popUp1Check) {
		GameObject.Find ("pop up1").transform.DOLocalMove (new Vector3 (-8, 0, 1), 1).SetEase (Ease.OutBack).OnComplete (
			() => {
				showPopup2 ();
			});
		} else {
				ing1.SetActive(false);
				ing2.SetActive(false);
				ing3.SetActive(false);
				ing4.SetActive(true);
			GameObject.Find ("pop up1").transform.DOLocalMove (new Vector3 (-8, 0, 1), 1).SetEase (Ease.OutBack).OnComplete (
				() => {
				waterMeasureJar();
				});
		}
    }    
    void showPopup2()
    {   popupCounts++;
		popUp1Check = false;
        if (popupCounts == 1)
        {
            GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(0, 0, 1), 1).SetEase(Ease.OutBack).OnComplete(
                () =>
                {
                    // The sugar sprite is set only after the popup has arrived.
                    GameObject.Find("sugarColor").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-1/sugar in bottle/color" + GameManager.Instance.bottleSelect);
                    showBottle();
                });
        }
        if (popupCounts == 2)
        {
            GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(0, 0, 1), 1).SetEase(Ease.OutBack).OnComplete(
                () =>
                {
                    showMixtureBowl();
                });
        }
    }
    /// <summary>
    /// The bottle's button is enabled only after its scale-in completes.
    /// </summary>
    void showBottle()
    {
        GameObject.Find("bottle").transform.DOScale(new Vector3(1, 1, 1), 0.7f).SetEase(Ease.OutElastic).OnComplete(
            () =>
            {
                bottleBtn();
            });
    }
    void bottleBtn()
    {
		GameObject.Find ("bottle").GetComponent<tk2dButton> ().enabled = true;
    }
    /// <summary>
    /// The move and the rotation both last 1 second. Only the rotation's completion continues the
    /// chain, with the bottle tilted 115 degrees.
    /// </summary>
    void tapBottle()
    {
		GameObject.Find ("bottle").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find("bottle").transform.DOLocalMove(new Vector3(1.24f, 1.76f, 1), 1).SetEase(Ease.Linear);
        GameObject.Find("bottle").transform.DORotate(new Vector3(0, 0, 115), 1, RotateMode.Fast).SetEase(Ease.Linear).OnComplete(
            () =>
            {
                showCount();
            });
    }   
    /// <summary>
    /// Starts the weight count and the pour together. Index 4 plays soda2; every other index plays
    /// soda, tinted from the same table as sugarpar. Tints for indices 1 to 3 are set before Play,
    /// and those for 5 and 6 just after it.
    /// </summary>
    void showCount()
    {
        StartCoroutine(countWeight());
        if (GameManager.Instance.bottleSelect == 1)
        {
            GameObject.Find("soda").GetComponent<ParticleSystem>().startColor = new Color(0.34f, 0.7f, 0.9f);
        }
        if (GameManager.Instance.bottleSelect == 2)
        {
            GameObject.Find("soda").GetComponent<ParticleSystem>().startColor = new Color(0.32f, 0.94f, 0.34f);
        }
        if (GameManager.Instance.bottleSelect == 3)
        {
            GameObject.Find("soda").GetComponent<ParticleSystem>().startColor = new Color(0.9f, 0.3f, 0.61f);
        }
        if (GameManager.Instance.bottleSelect == 4)
        {
            GameObject.Find("soda2").GetComponent<ParticleSystem>().Play();
        }
        else
        {
            GameObject.Find("soda").GetComponent<ParticleSystem>().Play();
        }
        if (GameManager.Instance.bottleSelect == 5)
        {
            GameObject.Find("soda").GetComponent<ParticleSystem>().startColor = new Color(0.95f, 0.4f, 0.42f);
        }
        if (GameManager.Instance.bottleSelect == 6)
        {
            GameObject.Find("soda").GetComponent<ParticleSystem>().startColor = new Color(0.94f, 0.81f, 0.41f);
        }
        // Loops until countWeight calls StopLoop.
        SoundManager.instance.PlayLoop(SoundManager.instance.sugarSound);
    }
    /// <summary>
    /// Adds one gram per step until sugarWeight reaches 200, and grows layer by 0.003 per step.
    /// Starting from the 1 set in Start, that is 199 steps, so layer's x and y scale grow by about
    /// 0.6. Each step waits at least 0.01 s and in practice at least one frame, so at 60 fps the
    /// count takes about 3.3 s.
    /// </summary>
    IEnumerator countWeight()
    {
        yield return new WaitForSeconds(0.1f);
        while (GameManager.Instance.sugarWeight < 200f)
        {
            GameManager.Instance.sugarWeight++;
            yield return new WaitForSeconds(0.01f);
            weightMesh.text = GameManager.Instance.sugarWeight + "g";
            // The two-argument Vector3 gives layer a z scale of 0.
            GameObject.Find("layer").transform.localScale = new Vector3(GameObject.Find("layer").transform.localScale.x + 0.003f, GameObject.Find("layer").transform.localScale.y + 0.003f);
        }
        SoundManager.instance.StopLoop();
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
        // Both pour systems are stopped, so this works whichever one showCount played.
        GameObject.Find("soda").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("soda2").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("bottle").transform.localRotation = Quaternion.Euler(0, 0, 0);
        // pop up2 slides out next. checkBtn opens the drag in selBottle only after that slide
        // ends.
        pop2Out();
    }
    void pop2Out()
    {
        GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(8, 0, 1), 1).SetDelay(0.5f).SetEase(Ease.OutBack).OnComplete(
            () =>
            {
				checkBtn = true;
				checkBottle = false;
            });
    }

    /// <summary>
    /// Handles the drop of the dragged bottle. A drop whose pivot lies inside actualBottle's sprite
    /// bounds locks the bottle in a tilted pose and starts the sugar pour. Any other drop sends the
    /// bottle back and leaves itemSelected set, so the next held frame moves it to the pointer
    /// again.
    /// </summary>
    void OnTouchUp()
    {
        if (itemSelected)
        {
            // Only newBottle's position is tested, not its whole sprite, so the drop point is the
            // bottle's pivot.
            if (GameObject.Find("actualBottle").GetComponent  <SpriteRenderer>().bounds.Contains(GameObject.Find("newBottle").transform.position))
            {
				GameObject.Find ("color1").GetComponent  <SpriteRenderer> ().sprite = Resources.Load<Sprite> ("candy ring/scene-1/sugar in pot/color"+GameManager.Instance.bottleSelect);
                GameObject.Find("newBottle").transform.localPosition  = new Vector3(1.51f, 0.47f);
                GameObject.Find("newBottle").transform.localRotation = Quaternion.Euler(0, 0, 116);
                GameObject.Find("newBottle").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                GameObject.Find("newBottle").GetComponent<SpriteRenderer>().sortingOrder = 18;
                GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                
                // Same tint table as selBottle; index 4 plays sugarpar2 untinted.
                if (GameManager.Instance.bottleSelect == 1)
                {
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.34f, 0.7f, 0.9f);
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().Play();
                }
                if (GameManager.Instance.bottleSelect == 2)
                {
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.32f, 0.94f, 0.34f);
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().Play();
                }
                if (GameManager.Instance.bottleSelect == 3)
                {
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.9f, 0.3f, 0.61f);
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().Play();
                }
                if (GameManager.Instance.bottleSelect == 4)
                {
                    GameObject.Find("sugarpar2").GetComponent<ParticleSystem>().Play();
                }
                if (GameManager.Instance.bottleSelect == 5)
                {
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.95f, 0.4f, 0.42f);
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().Play();
                }
                if (GameManager.Instance.bottleSelect == 6)
                {
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.94f, 0.81f, 0.41f);
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().Play();
                }

                SoundManager.instance.PlayLoop(SoundManager.instance.sugarSound);
                // color1 grows to full size over 1 s after a 0.5 s delay, and its completion ends
                // the pour.
                GameObject.Find("color1").transform.DOScale(new Vector3(1, 1, 1), 1).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(
					()=>{
							sugarBottleOut();
						});
				// Clearing checkBtn and itemSelected closes both selBottle's drag branch and the
				// touch handlers, so the bottle cannot be picked up again.
				checkBottlePos = false;
				checkBtn = false;
                itemSelected = false;
                
                
            }
            else
            {
                // dummyBottle's local x and y are used as newBottle's world position.
                GameObject.Find("newBottle").transform.position = new Vector2(GameObject.Find("dummyBottle").transform.localPosition.x, GameObject.Find("dummyBottle").transform.localPosition.y);
                
            }
        }
    }
    /// <summary>
    /// Runs on every frame the button is held.
    /// </summary>
    void OnTouchMove()
    {
        if (itemSelected)
        {
            newPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            newPosition.z = 0;
            GameObject.Find("newBottle").transform.position = newPosition;
        }
    }
    /// <summary>
    /// Stops both sugar systems because only one of them was played, depending on the index. After
    /// the bottle leaves, Canvas is deactivated, and showPopup1Again reuses pop up1 and popNext for
    /// the next step.
    /// </summary>
    void sugarBottleOut()
    {
        GameObject.Find("sugarpar").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("sugarpar2").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("newBottle").transform.localRotation = Quaternion.Euler(0, 0, 0);
        SoundManager.instance.StopLoop();
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("newBottle").transform.DOLocalMove(new Vector3(8, 0, 1), 1).SetDelay(0.3f).SetEase(Ease.OutBack).OnComplete(
            () =>
            {
                GameObject.Find("Canvas").SetActive(false);
                showPopup1Again();
            });
    }
    /// <summary>
    /// popUp1Check is already false here, so the popNext tap that follows takes tapPop's glucose
    /// branch.
    /// </summary>
    void showPopup1Again()
    {
        GameObject.Find("pop up1").transform.DOLocalMove(new Vector3(0, 0, 1),1).SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(
            () => {
                showPopupNext();
            });
    }
    /// <summary>
    /// Second use of pop up2. Here it brings in the glucose jar rather than the sugar bottle,
    /// because this path does not go through showPopup2.
    /// </summary>
    void waterMeasureJar()
    {
        GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(0, 0, 1), 1).SetEase(Ease.OutBack).OnComplete(
            () =>
            {
                showFillingJar();
            });
    }
	void showFillingJar(){
		GameObject.Find ("glucojar").transform.DOScale (new Vector3 (0.7f, 0.7f, 1), 0.7f).SetEase (Ease.OutElastic).OnComplete (
			()=>{
				glucoJarBtn2();
			});
	}
	/// <summary>
	/// SetLoops(-1) repeats the 0.7 to 0.6 shrink forever, each loop restarting from 0.7.
	/// tapGlucoJar2 ends it with DOKill.
	/// </summary>
	void glucoJarBtn2(){
		GameObject.Find ("glucojar").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find("glucojar").transform.DOScale(new Vector3(0.6f, 0.6f, 1), 0.7f).SetEase(Ease.Linear).SetLoops(-1);
	}
	/// <summary>
	/// The scale is reset to 0.7 before DOKill stops the pulse, so the jar rotates at full size
	/// wherever the pulse happened to be.
	/// </summary>
	void tapGlucoJar2(){
		GameObject.Find ("glucojar").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("glucojar").transform.localScale = new Vector3 (0.7f, 0.7f, 1);
		GameObject.Find ("glucojar").transform.DOKill ();
		GameObject.Find("glucojar").transform.DORotate(new Vector3(0, 0, 114), 0.7f, RotateMode.Fast).SetEase(Ease.InOutElastic).OnComplete(
			() =>
			{
				pourGlucose2();
			});
	}
	/// <summary>
	/// Sets the flag that Update polls. The fill itself runs frame by frame in Update, which also
	/// stops glucopar2 and the sound loop.
	/// </summary>
	void pourGlucose2(){
		GameObject.Find ("glucopar2").GetComponent<ParticleSystem> ().Play ();
		SoundManager.instance.PlayLoop (SoundManager.instance.waterSound);
		waterjarFillCheck = true;
	}
    /// <summary>
    /// Reached from Update once glucofill is full.
    /// </summary>
    void showPipeIn()
    {
        GameObject.Find("water pipe").transform.DOLocalMove(new Vector3(0, 5.28f, 1), 1).SetEase(Ease.Linear).OnComplete(
            () =>
            {
                dragPipe();
            });
    }
    /// <summary>
    /// Shared by both pipe stages, after showPipeIn and again after showJar. It enables the first
    /// pipe_drag component that GetComponent finds and sets waterPipeCheck1 on each call.
    /// </summary>
    void dragPipe()
    {
        GameObject.Find("pointer3").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        GameObject.Find("water pipe").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("water pipe").GetComponent<pipe_drag>().enabled = true;
        GameManager.Instance.waterPipeCheck1 = true;
    }
    /// <summary>
    /// Public entry that ends the first pipe stage. It sets scene2PipeCol false, raises the pipe to
    /// y 11 at its current x, and then moves on to the stove switch.
    /// </summary>
    public void pipeOut()
    {
        GameManager.Instance.scene2PipeCol = false;
		GameObject.Find("water pipe").transform.DOLocalMove(new Vector3(GameObject.Find ("water pipe").transform.localPosition.x, 11, 1), 1).SetEase(Ease.Linear).OnComplete(() => {
                showStoveBtn();
            });
    }
    void showStoveBtn()
    {
        GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("switch").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
    }
    /// <summary>
    /// Flips the switch sprite and disables its button. rb1 moves in after 0.3 s, and its arrival
    /// brings in the progress bar.
    /// </summary>
    void tapStoveBtn()
    {
        GameObject.Find("switch").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        GameObject.Find("switch").GetComponent<SpriteRenderer>().flipX = true;
        GameObject.Find("rb1").transform.DOLocalMove(new Vector3(-1.74f, 3.9f, 1), 0.7f).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(
             () =>
             {
                 progBarIn();
             });
    }
    /// <summary>
    /// potCol's collider is enabled before the bar slides in, and the arm becomes draggable only
    /// after the bar arrives.
    /// </summary>
    void progBarIn()
    {
        GameObject.Find("potCol").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("pointer5").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        GameObject.Find("progbar").transform.DOLocalMove(new Vector3(2.5f, 2.03f, 1), 0.7f).SetEase(Ease.OutElastic).OnComplete(
            () =>
            {
                dragArm();
            });
    }
    /// <summary>
    /// Besides enabling the arm drag, this prepares the colored mixture for later steps. mix,
    /// pipemix and the chosen ring's second child get the index's tint with alpha 0, so they start
    /// invisible. Index n maps to ringObjs child n−1; for example, index 3 tints child 2's child 1.
    /// Index 4 has its own tint here, unlike in the sugar tables.
    /// </summary>
    void dragArm()
    {
        GameObject.Find("hand").GetComponent<arm_drag>().enabled = true;
        GameObject.Find("hand").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("armCol").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("water pipe").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-5/pipe colors/color"+GameManager.Instance.bottleSelect);
        if (GameManager.Instance.bottleSelect == 1)
        {
            GameObject.Find("mix").GetComponent<SpriteRenderer>().color = new Color(0.34f, 0.7f, 0.9f, 0);
            GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.34f, 0.7f, 0.9f, 0);
            GameObject.Find("ringObjs").transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(0.34f, 0.7f, 0.9f, 0);
        }
        if (GameManager.Instance.bottleSelect == 2)
        {
            GameObject.Find("mix").GetComponent<SpriteRenderer>().color = new Color(0.32f, 0.94f, 0.34f, 0);
            GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.32f, 0.94f, 0.34f, 0);
            GameObject.Find("ringObjs").transform.GetChild(1).transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(0.32f, 0.94f, 0.34f, 0);
        }
        if (GameManager.Instance.bottleSelect == 3)
        {
            GameObject.Find("mix").GetComponent<SpriteRenderer>().color = new Color(0.9f, 0.3f, 0.61f, 0);
            GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.9f, 0.3f, 0.61f, 0);
            GameObject.Find("ringObjs").transform.GetChild(2).transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(0.9f, 0.3f, 0.61f, 0);
        }
        if (GameManager.Instance.bottleSelect == 4)
        {
            GameObject.Find("mix").GetComponent<SpriteRenderer>().color = new Color(0.06f, 0.77f, 0.92f, 0);
            GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.06f, 0.77f, 0.92f, 0);
            GameObject.Find("ringObjs").transform.GetChild(3).transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(0.06f, 0.77f, 0.92f, 0);
        }
        if (GameManager.Instance.bottleSelect == 5)
        {
            GameObject.Find("mix").GetComponent<SpriteRenderer>().color = new Color(0.95f, 0.4f, 0.42f, 0);
            GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.95f, 0.4f, 0.42f, 0);
            GameObject.Find("ringObjs").transform.GetChild(4).transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(0.95f, 0.4f, 0.42f, 0);
        }
        if (GameManager.Instance.bottleSelect == 6)
        {
            GameObject.Find("mix").GetComponent<SpriteRenderer>().color = new Color(0.94f, 0.81f, 0.41f, 0);
            GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.94f, 0.81f, 0.41f, 0);
            GameObject.Find("ringObjs").transform.GetChild(5).transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(0.94f, 0.81f, 0.41f, 0);
        }        
    }
    /// <summary>
    /// Public entry that ends the arm stage: it hides pointer5, lifts rb1 away, slides the bar out,
    /// and then calls popup2In.
    /// </summary>
    public void robotArmOut()
    {
        GameObject.Find("pointer5").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        GameObject.Find("rb1").transform.DOLocalMove(new Vector3(-1.74f, 11, 1), 0.7f).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(
             () =>
             {
                 progBarOut();
             });
    }
    void progBarOut()
    {
        GameObject.Find("progbar").transform.DOLocalMove(new Vector3(5, 2.03f, 1), 0.7f).SetEase(Ease.OutBack).OnComplete(
            () =>
            {
                popup2In();
            });
    }
    /// <summary>
    /// Swaps the ingredient set to ing3 and calls showPopup2 for the second time, so popupCounts
    /// becomes 2 and the mixture bowl follows. The 0.5 s Invoke repaints mixedlayer and layer while
    /// pop up2 is still sliding in.
    /// </summary>
    void popup2In()
    {
        ing1.SetActive(false);
        ing2.SetActive(false);
        ing4.SetActive(false);
        ing3.SetActive(true);
		Invoke ("showIngredients3Colors", 0.5f);
        showPopup2();
    }

	void showIngredients3Colors(){
		GameObject.Find ("mixedlayer").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("candy ring/milk bowl/color" + GameManager.Instance.bottleSelect);
		GameObject.Find ("layer").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("candy ring/milk bowl/color" + GameManager.Instance.bottleSelect);
	}

    /// <summary>
    /// Tints mixpar right away while the bowl scales in. Once the bowl is in, pot and stove slide
    /// off screen and the bowl button is enabled. Index 4 has no entry because pourMixedLiquid uses
    /// mixpar2 for it.
    /// </summary>
    void showMixtureBowl()
    {
        GameObject.Find("bowl").transform.DOScale(new Vector3(0.8f,0.8f, 1), 1).SetEase(Ease.OutElastic).OnComplete(
            () =>
            {
                GameObject.Find("pot").transform.DOLocalMove(new Vector3(13, -1.67f, 1), 0.7f).SetEase(Ease.OutBack);
                GameObject.Find("stove").transform.DOLocalMove(new Vector3(-8, -2.44f, 1), 0.7f).SetEase(Ease.OutBack);
                mixedBowl();
            });
        if (GameManager.Instance.bottleSelect == 1)
        {
            GameObject.Find("mixpar").GetComponent<ParticleSystem>().startColor = new Color(0.34f, 0.7f, 0.9f, 1);
        }
        if (GameManager.Instance.bottleSelect == 2)
        {
            GameObject.Find("mixpar").GetComponent<ParticleSystem>().startColor = new Color(0.32f, 0.94f, 0.34f, 1);
        }
        if (GameManager.Instance.bottleSelect == 3)
        {
            GameObject.Find("mixpar").GetComponent<ParticleSystem>().startColor = new Color(0.9f, 0.3f, 0.61f, 1);
        }
        if (GameManager.Instance.bottleSelect == 5)
        {
            GameObject.Find("mixpar").GetComponent<ParticleSystem>().startColor = new Color(0.95f, 0.4f, 0.42f, 1);
        }
        if (GameManager.Instance.bottleSelect == 6)
        {
            GameObject.Find("mixpar").GetComponent<ParticleSystem>().startColor = new Color(0.94f, 0.81f, 0.41f, 1);
        }  
    }
    void mixedBowl()
    {
		GameObject.Find ("bowl").GetComponent<tk2dButton> ().enabled = true;
    }
    /// <summary>
    /// Tilts the bowl 58 degrees after a 0.2 s delay and starts the pour when it arrives.
    /// </summary>
    void tapBowl()
    {
		GameObject.Find ("bowl").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find("bowl").transform.DORotate(new Vector3(0, 0, 58), 0.7f, RotateMode.Fast).SetEase(Ease.OutBack).SetDelay(0.2f).OnComplete(
() =>
{
    pourMixedLiquid();
});
    }
    /// <summary>
    /// The pour lasts as long as mixedlayer's scale tween: a 0.4 s delay plus 1.5 s.
    /// </summary>
    void pourMixedLiquid()
    {
        if (GameManager.Instance.bottleSelect == 4)
        {
            GameObject.Find("mixpar2").GetComponent<ParticleSystem>().Play();
        }
        else
        {
            GameObject.Find("mixpar").GetComponent<ParticleSystem>().Play();
        }
        GameObject.Find("mixedlayer").transform.DOScale(new Vector3(0.9f, 0.9f, 1), 1.5f).SetDelay(0.4f).SetEase(Ease.Linear).OnComplete(
        () => {
            stopPouringMixture();
        });
    }
    /// <summary>
    /// Stops both systems regardless of which one played, levels the bowl, and hands control to
    /// bowlBtn with pointer2 and its Arrw shown.
    /// </summary>
    void stopPouringMixture()
    {
        GameObject.Find("mixpar").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("mixpar2").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("bowl").transform.localRotation = Quaternion.Euler(0, 0, 0);
		GameObject.Find ("bowlBtn").GetComponent <tk2dButton> ().enabled = true;
        GameObject.Find("pointer2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		GameObject.Find ("pointer2").GetComponent <Arrw> ().enabled = true;
    }
    /// <summary>
    /// Disables the button and hides pointer2 before bowlBtn moves, so it can be pressed only once.
    /// </summary>
    void pressBowlBtn()
    {
		GameObject.Find ("bowlBtn").GetComponent <tk2dButton> ().enabled = false;
        GameObject.Find("pointer2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		GameObject.Find ("pointer2").GetComponent <Arrw> ().enabled = false;
        GameObject.Find("bowlBtn").transform.DOLocalMove(new Vector3(-0.022f, -0.8f, 1), 1).SetEase(Ease.Linear).OnComplete(
            () =>
            {
                greenLights();
            });
    }
    /// <summary>
    /// Lights green light1 and green light2, sets scene2PipeCol false, and after a 1 s delay slides
    /// pop up2 away to bring the pipe back.
    /// </summary>
    void greenLights()
    {
        for (int i = 1; i < 3; i++)
        {
            GameObject.Find("green light" + i).GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		}
        GameManager.Instance.scene2PipeCol = false;
        GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(8, 0, 1), 0.7f).SetDelay(1f).SetEase(Ease.OutBack).OnComplete(
            () =>
            {
                showPipeInAgain();
            });
    }
    /// <summary>
    /// Brings the pipe back to the same spot as showPipeIn, then the jar.
    /// </summary>
    void showPipeInAgain()
    {
        GameObject.Find("water pipe").transform.DOLocalMove(new Vector3(0, 5.28f, 1), 1).SetEase(Ease.Linear).OnComplete(
            () =>
            {
                showJar();
            });
    }
    /// <summary>
    /// Starts the second pipe stage. It sets the shared fill values, enables jarCol's collider, and
    /// adds a pipe_drag to the pipe before jar back drops in; dragPipe then runs again. The jar
    /// fill itself begins only when fillingJar is called.
    /// </summary>
    void showJar()
    {
        GameManager.Instance.rainbowPar = 2;
        GameManager.Instance.jarFillMultiColor = 1;
        GameObject.Find("jarCol").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find ("water pipe").AddComponent <pipe_drag> ();
        GameManager.Instance.waterPipeCheck2 = true;
        GameObject.Find("jar back").transform.DOLocalMove(new Vector3(0, -2.37f, 1), 1).SetEase(Ease.OutElastic).OnComplete(
            () =>
            {
                dragPipe();
            });
    }
    /// <summary>
    /// Only sets the static flag; Update does the filling on the frames that follow.
    /// </summary>
    public void fillingJar()
    {
        jarFillCheck = true;
    }
    /// <summary>
    /// Reached after the pipe leaves. From here the plate scales in, its shadow fades to opaque,
    /// and ringObjs slides to y 1.96, one after another.
    /// </summary>
    void jarOut()
    {
        GameObject.Find("jar back").transform.DOLocalMove(new Vector3(-8, -1.5f, 1), 0.7f).SetEase(Ease.OutBack).OnComplete(
            () =>
            {
                plateIn();
            });
    }
    void plateIn()
    {
        GameObject.Find("plate").transform.DOScale(new Vector3(1, 1, 1), 1).SetEase(Ease.OutElastic).OnComplete(
            () =>
            {
                showPlateShadow();
            });
    }
    void showPlateShadow()
    {
        GameObject.Find("plate shadow").GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.7f).OnComplete(
            () =>
            {
                showSticks();
            });
    }
    void showSticks()
    {
        GameObject.Find("ringObjs").transform.DOLocalMove(new Vector3(0, 1.96f, 1), 1).SetEase(Ease.Linear).OnComplete(
            () =>
            {
                showSelectionBtns();
            });
    }
	/// <summary>
	/// Enables ring1 to ring6 for dragging and shows the page buttons. Back starts disabled and at
	/// 0.4 alpha because F1Counter is 0, the first page.
	/// </summary>
	void showSelectionBtns(){
		for (int i = 1; i < 7; i++) {
			GameObject.Find ("ring"+i).GetComponent <BoxCollider> ().enabled = true;
			GameObject.Find ("ring"+i).GetComponent <s2_drag> ().enabled = true;
		}
		GameObject.Find ("NextBtn").transform.DOScale (new Vector3 (1, 1, 1), 1).SetEase (Ease.OutElastic);
		GameObject.Find ("BackBtn").transform.DOScale (new Vector3 (1, 1, 1), 1).SetEase (Ease.OutElastic);
		GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = false;
		GameObject.Find ("BackBtn").GetComponent <SpriteRenderer> ().color = new Color (1, 1, 1, 0.4f);
	}
    /// <summary>
    /// Both page buttons are disabled during the 0.5 s iTween move, and nextBtnfalse re-enables
    /// them when it ends. Trace: from F1Counter 0, a press gives 1 and F2Counter −1, takes the else
    /// branch, restores Back's alpha and moves ringObjs 6.8 left. A second press gives 2, dims
    /// Next, and nextBtnfalse then enables only Back.
    /// </summary>
    void NextBtn()
    {
        F1Counter++;
        F2Counter--;
		GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = false;
		GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = false;
        if (F1Counter == 2) {
            Debug.Log("1");
			GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = false;
			GameObject.Find ("NextBtn").GetComponent <SpriteRenderer> ().color = new Color (1, 1, 1, 0.4f);
			iTween.MoveTo (GameObject.Find ("ringObjs"), iTween.Hash ("x", GameObject.Find ("ringObjs").transform.position.x - 6.8f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "nextBtnfalse", "oncompletetarget", gameObject));
        }
        else
        {
			GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = false;
			GameObject.Find ("BackBtn").GetComponent <SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			iTween.MoveTo (GameObject.Find ("ringObjs"), iTween.Hash ("x", GameObject.Find ("ringObjs").transform.position.x - 6.8f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "nextBtnfalse", "oncompletetarget", gameObject));
        }
    }
    /// <summary>
    /// Mirror of NextBtn. F2Counter reaching 0 marks the first page, so Back is dimmed and
    /// BackBtnfalse leaves only Next enabled. Otherwise Next's alpha is restored and both buttons
    /// come back. The move is +6.8, which undoes one NextBtn move of −6.8.
    /// </summary>
    void BackBtn()
    {
        F1Counter--;
        F2Counter++;
		GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = false;
		GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = false;
		if (F2Counter == 0) {
            Debug.Log("1");
			GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = false;
			GameObject.Find ("BackBtn").GetComponent <SpriteRenderer> ().color = new Color (1, 1, 1, 0.4f);
			iTween.MoveTo (GameObject.Find ("ringObjs"), iTween.Hash ("x", GameObject.Find ("ringObjs").transform.position.x + 6.8f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "BackBtnfalse", "oncompletetarget", gameObject));

        }
        else
		{
			GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = false;
			GameObject.Find ("NextBtn").GetComponent <SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			iTween.MoveTo (GameObject.Find ("ringObjs"), iTween.Hash ("x", GameObject.Find ("ringObjs").transform.position.x + 6.8f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "BackBtnfalse", "oncompletetarget", gameObject));
        }
    }
    /// <summary>
    /// Named as a string in iTween's oncomplete, so renaming it breaks the callback without a
    /// compile error.
    /// </summary>
    void nextBtnfalse()
    {
        if (F1Counter == 2)
        {
			GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = false;
			GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = true;
        }
        else
        {
			GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = true;
			GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = true;
        }
    }
    /// <summary>
    /// Re-enables the buttons after a Back move. It is also named as a string in BackBtn's iTween
    /// hash.
    /// </summary>
    void BackBtnfalse()
    {
        if (F2Counter==0)
        {
			GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = true;
			GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = false;
        }
        else
        {
			GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = true;
			GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = true;
        }
    }
    /// <summary>
    /// Public entry for a chosen stick. It stores the stick in stickCheck and spins it 1080 degrees
    /// around the world x axis every 0.7 s, forever, since Incremental loops keep adding. It also
    /// hides the page buttons, slides ringObjs off to x 8, and starts coloringStick, which later
    /// stops the spin.
    /// </summary>
    public void mixSticks(GameObject stick)
    {
		stickCheck = stick;
		stick.transform.DORotate(new Vector3(1080, 0, 0), 0.7f, RotateMode.WorldAxisAdd).SetDelay(0.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
		GameObject.Find ("NextBtn").transform.DOScale (new Vector3 (0,0,1), 1).SetEase (Ease.OutSine);
		GameObject.Find ("BackBtn").transform.DOScale (new Vector3 (0,0,1), 1).SetEase (Ease.OutSine);
		GameObject.Find ("ringObjs").transform.DOLocalMove(new Vector3(8,1.96f,1), 0.7f).SetEase(Ease.Linear);
        StartCoroutine(coloringStick());
    }
    /// <summary>
    /// Fades plate's child 2's child 1 toward opaque by 0.2 alpha per second of frame time, checked
    /// about every 0.01 s. From alpha 0 at 60 fps, each step adds about 0.0033, so the fade takes
    /// roughly 5 s. RGB is forced to white on each step.
    /// </summary>
    IEnumerator coloringStick()
    {
        yield return new WaitForSeconds(1);
        while (GameObject.Find("plate").transform.GetChild(2).gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.a < 1)
        {
            
            GameObject.Find("plate").transform.GetChild(2).gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color= new Color(1,1,1,GameObject.Find("plate").transform.GetChild(2).gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.a+0.2f*Time.deltaTime);
            yield return new WaitForSeconds(0.01f);

        }
		// Stops the endless spin before setting the rotation, since a running rotate tween would
		// keep overriding it.
		stickCheck.transform.DOKill ();
		stickCheck.transform.localRotation = Quaternion.Euler (0, 0, 0);
		// Reparented to the s2_RockCandy object, so stickInCenter's local move is measured in that
		// object's space.
		stickCheck.transform.parent = GameObject.Find ("s2_RockCandy").transform;
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find ("set3").GetComponent <ParticleSystem> ().Play ();
		// Only belt2's own fade completion continues the chain; its children fade alongside it
		// without callbacks.
		GameObject.Find ("belt2").GetComponent <SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 1).OnComplete (
	()=>{
	    		stickInCenter();
		});
		for (int i = 0; i < GameObject.Find ("belt2").transform.childCount; i++) {
			GameObject.Find ("belt2").transform.GetChild (i).gameObject.GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 1);
		}

        print("stick color done");
    }
	/// <summary>
	/// Spins the stick three turns about its local z axis while moving it to the center point, then
	/// removes the plate.
	/// </summary>
	void stickInCenter(){
		stickCheck.transform.DORotate (new Vector3 (0, 0, 1080), 1, RotateMode.LocalAxisAdd).SetEase (Ease.Linear);
		stickCheck.transform.DOLocalMove (new Vector3 (-0.07f, 0.7f, -1), 1).SetEase (Ease.OutElastic).OnComplete (
			() => {
				plateOut ();
			});
	}
    /// <summary>
    /// While the plate slides away, this prepares stick child 2 for dipping. It takes the index's
    /// tint at alpha 0, and for index 4 a different sugar sprite drawn in white. stickSugarColor
    /// later raises that alpha.
    /// </summary>
    void plateOut()
    {
        GameObject.Find("plate").transform.DOLocalMove(new Vector3(-7, -2.1f, 0), 1).SetEase(Ease.OutBack).OnComplete(
            ()=>{
                showJarAgain();
            });
		if (GameManager.Instance.bottleSelect == 1) {
			stickCheck.transform.GetChild (2).gameObject.GetComponent <SpriteRenderer> ().color = new Color (0.34f, 0.7f, 0.9f, 0);
		}
        if (GameManager.Instance.bottleSelect == 2)
        {
			stickCheck.transform.GetChild (2).gameObject.GetComponent <SpriteRenderer> ().color = new Color (0.32f, 0.94f, 0.34f, 0);
        }
        if (GameManager.Instance.bottleSelect == 3)
        {
			stickCheck.transform.GetChild (2).gameObject.GetComponent <SpriteRenderer> ().color = new Color (0.9f, 0.3f, 0.61f, 0);
        }
        if (GameManager.Instance.bottleSelect == 4)
        {
			stickCheck.transform.GetChild (2).gameObject.GetComponent <SpriteRenderer> ().sprite = Resources.Load <Sprite> ("rock candy/sugar on stick");
			stickCheck.transform.GetChild (2).gameObject.GetComponent <SpriteRenderer> ().color = new Color (1,1,1, 0);
        }
        else
        {
			stickCheck.transform.GetChild (2).gameObject.GetComponent <SpriteRenderer> ().sprite = Resources.Load <Sprite> ("rock candy/scene-5/sugar on stick");
        }
        if (GameManager.Instance.bottleSelect == 5)
        {
			stickCheck.transform.GetChild (2).gameObject.GetComponent <SpriteRenderer> ().color = new Color (0.95f, 0.4f, 0.42f, 0);
        }
        if (GameManager.Instance.bottleSelect == 6)
        {
			stickCheck.transform.GetChild (2).gameObject.GetComponent <SpriteRenderer> ().color = new Color (0.94f, 0.81f, 0.41f, 0);
        }
    }
    void showJarAgain()
    {
        GameObject.Find("jar back").transform.DOLocalMove(new Vector3(0, -2.37f, 1), 1).SetEase(Ease.OutElastic).OnComplete(
            () =>
            {
                stickEffect();
            });
    }
    /// <summary>
    /// Called once from showJarAgain and again after each dip. Trace: calls 1 and 2 enable the
    /// stick's button and start a pulsing scale. Call 3 finishes with a cheer, sends the jar away
    /// and starts eating.
    /// </summary>
    void stickEffect()
    {
       
        stickDipCheck++;
        if (stickDipCheck > 2)
        {
            print("dipped");
            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
            GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
            GameObject.Find("jar back").transform.DOLocalMove(new Vector3(-8, -1.5f, 1), 1).SetEase(Ease.OutBack).OnComplete(
                () =>
                {
                    eatingScript();
                });
        }
        else
        {
            stickCheck.GetComponent<tk2dButton>().enabled = true;
            // Loops until tapOnStick kills it. The pulse also sets the z scale to −1, and
            // tapOnStick resets all axes to 1.
            stickCheck.transform.DOScale(new Vector3(0.9f, 0.9f, -1), 0.7f).SetEase(Ease.OutSine).SetLoops(-1);
        }
    }
    /// <summary>
    /// The button is turned off and the tweens are killed before the move, so the pulse cannot
    /// fight the dip move.
    /// </summary>
    void tapOnStick()
    {
        stickCheck.GetComponent<tk2dButton>().enabled = false;
        stickCheck.transform.DOKill();
        stickCheck.transform.localScale = new Vector3(1, 1, 1);
		stickCheck.transform.DOLocalMove(new Vector3(-0.1f, -1.8f, 1), 0.7f).SetEase(Ease.OutBack).OnComplete(
	        () =>
	        {
		        stickSugarColor();
	        });
    }
    /// <summary>
    /// With alpha 0 from plateOut, the two dips give 0.5 and then 1.0.
    /// </summary>
    void stickSugarColor()
    {
        stickColored = stickColored + stickColored;
        
        // Child 2's alpha rises by 0.5 on each dip. The RGB components keep the tint chosen in
        // plateOut.
        stickCheck.transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().color = new Color(stickCheck.transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().color.r, stickCheck.transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().color.g, stickCheck.transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().color.b, stickCheck.transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().color.a + 0.5f);
		// The 1.5 s pause holds the stick in the jar before stickRepos lifts it.
		Invoke ("stickRepos", 1.5f);
    }
	/// <summary>
	/// Raises the stick to y −1 and lets stickEffect decide whether to offer another dip.
	/// </summary>
	void stickRepos(){
		stickCheck.transform.DOLocalMove(new Vector3(-0.07f, -1f, -1), 0.7f).SetEase(Ease.OutElastic).OnComplete(
			() =>
			{
				stickEffect();
			});
	}
	/// <summary>
	/// Adds Eating2 to bg at run time and shows the tap prompt. Bites are counted in AddMask and
	/// checked at the end of Update.
	/// </summary>
	void eatingScript(){
        GameObject.Find("bg").AddComponent<Eating2>();
		GameObject.Find ("tap to eat").transform.DOScale (new Vector3 (0.8f, 0.8f, 1), 1).SetEase (Ease.OutElastic);
	}
    /// <summary>
    /// Public entry that registers a bite at world point (x, y). A point strictly inside x −1.18 to
    /// 0.5 and y −3 to −0.58 clones DepthMask there, moves and plays eatPar, and adds one to
    /// eatCount; a point outside does nothing. For example, (0, −1) counts and (0, −0.5) does not.
    /// </summary>
    public void AddMask(float x, float y)
    {
		//DepthMask
		if (x > -1.18f && y > -3f && x < .5f && y < -.58f) {
            // Clones the scene's DepthMask object, which still exists because removeMask destroyed
            // only its collider.
            Instantiate(GameObject.Find("DepthMask"), new Vector3(x, y, 0), Quaternion.identity);
            GameObject.Find("eatPar").transform.localPosition = new Vector3(x, y);
            GameObject.Find("eatPar").GetComponent<ParticleSystem>().Play();
            GameManager.Instance.eatCount++;
        }
    }
    /// <summary>
    /// Runs when the next button finishes scaling in at the end of the scene.
    /// </summary>
    void nextEffect(){
        GameObject.Find("home").GetComponent<ButtonEffect>().enabled = true;
        GameObject.Find("replay").GetComponent<ButtonEffect>().enabled = true;
		GameObject.Find ("next").GetComponent <LeftArrowEffect> ().enabled = true;
    }
    /// <summary>
    /// Resets the static counter and every listed GameManager field, then loads build index 1, so
    /// the next scene starts from the same defaults. home and replay repeat this reset with indices
    /// 0 and 3, so a field added to the reset needs adding in all three.
    /// </summary>
    void next()
    {
		counter = 0;
		GameManager.Instance.jarFillMultiColor = 0;
        GameManager.Instance.rainbowPar = 0;
        GameManager.Instance.bottleSelect = 0;
        GameManager.Instance.sugarWeight = 1;   
        GameManager.Instance.selectedBottle = 0;
        GameManager.Instance.ringShape = 0;
        GameManager.Instance.trayColCount = 1;
        GameManager.Instance.ringsCheck = null;
        GameManager.Instance.changedRing1 =null;
        GameManager.Instance.changedRing2=null;
        GameManager.Instance.changedRing3 = null;
        GameManager.Instance.changedRing4 =null;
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
        Application.LoadLevel(1);     
    }

    /// <summary>
    /// Same reset as next, then loads build index 0.
    /// </summary>
    void home()
    {
        counter = 0;
		GameManager.Instance.jarFillMultiColor = 0;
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
        Application.LoadLevel(0);
    }
    /// <summary>
    /// Same reset as next, then loads build index 3.
    /// </summary>
    void replay()
    {
		counter = 0;
		GameManager.Instance.jarFillMultiColor = 0;
        GameManager.Instance.rainbowPar = 0;
        GameManager.Instance.bottleSelect = 0;
        GameManager.Instance.sugarWeight = 1;
        GameManager.Instance.selectedBottle = 0;
        GameManager.Instance.ringShape = 0;
        GameManager.Instance.trayColCount = 1;
        GameManager.Instance.ringsCheck = null;
        GameManager.Instance.changedRing1 =null;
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
        Application.LoadLevel(3);
    }
    /// <summary>
    /// Each frame, forces portrait, routes the pointer to the drag handlers, advances whichever
    /// fill is running, and checks for the end of eating. Release is checked before hold; on the
    /// release frame GetMouseButton is false, so only OnTouchUp runs.
    /// </summary>
    void Update()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        if (Input.GetMouseButtonUp(0))
        {
            OnTouchUp();
        }
        if (Input.GetMouseButton(0))
        {
            OnTouchMove();
        }
        if (jarFillCheck == true)
        {
            // The jar liquid grows 1 unit of height per second at a fixed width of 2.68 until it
            // passes 3.52. SpriteRenderer.size changes the drawn shape only in Sliced or Tiled
            // draw mode.
            if (GameObject.Find("liquid in jar").GetComponent<SpriteRenderer>().size.y <= 3.52f)
            {
                GameObject.Find("liquid in jar").GetComponent<SpriteRenderer>().size = new Vector2(2.68f, GameObject.Find("liquid in jar").GetComponent<SpriteRenderer>().size.y + 1 * Time.deltaTime);

            }
            else
            {
                // Completion runs in a single frame: the drag and collision parts are destroyed,
                // the pour is stopped, and the pipe lifts after 1 s. Clearing jarFillCheck keeps
                // this from repeating.
                Destroy(GameObject.Find("water pipe").GetComponent<pipe_drag>());
                Destroy(GameObject.Find("water pipe").GetComponent<BoxCollider>());
                Destroy(GameObject.Find("jarCol").GetComponent<CollisionScript>());
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
                GameObject.Find("pipemix").GetComponent<ParticleSystem>().Stop();
                                GameObject.Find("pipemix2").GetComponent<ParticleSystem>().Stop();
                SoundManager.instance.StopLoop();
                GameObject.Find("water pipe").transform.DOLocalMove(new Vector3(0, 11, 1), 0.7f).SetDelay(1).SetEase(Ease.Linear).OnComplete(
                    () =>
                    {
                        jarOut();
                    });
                jarFillCheck = false;

            }
		}
		if (waterjarFillCheck == true)
		{
			// Moves height at 0.3 per second from liquid to glucofill until glucofill passes 1.95;
			// from a height of 0 that takes about 6.5 s.
			if (GameObject.Find("glucofill").GetComponent<SpriteRenderer>().size.y <= 1.95f)
			{
				GameObject.Find("glucofill").GetComponent<SpriteRenderer>().size = new Vector2(2.67f, GameObject.Find("glucofill").GetComponent<SpriteRenderer>().size.y + 0.3f * Time.deltaTime);
				GameObject.Find("liquid").GetComponent<SpriteRenderer>().size = new Vector2(2.67f, GameObject.Find("liquid").GetComponent<SpriteRenderer>().size.y - 0.3f * Time.deltaTime);

			}
			else
			{
				// Completion: stops the pour and the loop, levels the jar, and after 1 s slides
				// pop up2 out to bring the pipe in. Clearing the flag ends the fill.
				SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
				GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
				GameObject.Find("glucopar2").GetComponent<ParticleSystem>().Stop();
				SoundManager.instance.StopLoop();
				GameObject.Find("glucojar").transform.localRotation = Quaternion.Euler(0, 0, 0);
				GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(8, 0, 1), 0.7f).SetDelay(1).SetEase(Ease.OutBack).OnComplete(
					() =>
					{
						showPipeIn();
					});
				waterjarFillCheck = false;

			}
		}

        // An eatCount of 4 or more ends the scene once; setting eatCheck at the end stops the
        // buttons from re-tweening every frame.
        if(GameManager.Instance.eatCount >= 4 && eatCheck == false)
        {
            
            print("end of scene");
            if(eatingCheck == true)
            {
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range
            (0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
                // Plays set1, set2 and set3.
                for (int i = 1; i < 4; i++)
                {
                    GameObject.Find("set"+i).GetComponent<ParticleSystem>().Play();
                }
                GameObject.Find("endtask").GetComponent<AudioSource>().Play();
                eatingCheck = false;
            }
            // Delays of 0.1, 0.3 and 0.5 s bring home, replay and next in one after another.
            // next's completion enables the button effects.
            GameObject.Find("home").transform.DOScale(new Vector3(1, 1, 1), 0.7f).SetDelay(0.1f).SetEase(Ease.OutElastic);
            GameObject.Find("replay").transform.DOScale(new Vector3(1, 1, 1), 0.7f).SetDelay(0.3f).SetEase(Ease.OutElastic);
            GameObject.Find("next").transform.DOScale(new Vector3(1, 1, 1), 0.7f).SetDelay(0.5f).SetEase(Ease.OutElastic).OnComplete
                (()=>{
                    nextEffect();
                });
            eatCheck = true;
        }
    }
}
