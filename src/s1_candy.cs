/*
 * Runs one candy-making scene as a chain of DOTween and iTween animations, where OnComplete
 * callbacks start the next step, so steps follow a fixed order and most inputs are enabled only
 * after the previous animation ends. The bottle number chosen in selBottle is stored in
 * GameManager.Instance.bottleSelect. It is read later to build Resources sprite paths and to pick
 * particle colors; the shape choice adds ringShape. Update sends mouse input to bottle dragging,
 * grows the syrup fill and ends the scene once eatCount reaches 4. next, home and replay reset the
 * shared GameManager fields before loading another scene.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Scene state lives in two places: private flags here that decide which input is accepted, and
/// GameManager.Instance fields shared with other components. Most objects are looked up by name
/// with GameObject.Find at each use, and Find only returns active objects, so renaming or
/// deactivating a scene object breaks the step that uses it.
/// </summary>
public class s1_candy : MonoBehaviour
{
    /// <summary>
    /// Shows the sugar count as "&lt;n&gt;g" while countWeight runs, for example "150g" halfway
    /// through.
    /// </summary>
    public tk2dTextMesh weightMesh;
    /// <summary>
    /// World-space drag target for newBottle; z is zeroed after ScreenToWorldPoint so the bottle
    /// stays on the z = 0 plane.
    /// </summary>
    private Vector3 newPosition;
    /// <summary>
    /// True while newBottle follows the pointer; set by the drag branch of selBottle and cleared
    /// only by a drop inside actualBottle in OnTouchUp.
    /// </summary>
    private bool itemSelected;
    private bool setted;
    private Vector3 prevPos;
    /// <summary>
    /// Gate for the drag branch of selBottle: pop2Out sets it once the weighing popup has left, and
    /// a successful drop clears it so the drag cannot start again.
    /// </summary>
    private bool checkBtn;
    public GameObject ing1;
    public GameObject ing2;
    public GameObject ing3;
    /// <summary>
    /// While true, Update grows the glucofill sprite each frame; pourGlucose sets it, and Update
    /// clears it when the fill passes 0.28.
    /// </summary>
    private bool jarFillCheck;
    /// <summary>
    /// Counts calls to showPopup2: 1 shows the weighing bottle, 2 the glucose jar, and higher
    /// values do nothing.
    /// </summary>
    private int popupCounts;
    /// <summary>
    /// Strip position for the two Next/Back carousels. F1Counter rises on Next and falls on Back,
    /// and F2Counter moves the opposite way, so F2Counter always equals -F1Counter; F1Counter at
    /// the strip's limit disables Next, and F2Counter back at 0 disables Back.
    /// </summary>
    private int F1Counter;
    private int F2Counter;
    /// <summary>
    /// Holder of the shape-choice strip; ringObjs activates it and showMixtureBowl deactivates it
    /// again.
    /// </summary>
    public GameObject candyRingObjs;
    public static int onTrayCandy;
    private int candyCount;
    private bool eatCheck;
    /// <summary>
    /// Starts true, so the first selBottle call takes the selection branch; showPopupNext and
    /// pop2Out set it false, after which selBottle only starts drags.
    /// </summary>
    private bool checkBottle = true;
    private bool checkBottlePos = true;
    /// <summary>
    /// Tray candies moved by tapOnTrayCandy, index 0 to 3 for candy numbers 1 to 4. The array is
    /// created with four slots, but a serialized Inspector value replaces it.
    /// </summary>
    public GameObject[] newCandies = new GameObject[4];
    /// <summary>
    /// Lets eatCandy add the Eating component only once, although fadeOutTray, and through it
    /// eatCandy, runs once per newCandies entry.
    /// </summary>
    private bool eatScriptCheck = true;
    private bool particlesCheck = true;
    /// <summary>
    /// Makes the end-of-scene cheer, particles and endtask sound in Update play once.
    /// </summary>
    private bool eatingCheck = true;

    private void Start()
    {
        // Forces a 2:3 width-to-height camera aspect (0.666666687 is the float nearest 2/3)
        // whatever the device screen is.
        Camera.main.aspect = 0.666666687f;
        // Writes the GameManager fields this scene reads, so values left by an earlier run do not
        // carry over; sugarWeight starts at 1, the value countWeight later counts up from.
        GameManager.Instance.bottleSelect = 0;
        GameManager.Instance.sugarWeight = 1;
        GameManager.Instance.trayColCount = 1;
        GameManager.Instance.eatCount = 0;
        GameManager.Instance.sceneCheckCount = 1;
        this.prevPos = GameObject.Find("newBottle").transform.position;
        this.F1Counter = 0;
        this.F2Counter = 0;
        GameManager.Instance.scene5HandColCheck = true;
        GameManager.Instance.rainbowPar = 1;
        // The intro chain starts here: mainimg slides to y 0.99, then showBowl drops the pot in,
        // then showBtns makes the six front buttons clickable, so none can be pressed during the
        // animation.
        GameObject.Find("mainimg").transform.DOLocalMove(new Vector3(0f, 0.99f, 1f), 1f, false).SetEase(Ease.Linear).OnComplete(() => this.showBowl());
        TsAdsManager.InitializeAdmobInterstitial();
        // Invoke calls removeMask by its string name after one second, so renaming the method
        // stops the call without a compile error.
        this.Invoke("removeMask", 1f);
    }

    private void removeMask()
    {
        // Only the BoxCollider is destroyed. The DepthMask object stays, and AddMask later clones
        // it, so the clones carry no BoxCollider either.
        Object.Destroy(GameObject.Find("DepthMask").GetComponent<BoxCollider>());
    }

    /// <summary>
    /// The pot drops in with a bounce, and the bottle buttons are enabled only after it lands.
    /// </summary>
    private void showBowl()
    {
        GameObject.Find("pot").transform.DOLocalMove(new Vector3(0f, -1.35f, 1f), 1f, false).SetEase(Ease.OutBounce).OnComplete(() => this.showBtns());
    }

    private void showBtns()
    {
        // i runs from 1 to 6, matching front1 to front6; selBottle later destroys the Button on
        // the same six objects.
        for (int i = 1; i < 7; i++)
        {
            GameObject.Find("front" + i).GetComponent<UnityEngine.UI.Button>().interactable = true;
        }
    }

    /// <summary>
    /// Handles a bottle button in two modes. While checkBottle is true, it records num as the
    /// choice, tints sprites and particles for it, removes the six front buttons and opens pop up1.
    /// Later, and only when checkBtn is set and num equals the stored choice, it starts dragging
    /// newBottle from the pointer; any other number is ignored.
    /// </summary>
    public void selBottle(int num)
    {
        if (this.checkBottle)
        {
            GameManager.Instance.bottleSelect = num;
            SoundManager.instance.PlayEffect(SoundManager.instance.btn2Sound);
            GameObject.Find("set1").GetComponent<ParticleSystem>().Play();
            // Sprite paths end in the bottle number. For example, num 3 loads "candy ring/milk
            // layer/color3" and "candy ring/colors/color3"; Resources.Load returns null when no
            // resource matches the path.
            GameObject.Find("mix").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/milk layer/color" + GameManager.Instance.bottleSelect);
            GameObject.Find("layer").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/colors/color" + GameManager.Instance.bottleSelect);
            // Value 4 has no branch here. Its sugar stream comes from the separate sugarpar2
            // system played in OnTouchUp, so sugarpar keeps its current color.
            if (GameManager.Instance.bottleSelect == 1)
            {
                GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.34f, 0.7f, 0.9f, 1f);
            }

            if (GameManager.Instance.bottleSelect == 2)
            {
                GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.32f, 0.94f, 0.34f, 1f);
            }

            if (GameManager.Instance.bottleSelect == 3)
            {
                GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.9f, 0.3f, 0.61f, 1f);
            }

            if (GameManager.Instance.bottleSelect == 5)
            {
                GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.95f, 0.4f, 0.42f, 1f);
            }

            if (GameManager.Instance.bottleSelect == 6)
            {
                GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.94f, 0.81f, 0.41f, 1f);
            }

            this.prevPos = GameObject.Find("back" + GameManager.Instance.bottleSelect).transform.position;
            // Destroying the Button components, instead of disabling them, means these six buttons
            // cannot accept another selection for the rest of the scene.
            for (int i = 1; i < 7; i++)
            {
                Object.Destroy(GameObject.Find("front" + i).GetComponent<UnityEngine.UI.Button>());
            }
            // Stops scrolling of mainimg once a choice is made.
            GameObject.Find("mainimg").GetComponent<UnityEngine.UI.ScrollRect>().enabled = false;
            GameObject.Find("pop up1").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 1f, false).SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(() => this.showPopupNext());
            return;
        }

        if (this.checkBtn && num == GameManager.Instance.bottleSelect)
        {
            // Drag branch: the bottle jumps to the pointer at once and turns opaque with the
            // pointer hint shown; OnTouchMove then keeps it under the pointer while the button is
            // held.
            this.itemSelected = true;
            this.newPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            this.newPosition.z = 0f;
            GameObject.Find("newBottle").transform.position = this.newPosition;
            GameObject.Find("newBottle").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            // colorSugar shows the sugar for the stored choice, for example ".../sugar in
            // bottle/color2" for bottle 2.
            GameObject.Find("colorSugar").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-1/sugar in bottle/color" + GameManager.Instance.bottleSelect);
        }
    }

    private void showPopupNext()
    {
        // checkBottle is cleared only after popNext finishes scaling in, in the same callback that
        // enables popNext's button.
        GameObject.Find("popNext").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(() =>
        {
            this.checkBottle = false;
            this.popBtn();
        });
    }

    private void popBtn()
    {
        GameObject.Find("popNext").GetComponent<tk2dButton>().enabled = true;
    }

    /// <summary>
    /// Closes popNext and slides pop up1 off to x -8, then calls showPopup2, which increments
    /// popupCounts and picks the step that follows. tapGluco calls this a second time, which is how
    /// popupCounts reaches 2.
    /// </summary>
    private void tapPop()
    {
        SoundManager.instance.PlayEffect(SoundManager.instance.btn3Sound);
        GameObject.Find("popNext").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("popNext").transform.DOScale(new Vector3(0f, 0f, 1f), 0.7f).SetEase(Ease.OutElastic);
        GameObject.Find("pop up1").transform.DOLocalMove(new Vector3(-8f, 0f, 1f), 1f, false).SetEase(Ease.OutBack).OnComplete(() => this.showPopup2());
    }

    private void showPopup2()
    {
        // The first call shows the weighing bottle and the second shows the glucose jar. The count
        // is a field of this component, so it starts again at 0 with each scene load.
        this.popupCounts++;
        if (this.popupCounts == 1)
        {
            GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 1f, false).SetEase(Ease.OutBack).OnComplete(() =>
            {
                // sugarColor's sprite is set before the bottle scales in, so the bottle already
                // shows the chosen sugar when it appears.
                GameObject.Find("sugarColor").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-1/sugar in bottle/color" + GameManager.Instance.bottleSelect);
                this.showBottle();
            });
        }

        if (this.popupCounts == 2)
        {
            GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 1f, false).SetEase(Ease.OutBack).OnComplete(() => this.showGlucoJar());
        }
    }

    /// <summary>
    /// The bottle becomes tappable only after it has scaled in fully.
    /// </summary>
    private void showBottle()
    {
        GameObject.Find("bottle").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(() => this.bottleBtn());
    }

    private void bottleBtn()
    {
        GameObject.Find("bottle").GetComponent<tk2dButton>().enabled = true;
    }

    /// <summary>
    /// Disables the bottle first so a second tap cannot restart the tilt. The move and the 115°
    /// rotation both last 1 s, and only the rotation's completion starts showCount.
    /// </summary>
    private void tapBottle()
    {
        GameObject.Find("bottle").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("bottle").transform.DOLocalMove(new Vector3(1.24f, 1.76f, 1f), 1f, false).SetEase(Ease.Linear);
        GameObject.Find("bottle").transform.DORotate(new Vector3(0f, 0f, 115f), 1f, RotateMode.Fast).SetEase(Ease.Linear).OnComplete(() => this.showCount());
    }

    /// <summary>
    /// Starts the weight counter and the pouring stream together. Bottle 4 plays soda2; every other
    /// value plays the shared soda system tinted for the choice. countWeight stops the looping
    /// sugar sound when the count ends.
    /// </summary>
    private void showCount()
    {
        StartCoroutine(this.countWeight());
        if (GameManager.Instance.bottleSelect == 1)
        {
            GameObject.Find("soda").GetComponent<ParticleSystem>().startColor = new Color(0.34f, 0.7f, 0.9f, 1f);
        }

        if (GameManager.Instance.bottleSelect == 2)
        {
            GameObject.Find("soda").GetComponent<ParticleSystem>().startColor = new Color(0.32f, 0.94f, 0.34f, 1f);
        }

        if (GameManager.Instance.bottleSelect == 3)
        {
            GameObject.Find("soda").GetComponent<ParticleSystem>().startColor = new Color(0.9f, 0.3f, 0.61f, 1f);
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
            GameObject.Find("soda").GetComponent<ParticleSystem>().startColor = new Color(0.95f, 0.4f, 0.42f, 1f);
        }

        if (GameManager.Instance.bottleSelect == 6)
        {
            GameObject.Find("soda").GetComponent<ParticleSystem>().startColor = new Color(0.94f, 0.81f, 0.41f, 1f);
        }

        SoundManager.instance.PlayLoop(SoundManager.instance.sugarSound);
    }

    /// <summary>
    /// Counts sugarWeight up from its current value to 300, one gram per step, updating the label
    /// and growing layer by 0.003 on x and y at each step. From the starting value 1, that is 299
    /// steps and 0.897 of added scale. Each WaitForSeconds(0.01f) lasts at least one frame, so at
    /// 60 frames per second the count takes about five seconds. If sugarWeight is already 300 or
    /// more, the loop is skipped and the finish runs after 0.1 s.
    /// </summary>
    private System.Collections.IEnumerator countWeight()
    {
        yield return new WaitForSeconds(0.1f);
        while (GameManager.Instance.sugarWeight < 300)
        {
            GameManager.Instance.sugarWeight++;
            yield return new WaitForSeconds(0.01f);
            this.weightMesh.text = GameManager.Instance.sugarWeight + "g";
            GameObject.Find("layer").transform.localScale = new Vector3(GameObject.Find("layer").transform.localScale.x + 0.003f, GameObject.Find("layer").transform.localScale.y + 0.003f);
        }

        print("done");
        SoundManager.instance.StopLoop();
        // Random.Range with int bounds excludes the upper bound, so the index always falls inside
        // arrayOfCheerUps when the array is not empty.
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
        // Both soda systems are stopped because only one of them was playing, depending on whether
        // bottle 4 was chosen; the bottle is then set upright.
        GameObject.Find("soda").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("soda2").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("bottle").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        this.pop2Out();
        yield break;
    }

    /// <summary>
    /// Slides pop up2 off to x 8 after 1 s. checkBtn opens the drag branch of selBottle only when
    /// that slide finishes, so the bottle cannot be dragged while the popup is still on screen.
    /// </summary>
    private void pop2Out()
    {
        GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(8f, 0f, 1f), 1f, false).SetDelay(1f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            this.checkBottle = false;
            this.checkBtn = true;
        });
    }

    /// <summary>
    /// Update calls this on every mouse-button release, but it acts only during a drag. A drop
    /// whose newBottle position lies inside actualBottle's sprite bounds snaps the bottle into a
    /// fixed tilted pose, plays the sugar stream for the choice and scales color1 in. Any other
    /// drop sends the bottle back and leaves itemSelected set, so holding the button again keeps
    /// moving it.
    /// </summary>
    private void OnTouchUp()
    {
        if (this.itemSelected)
        {
            // Bounds.Contains tests x, y and z, and the dragged position has z 0, so the test also
            // depends on actualBottle's bounds spanning z = 0.
            if (GameObject.Find("actualBottle").GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("newBottle").transform.position))
            {
                GameObject.Find("newBottle").transform.localPosition = new Vector3(1.51f, 0.47f);
                GameObject.Find("newBottle").transform.localRotation = Quaternion.Euler(0f, 0f, 116f);
                GameObject.Find("newBottle").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                GameObject.Find("newBottle").GetComponent<SpriteRenderer>().sortingOrder = 18;
                GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                if (GameManager.Instance.bottleSelect == 1)
                {
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.34f, 0.7f, 0.9f, 1f);
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().Play();
                }

                if (GameManager.Instance.bottleSelect == 2)
                {
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.32f, 0.94f, 0.34f, 1f);
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().Play();
                }

                if (GameManager.Instance.bottleSelect == 3)
                {
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.9f, 0.3f, 0.61f, 1f);
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().Play();
                }

                // Bottle 4 uses sugarpar2 without a tint, in the same way showCount uses soda2.
                if (GameManager.Instance.bottleSelect == 4)
                {
                    GameObject.Find("sugarpar2").GetComponent<ParticleSystem>().Play();
                }

                if (GameManager.Instance.bottleSelect == 5)
                {
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.95f, 0.4f, 0.42f, 1f);
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().Play();
                }

                if (GameManager.Instance.bottleSelect == 6)
                {
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(0.94f, 0.81f, 0.41f, 1f);
                    GameObject.Find("sugarpar").GetComponent<ParticleSystem>().Play();
                }

                SoundManager.instance.PlayLoop(SoundManager.instance.sugarSound);
                GameObject.Find("color1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-1/sugar in pot/color" + GameManager.Instance.bottleSelect);
                // color1 scales in after 0.5 s, and its completion starts sugarBottleOut, which
                // stops whichever stream played here.
                GameObject.Find("color1").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(() => this.sugarBottleOut());
                // checkBtn and itemSelected are cleared, so further presses neither restart nor
                // continue the drag.
                this.checkBottlePos = false;
                this.checkBtn = false;
                this.itemSelected = false;
                return;
            }
            else
            {
                // Puts newBottle back at dummyBottle's local x and y, applied here as world
                // coordinates.
                GameObject.Find("newBottle").transform.position = new Vector2(GameObject.Find("dummyBottle").transform.localPosition.x, GameObject.Find("dummyBottle").transform.localPosition.y);
            }
        }
    }

    /// <summary>
    /// Runs on every frame the mouse button is held; outside a drag it does nothing.
    /// </summary>
    private void OnTouchMove()
    {
        if (this.itemSelected)
        {
            this.newPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            this.newPosition.z = 0f;
            GameObject.Find("newBottle").transform.position = this.newPosition;
        }
    }

    /// <summary>
    /// Stops both sugar systems, since only one was playing, sets newBottle upright and slides it
    /// off to x 8. It then deactivates the Canvas object before the next ingredients come in.
    /// </summary>
    private void sugarBottleOut()
    {
        GameObject.Find("sugarpar").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("sugarpar2").GetComponent<ParticleSystem>().Stop();
        SoundManager.instance.StopLoop();
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("newBottle").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        GameObject.Find("newBottle").transform.DOLocalMove(new Vector3(8f, 0f, 1f), 1f, false).SetDelay(0.3f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            GameObject.Find("Canvas").SetActive(false);
            this.newIngsIn();
        });
    }

    /// <summary>
    /// ings2 slides down to y 1.95, and the lemon becomes tappable only after that.
    /// </summary>
    private void newIngsIn()
    {
        GameObject.Find("ings2").transform.DOLocalMove(new Vector3(0f, 1.95f, 1f), 1f, false).SetEase(Ease.Linear).OnComplete(() => this.lemonBtnEnable());
    }

    private void lemonBtnEnable()
    {
        GameObject.Find("lemon").GetComponent<tk2dButton>().enabled = true;
        // SetLoops(-1) repeats the scale-up without end, using DOTween's default Restart loop, so
        // each cycle snaps back to the start scale; tapLemon kills it.
        GameObject.Find("lemon").transform.DOScale(new Vector3(1.1f, 1.1f, 1f), 0.7f).SetEase(Ease.Linear).SetLoops(-1);
    }

    /// <summary>
    /// Disables the lemon, resets its scale to 1 and kills the pulse so the loop no longer changes
    /// the scale. It then swaps in the cut-lemon sprite and moves the lemon down to y -0.96.
    /// </summary>
    private void tapLemon()
    {
        GameObject.Find("lemon").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("lemon").transform.localScale = new Vector3(1f, 1f, 1f);
        GameObject.Find("lemon").transform.DOKill(false);
        GameObject.Find("lemon").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-2/cut lemon");
        GameObject.Find("lemon").transform.DOLocalMove(new Vector3(0f, -0.96f, 1f), 0.7f, false).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(() => this.lemonDrops());
    }

    private void lemonDrops()
    {
        GameObject.Find("lemon").transform.DOScale(new Vector3(0.8f, 1f, 1f), 0.7f).SetEase(Ease.Linear);
        GameObject.Find("lempar").GetComponent<ParticleSystem>().Play();
        // The juice particles play for 3 s, then Invoke calls stopLemon by name.
        this.Invoke("stopLemon", 3f);
    }

    private void stopLemon()
    {
        GameObject.Find("lempar").GetComponent<ParticleSystem>().Stop();
        // The lemon fades to alpha 0, and the glucose step starts only after the fade completes.
        GameObject.Find("lemon").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 0.7f).OnComplete(()=>glucoItem());
    }

    private void glucoItem()
    {
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("glucose").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("glucose").transform.DOScale(new Vector3(1.1f, 1.1f, 1f), 0.7f).SetEase(Ease.Linear).SetLoops(-1);
    }

    /// <summary>
    /// Ends the glucose pulse, then reuses tapPop so that pop up1 leaves and showPopup2 runs a
    /// second time. popupCounts is now 2, so the glucose jar is shown; ing1 is hidden and ing2
    /// shown.
    /// </summary>
    private void tapGluco()
    {
        GameObject.Find("glucose").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("glucose").transform.localScale = new Vector3(1f, 1f, 1f);
        GameObject.Find("glucose").transform.DOKill(false);
        this.tapPop();
        this.ing1.SetActive(false);
        this.ing2.SetActive(true);
    }

    /// <summary>
    /// Reached from the second showPopup2 call; the jar becomes tappable and pulses only after it
    /// has scaled in.
    /// </summary>
    private void showGlucoJar()
    {
        print("v");
        GameObject.Find("glucojar").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(()=>glucoJarBtn());
    }

    private void glucoJarBtn()
    {
        GameObject.Find("glucojar").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("glucojar").transform.DOScale(new Vector3(1.1f, 1.1f, 1f), 0.7f).SetEase(Ease.Linear).SetLoops(-1);
    }

    /// <summary>
    /// Stops the jar's pulse, then tilts it to 114° with an InOutElastic ease; pourGlucose runs
    /// when the tilt completes.
    /// </summary>
    private void tapGlucoJar()
    {
        GameObject.Find("glucojar").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("glucojar").transform.localScale = new Vector3(1f, 1f, 1f);
        GameObject.Find("glucojar").transform.DOKill(false);
        GameObject.Find("glucojar").transform.DORotate(new Vector3(0f, 0f, 114f), 0.7f, RotateMode.Fast).SetEase(Ease.InOutElastic).OnComplete(() => this.pourGlucose());
    }

    /// <summary>
    /// Starts the stream and sets jarFillCheck. From here Update drives the fill, and its finish
    /// block stops glucopar and sets the jar upright.
    /// </summary>
    private void pourGlucose()
    {
        GameObject.Find("glucopar").GetComponent<ParticleSystem>().Play();
        this.jarFillCheck = true;
    }

    /// <summary>
    /// AddComponent adds a new s1_drag on each call; this runs once, from the completion of the jar
    /// fill in Update.
    /// </summary>
    private void dragJar()
    {
        GameObject.Find("glucose").AddComponent<s1_drag>();
        GameObject.Find("glucose").transform.DOScale(new Vector3(1.1f, 1.1f, 1f), 0.7f).SetEase(Ease.Linear).SetLoops(-1);
    }

    /// <summary>
    /// Public and not called from this class. It tints sugarpar white and plays it; glucolayer
    /// grows over 1 s after a 0.8 s delay, and jarOut follows.
    /// </summary>
    public void pourGluco()
    {
        GameObject.Find("sugarpar").GetComponent<ParticleSystem>().startColor = new Color(1f, 1f, 1f, 1f);
        GameObject.Find("sugarpar").GetComponent<ParticleSystem>().Play();
        GameObject.Find("glucolayer").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetDelay(0.8f).SetEase(Ease.Linear).OnComplete(() => this.jarOut());
    }

    /// <summary>
    /// Stops both sugar systems, then waits for glucose to fade to alpha 0 before the stove switch
    /// is offered.
    /// </summary>
    private void jarOut()
    {
        GameObject.Find("sugarpar").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("sugarpar2").GetComponent<ParticleSystem>().Stop();
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        SoundManager.instance.StopLoop();
        GameObject.Find("glucose").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 0.7f).OnComplete(()=>showStoveBtn());
    }

    /// <summary>
    /// pointer1 is made opaque as the hint, and tapStoveBtn hides it again.
    /// </summary>
    private void showStoveBtn()
    {
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("switch").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
    }

    /// <summary>
    /// Flips the switch sprite on x to show it switched, then moves rb1 down to y 3.9 after 0.3 s,
    /// and the progress bar follows.
    /// </summary>
    private void tapStoveBtn()
    {
        GameObject.Find("switch").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("switch").GetComponent<SpriteRenderer>().flipX = true;
        GameObject.Find("rb1").transform.DOLocalMove(new Vector3(-1.74f, 3.9f, 1f), 0.7f, false).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(() => this.progBarIn());
    }

    /// <summary>
    /// Shows pointer5; arm dragging is enabled only after progbar reaches x 2.5.
    /// </summary>
    private void progBarIn()
    {
        GameObject.Find("pointer5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        GameObject.Find("progbar").transform.DOLocalMove(new Vector3(2.5f, 2.03f, 1f), 0.7f, false).SetEase(Ease.OutElastic).OnComplete(() => this.dragArm());
    }

    /// <summary>
    /// Enables arm_drag on hand and the armCol collider. It also tints mix in the chosen color with
    /// alpha 0, so mix starts invisible in that color. Bottle 4 gets its own RGB here rather than a
    /// separate object.
    /// </summary>
    private void dragArm()
    {
        GameObject.Find("hand").GetComponent<arm_drag>().enabled = true;
        GameObject.Find("armCol").GetComponent<BoxCollider>().enabled = true;
        if (GameManager.Instance.bottleSelect == 1)
        {
            GameObject.Find("mix").GetComponent<SpriteRenderer>().color = new Color(0.34f, 0.7f, 0.9f, 0f);
        }

        if (GameManager.Instance.bottleSelect == 2)
        {
            GameObject.Find("mix").GetComponent<SpriteRenderer>().color = new Color(0.32f, 0.94f, 0.34f, 0f);
        }

        if (GameManager.Instance.bottleSelect == 3)
        {
            GameObject.Find("mix").GetComponent<SpriteRenderer>().color = new Color(0.9f, 0.3f, 0.61f, 0f);
        }

        if (GameManager.Instance.bottleSelect == 4)
        {
            GameObject.Find("mix").GetComponent<SpriteRenderer>().color = new Color(0.06f, 0.77f, 0.92f, 0f);
        }

        if (GameManager.Instance.bottleSelect == 5)
        {
            GameObject.Find("mix").GetComponent<SpriteRenderer>().color = new Color(0.95f, 0.4f, 0.42f, 0f);
        }

        if (GameManager.Instance.bottleSelect == 6)
        {
            GameObject.Find("mix").GetComponent<SpriteRenderer>().color = new Color(0.94f, 0.81f, 0.41f, 0f);
        }
    }

    /// <summary>
    /// Public and not called from this class. It starts the exit chain: rb1 up to y 11, progbar out
    /// to x 5, pot to x -7, stove to x 8, then the shape selection scales in, each step waiting for
    /// the previous tween.
    /// </summary>
    public void robotArmOut()
    {
        GameObject.Find("rb1").transform.DOLocalMove(new Vector3(-1.74f, 11f, 1f), 0.7f, false).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(() => this.progBarOut());
    }

    private void progBarOut()
    {
        GameObject.Find("progbar").transform.DOLocalMove(new Vector3(5f, 2.03f, 1f), 0.7f, false).SetEase(Ease.OutBack).OnComplete(() => this.potOut());
    }

    private void potOut()
    {
        GameObject.Find("pot").transform.DOLocalMove(new Vector3(-7f, -1.35f, 1f), 1f, false).SetEase(Ease.OutBounce).OnComplete(() => this.stoveOut());
    }

    private void stoveOut()
    {
        GameObject.Find("stove").transform.DOLocalMove(new Vector3(8f, -1.35f, 1f), 1f, false).SetEase(Ease.OutBounce).OnComplete(() => this.showSelection());
    }

    private void showSelection()
    {
        GameObject.Find("select").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutElastic).OnComplete(() => this.ringObjs());
    }

    /// <summary>
    /// Activates the shape strip and slides Objs to the origin after 0.2 s; the Next/Back buttons
    /// appear only after that.
    /// </summary>
    private void ringObjs()
    {
        this.candyRingObjs.SetActive(true);
        GameObject.Find("Objs").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 1f, false).SetDelay(0.2f).SetEase(Ease.Linear).OnComplete(() => this.Btns());
    }

    /// <summary>
    /// NextBtn and BackBtn scale in with 0.1 s and 0.3 s delays, and selectionBtns runs when
    /// BackBtn finishes.
    /// </summary>
    private void Btns()
    {
        GameObject.Find("NextBtn").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.1f).SetEase(Ease.OutSine);
        GameObject.Find("BackBtn").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutSine).OnComplete(()=>selectionBtns());
    }

    /// <summary>
    /// Starting position of the strip: Back is disabled and drawn at 40% alpha, because F2Counter
    /// is 0.
    /// </summary>
    private void selectionBtns()
    {
        GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BackBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.4f);
    }

    /// <summary>
    /// Shifts Objs 5 units left and moves the counters forward. Both buttons are disabled during
    /// the 0.5 s move and come back through nextBtnfalse, which iTween calls by name on this object
    /// when the move completes. Example: from F1Counter 0, the fifth press reaches 5 and dims Next
    /// to 40% alpha, and nextBtnfalse then enables only Back; by then the strip has moved 25 units.
    /// </summary>
    private void NextBtn()
    {
        this.F1Counter++;
        this.F2Counter--;
        GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
        if (this.F1Counter == 5)
        {
            Debug.Log("1");
            GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("NextBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.4f);
            // The target x is the current x minus 5, so a press during a running move would count
            // from a mid-tween position; disabling both buttons first prevents that.
            iTween.MoveTo(GameObject.Find("Objs"), iTween.Hash(new object[]
            {
                "x",
                GameObject.Find("Objs").transform.position.x - 5f,
                "time",
                0.5f,
                "easetype",
                iTween.EaseType.easeOutElastic,
                "oncomplete",
                "nextBtnfalse",
                "oncompletetarget",
                base.gameObject
            }));
        }
        else
        {
            GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("BackBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            iTween.MoveTo(GameObject.Find("Objs"), iTween.Hash(new object[]
            {
                "x",
                GameObject.Find("Objs").transform.position.x - 5f,
                "time",
                0.5f,
                "easetype",
                iTween.EaseType.easeOutElastic,
                "oncomplete",
                "nextBtnfalse",
                "oncompletetarget",
                base.gameObject
            }));
        }
    }

    /// <summary>
    /// Mirror of NextBtn: Objs moves 5 units right and F2Counter rises. Example: after two Next
    /// presses F1Counter is 2 and F2Counter -2; one Back gives 1 and -1, a second gives 0 and 0,
    /// which dims Back, and BackBtnfalse then enables only Next.
    /// </summary>
    private void BackBtn()
    {
        this.F1Counter--;
        this.F2Counter++;
        GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
        if (this.F2Counter == 0)
        {
            Debug.Log("1");
            GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("BackBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.4f);
            iTween.MoveTo(GameObject.Find("Objs"), iTween.Hash(new object[]
            {
                "x",
                GameObject.Find("Objs").transform.position.x + 5f,
                "time",
                0.5f,
                "easetype",
                iTween.EaseType.easeOutElastic,
                "oncomplete",
                "BackBtnfalse",
                "oncompletetarget",
                base.gameObject
            }));
        }
        else
        {
            GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("NextBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            iTween.MoveTo(GameObject.Find("Objs"), iTween.Hash(new object[]
            {
                "x",
                GameObject.Find("Objs").transform.position.x + 5f,
                "time",
                0.5f,
                "easetype",
                iTween.EaseType.easeOutElastic,
                "oncomplete",
                "BackBtnfalse",
                "oncompletetarget",
                base.gameObject
            }));
        }
    }

    /// <summary>
    /// iTween oncomplete target for NextBtn, so its name must match the "nextBtnfalse" string in
    /// the hash. At F1Counter 5 only Back is enabled; otherwise both are.
    /// </summary>
    private void nextBtnfalse()
    {
        if (this.F1Counter == 5)
        {
            GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = true;
        }
        else
        {
            GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = true;
        }
    }

    /// <summary>
    /// iTween oncomplete target for BackBtn; at F2Counter 0 only Next is enabled, otherwise both
    /// are.
    /// </summary>
    private void BackBtnfalse()
    {
        if (this.F2Counter == 0)
        {
            GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
        }
        else
        {
            GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = true;
        }
    }

    /// <summary>
    /// Stores num in GameManager.Instance.ringShape, which tapOnTrayCandy later uses to pick the
    /// candy sprite folder, and switches from ing1 and ing2 to ing3. It locks the nav buttons and
    /// shape1 to shape6 before pop up2 brings in the mixing bowl.
    /// </summary>
    private void selectCandyRing(int num)
    {
        SoundManager.instance.PlayEffect(SoundManager.instance.whistleSound);
        GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
        GameManager.Instance.ringShape = num;
        this.ing1.SetActive(false);
        this.ing2.SetActive(false);
        this.ing3.SetActive(true);
        GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
        for (int i = 1; i < 7; i++)
        {
            GameObject.Find("shape" + i).GetComponent<tk2dButton>().enabled = false;
        }

        GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 1f, false).SetDelay(0.3f).SetEase(Ease.OutBack).OnComplete(() => this.showMixtureBowl());
    }

    /// <summary>
    /// Applies the chosen number to the sprites of the mixing step. For example, bottle 5 loads
    /// "candy ring/milk bowl/color5" for both mixedlayer and layer, and "candy ring/scene-5/color5"
    /// for candy1 to candy4. The selection UI shrinks away and candyRingObjs is deactivated. mixpar
    /// gets no tint for 4, because pourMixedLiquid plays mixpar2 for that value.
    /// </summary>
    private void showMixtureBowl()
    {
        GameObject.Find("mixedlayer").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/milk bowl/color" + GameManager.Instance.bottleSelect);
        GameObject.Find("layer").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/milk bowl/color" + GameManager.Instance.bottleSelect);
        GameObject.Find("bowl").transform.DOScale(new Vector3(0.8f, 0.8f, 1f), 1f).SetEase(Ease.OutElastic).OnComplete(() => this.mixedBowl());
        this.candyRingObjs.SetActive(false);
        GameObject.Find("NextBtn").transform.DOScale(new Vector3(0f, 0f, 1f), 0.7f).SetEase(Ease.Linear);
        GameObject.Find("BackBtn").transform.DOScale(new Vector3(0f, 0f, 1f), 0.7f).SetEase(Ease.Linear);
        GameObject.Find("select").transform.DOScale(new Vector3(0f, 0f, 1f), 0.7f).SetEase(Ease.Linear);
        for (int i = 1; i < 5; i++)
        {
            GameObject.Find("candy" + i).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-5/color" + GameManager.Instance.bottleSelect);
        }

        GameObject.Find("mixturePipe").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-5/pipe colors/color" + GameManager.Instance.bottleSelect);
        if (GameManager.Instance.bottleSelect == 1)
        {
            GameObject.Find("mixpar").GetComponent<ParticleSystem>().startColor = new Color(0.34f, 0.7f, 0.9f, 1f);
        }

        if (GameManager.Instance.bottleSelect == 2)
        {
            GameObject.Find("mixpar").GetComponent<ParticleSystem>().startColor = new Color(0.32f, 0.94f, 0.34f, 1f);
        }

        if (GameManager.Instance.bottleSelect == 3)
        {
            GameObject.Find("mixpar").GetComponent<ParticleSystem>().startColor = new Color(0.9f, 0.3f, 0.61f, 1f);
        }

        if (GameManager.Instance.bottleSelect == 5)
        {
            GameObject.Find("mixpar").GetComponent<ParticleSystem>().startColor = new Color(0.95f, 0.4f, 0.42f, 1f);
        }

        if (GameManager.Instance.bottleSelect == 6)
        {
            GameObject.Find("mixpar").GetComponent<ParticleSystem>().startColor = new Color(0.94f, 0.81f, 0.41f, 1f);
        }
    }

    private void mixedBowl()
    {
        GameObject.Find("bowl").GetComponent<tk2dButton>().enabled = true;
    }

    /// <summary>
    /// Disables the bowl, then tilts it 58° after 0.2 s; the stream starts once the tilt completes.
    /// </summary>
    private void tapBowl()
    {
        GameObject.Find("bowl").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("bowl").transform.DORotate(new Vector3(0f, 0f, 58f), 0.7f, RotateMode.Fast).SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(() => this.pourMixedLiquid());
    }

    private void pourMixedLiquid()
    {
        if (GameManager.Instance.bottleSelect == 4)
        {
            GameObject.Find("mixpar2").GetComponent<ParticleSystem>().Play();
        }
        else
        {
            GameObject.Find("mixpar").GetComponent<ParticleSystem>().Play();
        }

        // mixedlayer grows to 0.9 over 1.5 s after a 0.4 s delay; the stream is stopped only when
        // that growth ends.
        GameObject.Find("mixedlayer").transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 1.5f).SetDelay(0.4f).SetEase(Ease.Linear).OnComplete(() => this.stopPouringMixture());
    }

    /// <summary>
    /// Both mix systems are stopped because only one was playing. The bowl is set upright, and
    /// bowlBtn is enabled together with the pointer2 hint and its Arrw component.
    /// </summary>
    private void stopPouringMixture()
    {
        GameObject.Find("mixpar").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("mixpar2").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("bowl").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        GameObject.Find("bowlBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("pointer2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        GameObject.Find("pointer2").GetComponent<Arrw>().enabled = true;
    }

    /// <summary>
    /// Hides the hint and disables bowlBtn, then slides it to (-0.022, -0.8) before the lights turn
    /// on.
    /// </summary>
    private void pressBowlBtn()
    {
        GameObject.Find("bowlBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("pointer2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("pointer2").GetComponent<Arrw>().enabled = false;
        GameObject.Find("bowlBtn").transform.DOLocalMove(new Vector3(-0.022f, -0.8f, 1f), 1f, false).SetEase(Ease.Linear).OnComplete(() => this.greenLights());
    }

    /// <summary>
    /// The loop covers only green light1 and green light2; pop up2 leaves 1 s later and the pipe
    /// comes in.
    /// </summary>
    private void greenLights()
    {
        for (int i = 1; i < 3; i++)
        {
            GameObject.Find("green light" + i).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }

        GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(8f, 0f, 1f), 0.7f, false).SetDelay(1f).SetEase(Ease.OutBack).OnComplete(() => this.showPipeIn());
    }

    private void showPipeIn()
    {
        GameObject.Find("mixturePipe").transform.DOLocalMove(new Vector3(0f, 5.28f, 1f), 1f, false).SetEase(Ease.Linear).OnComplete(() => this.showTray());
    }

    /// <summary>
    /// The tray bounces in to y -2.37, the same spot openFridge later returns it to.
    /// </summary>
    private void showTray()
    {
        GameObject.Find("tray").transform.DOLocalMove(new Vector3(0f, -2.37f, 1f), 1f, false).SetEase(Ease.OutElastic).OnComplete(() => this.dragPipe());
    }

    /// <summary>
    /// Enables the pipe's collider and pipe_drag together, so the pipe can be grabbed only after
    /// the tray has landed.
    /// </summary>
    private void dragPipe()
    {
        GameObject.Find("pointer3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        GameObject.Find("mixturePipe").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("mixturePipe").GetComponent<pipe_drag>().enabled = true;
    }

    /// <summary>
    /// Public and not called from this class. It lifts the pipe to y 11, keeping its current x,
    /// then brings in the ring strip.
    /// </summary>
    public void showCandyRings()
    {
        GameObject.Find("mixturePipe").transform.DOLocalMove(new Vector3(GameObject.Find("mixturePipe").transform.localPosition.x, 11f, 1f), 1f, false).SetEase(Ease.Linear).OnComplete(() => this.showSelectionRings());
    }

    private void showSelectionRings()
    {
        GameObject.Find("ringObjs").transform.DOLocalMove(new Vector3(0f, 1.96f, 1f), 1f, false).SetEase(Ease.Linear).OnComplete(() => this.ringsBtns());
    }

    /// <summary>
    /// Enables the collider on "col" + trayColCount, which is col1 with the value Start sets. Back
    /// starts disabled and dimmed, and ring1 to ring6 pulse toward 0.3 scale without end. F1Counter
    /// and F2Counter are reset because the Objs strip left them at its last position, and this
    /// strip counts from 0.
    /// </summary>
    private void ringsBtns()
    {
        GameObject.Find("col" + GameManager.Instance.trayColCount).GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("backBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.4f);
        GameObject.Find("nextBtn").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.1f).SetEase(Ease.OutElastic);
        GameObject.Find("backBtn").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutElastic);
        for (int i = 1; i < 7; i++)
        {
            GameObject.Find("ring" + i).transform.DOScale(new Vector3(0.3f, 0.3f, 1f), 1f).SetEase(Ease.OutSine).SetLoops(-1);
        }

        this.F1Counter = 0;
        this.F2Counter = 0;
    }

    /// <summary>
    /// Same scheme as NextBtn, but for ringObjs and the lowercase-named nextBtn and backBtn
    /// objects, with 6-unit steps and a limit of 1, so a single press reaches the end.
    /// </summary>
    private void nextBtn()
    {
        this.F1Counter++;
        this.F2Counter--;
        GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled = false;
        if (this.F1Counter == 1)
        {
            Debug.Log("1");
            GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("nextBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.4f);
            iTween.MoveTo(GameObject.Find("ringObjs"), iTween.Hash(new object[]
            {
                "x",
                GameObject.Find("ringObjs").transform.position.x - 6f,
                "time",
                0.5f,
                "easetype",
                iTween.EaseType.easeOutElastic,
                "oncomplete",
                "nextbtnfalse",
                "oncompletetarget",
                base.gameObject
            }));
        }
        else
        {
            GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("backBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            iTween.MoveTo(GameObject.Find("ringObjs"), iTween.Hash(new object[]
            {
                "x",
                GameObject.Find("ringObjs").transform.position.x - 6f,
                "time",
                0.5f,
                "easetype",
                iTween.EaseType.easeOutElastic,
                "oncomplete",
                "nextbtnfalse",
                "oncompletetarget",
                base.gameObject
            }));
        }
    }

    /// <summary>
    /// iTween oncomplete target named in nextBtn's hash. At F1Counter 1, Back is enabled at full
    /// alpha and Next stays off.
    /// </summary>
    private void nextbtnfalse()
    {
        if (this.F1Counter == 1)
        {
            GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("backBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled = true;
        }
    }

    /// <summary>
    /// Moves ringObjs 6 units right. From F1Counter 1 and F2Counter -1, one press brings both to 0
    /// and dims Back.
    /// </summary>
    private void backBtn()
    {
        this.F1Counter--;
        this.F2Counter++;
        GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled = false;
        if (this.F2Counter == 0)
        {
            Debug.Log("1");
            GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("backBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.4f);
            iTween.MoveTo(GameObject.Find("ringObjs"), iTween.Hash(new object[]
            {
                "x",
                GameObject.Find("ringObjs").transform.position.x + 6f,
                "time",
                0.5f,
                "easetype",
                iTween.EaseType.easeOutElastic,
                "oncomplete",
                "backBtnfalse",
                "oncompletetarget",
                base.gameObject
            }));
        }
        else
        {
            GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("nextBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            iTween.MoveTo(GameObject.Find("ringObjs"), iTween.Hash(new object[]
            {
                "x",
                GameObject.Find("ringObjs").transform.position.x + 6f,
                "time",
                0.5f,
                "easetype",
                iTween.EaseType.easeOutElastic,
                "oncomplete",
                "backBtnfalse",
                "oncompletetarget",
                base.gameObject
            }));
        }
    }

    /// <summary>
    /// oncomplete target for backBtn; at F2Counter 0, only nextBtn is enabled and shown at full
    /// alpha.
    /// </summary>
    private void backBtnfalse()
    {
        if (this.F2Counter == 0)
        {
            GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("nextBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled = true;
        }
    }

    /// <summary>
    /// Public and not called from this class; it slides ringObjs off to x 8 before the fridge step.
    /// </summary>
    public void showFridge()
    {
        GameObject.Find("ringObjs").transform.DOLocalMove(new Vector3(8f, 1.96f, 1f), 1f, false).SetEase(Ease.Linear).OnComplete(() => this.ringBtnsOut());
    }

    /// <summary>
    /// Disables and shrinks both nav buttons, then fades belt2 and each direct child to alpha 0
    /// over 1 s. Only belt2's own fade carries the callback; the children use the same 1 s, so they
    /// end together.
    /// </summary>
    private void ringBtnsOut()
    {
        GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("nextBtn").transform.DOScale(new Vector3(0f, 0f, 1f), 0.7f).SetDelay(0.1f).SetEase(Ease.OutElastic);
        GameObject.Find("backBtn").transform.DOScale(new Vector3(0f, 0f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutElastic);
        GameObject.Find("belt2").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f).OnComplete(()=>fridgeIn());
        for (int i = 0; i < GameObject.Find("belt2").transform.childCount; i++)
        {
            GameObject.Find("belt2").transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
        }
    }

    /// <summary>
    /// The tray becomes draggable only after the fridge has scaled in.
    /// </summary>
    private void fridgeIn()
    {
        GameObject.Find("fridge").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutElastic).OnComplete(()=>dragTray());
    }

    private void dragTray()
    {
        // Enables the tray's existing s1_drag component, whereas dragJar adds a new s1_drag to
        // glucose.
        GameObject.Find("tray").GetComponent<s1_drag>().enabled = true;
        GameObject.Find("tray").GetComponent<BoxCollider>().enabled = true;
        // The tray keeps pulsing while it is draggable. The pulse ends when s1_drag kills the
        // tray's tweens on the drop into the fridge.
        GameObject.Find("tray").transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 1f).SetEase(Ease.OutSine).SetLoops(-1);
    }

    /// <summary>
    /// Public and not called from this class. It shrinks the tray to half scale, then enables the
    /// fridge button and shows pointer4.
    /// </summary>
    public void trayInFridge()
    {
        GameObject.Find("tray").transform.DOScale(new Vector3(0.5f, 0.5f, 1f), 1f).SetEase(Ease.Linear).OnComplete(()=>fridgeBtn());
    }

    private void fridgeBtn()
    {
        GameObject.Find("fridge").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("pointer4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
    }

    /// <summary>
    /// Shows the closed fridge for 3 s and sets its sortingOrder to 6, below the values openFridge
    /// then gives the tray and its contents.
    /// </summary>
    private void tapFridge()
    {
        GameObject.Find("fridge").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("fridge").GetComponent<SpriteRenderer>().sortingOrder = 6;
        GameObject.Find("pointer4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("fridge").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-6/closed");
        this.Invoke("openFridge", 3f);
    }

    /// <summary>
    /// Sorting order after this runs: fridge 6, tray 9, candy1 to candy4 10, ring_1 and ring_2 11,
    /// ring_3 and ring_4 12, so the rings draw over the candies and the candies over the tray. The
    /// tray returns to y -2.37 at full scale, and trayBtns follows.
    /// </summary>
    private void openFridge()
    {
        GameObject.Find("tray").GetComponent<SpriteRenderer>().sortingOrder = 9;
        for (int i = 1; i < 5; i++)
        {
            GameObject.Find("candy" + i).GetComponent<SpriteRenderer>().sortingOrder = 10;
        }

        for (int i = 1; i < 3; i++)
        {
            GameObject.Find("ring_" + i).GetComponent<SpriteRenderer>().sortingOrder = 11;
        }

        for (int i = 3; i < 5; i++)
        {
            GameObject.Find("ring_" + i).GetComponent<SpriteRenderer>().sortingOrder = 12;
        }

        GameObject.Find("fridge").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-6/open");
        GameObject.Find("tray").transform.DOLocalMove(new Vector3(0f, -2.37f, 1f), 1f).SetEase(Ease.Linear);
        GameObject.Find("tray").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.Linear).OnComplete(()=>trayBtns());
    }

    /// <summary>
    /// Makes ring_1 to ring_4 tappable and pulsing toward 0.35, then shrinks the fridge away.
    /// </summary>
    private void trayBtns()
    {
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
        for (int i = 1; i < 5; i++)
        {
            GameObject.Find("ring_" + i).GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("ring_" + i).transform.DOScale(new Vector3(0.35f, 0.35f, 1f), 1f).SetEase(Ease.OutSine).SetLoops(-1);
        }

        GameObject.Find("fridge").transform.DOScale(new Vector3(0f, 0f, 1f), 1f).SetEase(Ease.OutElastic);
    }

    /// <summary>
    /// Handles a tap on tray candy num, 1 to 4. All four rings are disabled and their pulses killed
    /// before the scale is reset to 0.4, so no loop overwrites it. The chosen ring and candy fade
    /// while its readyCandy grows, and its candyColor sprite comes from ringShape and bottleSelect.
    /// For example, ringShape 3 with bottle 2 loads "candy ring/scene-7/candies/shape3/color2"; a
    /// ringShape outside 1 to 6 leaves that sprite unchanged.
    /// </summary>
    private void tapOnTrayCandy(int num)
    {
        this.candyCount = num;
        for (int i = 1; i < 5; i++)
        {
            GameObject.Find("ring_" + i).GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("ring_" + i).transform.DOKill(false);
            GameObject.Find("ring_" + i).transform.localScale = new Vector3(0.4f, 0.4f, 1f);
        }

        if (num == 1)
        {
            GameObject.Find("ring_1").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
            GameObject.Find("candy1").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
            GameObject.Find("readyCandy1").transform.DOScale(new Vector3(0.5f, 0.5f, 1f), 1f).SetEase(Ease.OutElastic);
            if (GameManager.Instance.ringShape == 1)
            {
                GameObject.Find("candyColor1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape1/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 2)
            {
                GameObject.Find("candyColor1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape2/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 3)
            {
                GameObject.Find("candyColor1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape3/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 4)
            {
                GameObject.Find("candyColor1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape4/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 5)
            {
                GameObject.Find("candyColor1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape5/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 6)
            {
                GameObject.Find("candyColor1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape6/color" + GameManager.Instance.bottleSelect);
            }
        }

        if (num == 2)
        {
            GameObject.Find("ring_2").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
            GameObject.Find("candy2").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
            GameObject.Find("readyCandy2").transform.DOScale(new Vector3(0.5f, 0.5f, 1f), 1f).SetEase(Ease.OutElastic);
            if (GameManager.Instance.ringShape == 1)
            {
                GameObject.Find("candyColor2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape1/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 2)
            {
                GameObject.Find("candyColor2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape2/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 3)
            {
                GameObject.Find("candyColor2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape3/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 4)
            {
                GameObject.Find("candyColor2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape4/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 5)
            {
                GameObject.Find("candyColor2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape5/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 6)
            {
                GameObject.Find("candyColor2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape6/color" + GameManager.Instance.bottleSelect);
            }
        }

        if (num == 3)
        {
            GameObject.Find("ring_3").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
            GameObject.Find("candy3").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
            GameObject.Find("readyCandy3").transform.DOScale(new Vector3(0.5f, 0.5f, 1f), 1f).SetEase(Ease.OutElastic);
            if (GameManager.Instance.ringShape == 1)
            {
                GameObject.Find("candyColor3").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape1/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 2)
            {
                GameObject.Find("candyColor3").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape2/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 3)
            {
                GameObject.Find("candyColor3").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape3/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 4)
            {
                GameObject.Find("candyColor3").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape4/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 5)
            {
                GameObject.Find("candyColor3").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape5/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 6)
            {
                GameObject.Find("candyColor3").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape6/color" + GameManager.Instance.bottleSelect);
            }
        }

        if (num == 4)
        {
            GameObject.Find("ring_4").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
            GameObject.Find("candy4").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
            GameObject.Find("readyCandy4").transform.DOScale(new Vector3(0.5f, 0.5f, 1f), 1f).SetEase(Ease.OutElastic);
            if (GameManager.Instance.ringShape == 1)
            {
                GameObject.Find("candyColor4").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape1/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 2)
            {
                GameObject.Find("candyColor4").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape2/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 3)
            {
                GameObject.Find("candyColor4").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape3/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 4)
            {
                GameObject.Find("candyColor4").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape4/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 5)
            {
                GameObject.Find("candyColor4").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape5/color" + GameManager.Instance.bottleSelect);
            }

            if (GameManager.Instance.ringShape == 6)
            {
                GameObject.Find("candyColor4").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-7/candies/shape6/color" + GameManager.Instance.bottleSelect);
            }
        }

        // Entry num - 1 spins three full turns (1080°) and rises to (0, 0.45, -2); every other
        // entry slides to (-0.13, 0, -1). Each of these tweens calls fadeOutTray when it
        // completes, so fadeOutTray runs once per entry.
        for (int i = 0; i < this.newCandies.Length; i++)
        {
            if (num - 1 == i)
            {
                this.newCandies[i].transform.DORotate(new Vector3(0f, 0f, 1080f), 1f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear);
                this.newCandies[i].transform.DOLocalMove(new Vector3(0f, 0.45f, -2f), 1f, false).SetEase(Ease.OutElastic).OnComplete(() => this.fadeOutTray());
            }
            else
            {
                this.newCandies[i].transform.DOLocalMove(new Vector3(-0.13f, 0f, -1f), 1f, false).SetEase(Ease.OutElastic).OnComplete(() => this.fadeOutTray());
            }
        }
    }

    /// <summary>
    /// Runs once per newCandies entry and restarts the same fades each time. Each tray fade ends in
    /// eatCandy, and eatScriptCheck limits its effect to the first call.
    /// </summary>
    private void fadeOutTray()
    {
        GameObject.Find("tray").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f).OnComplete(()=>eatCandy());
        for (int i = 1; i < 5; i++)
        {
            GameObject.Find("candy" + i).GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
            GameObject.Find("ring_" + i).GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
        }
    }

    /// <summary>
    /// Adds Eating to bg and scales in the "tap to eat" label, only on the first call.
    /// </summary>
    private void eatCandy()
    {
        if (eatScriptCheck)
        {
            GameObject.Find("bg").AddComponent<Eating>();
            GameObject.Find("tap to eat").transform.DOScale(new Vector3(0.8f, 0.8f, 1f), 1f).SetEase(Ease.OutElastic);
            eatScriptCheck = false;
        }
    }

    /// <summary>
    /// Public and not called from this class. For a point strictly inside x -1.53 to 1.17 and y
    /// -1.54 to 0.4, it clones DepthMask there, moves and replays eatPar, and adds 1 to eatCount;
    /// points outside or on the edges change nothing. Example: (0, 0) counts and (0, 0.5) does not.
    /// Update ends the scene when eatCount equals 4, so four in-range calls finish it.
    /// </summary>
    public void AddMask(float x, float y)
    {
        if (x > -1.53f && y > -1.54f && x < 1.17f && y < 0.4f)
        {
            // Clones are named "DepthMask(Clone)", so GameObject.Find("DepthMask") keeps matching
            // by exact name rather than returning a clone.
            GameObject.Instantiate(GameObject.Find("DepthMask"), new Vector3(x, y, 0f), Quaternion.identity);
            GameObject.Find("eatPar").transform.localPosition = new Vector3(x, y);
            GameObject.Find("eatPar").GetComponent<ParticleSystem>().Play();
            GameManager.Instance.eatCount++;
        }
    }

    /// <summary>
    /// Runs after next has finished scaling in, and turns on the button effects of home, replay and
    /// next.
    /// </summary>
    private void nextEffect()
    {
        GameObject.Find("home").GetComponent<ButtonEffect>().enabled = true;
        GameObject.Find("replay").GetComponent<ButtonEffect>().enabled = true;
        GameObject.Find("next").GetComponent<LeftArrowEffect>().enabled = true;
    }

    /// <summary>
    /// Sets the static counter to 0 and writes defaults to the shared GameManager fields:
    /// sugarWeight, peanutCount and trayColCount 1, scene2PipeCol true, and the rest 0, false or
    /// null. sceneCheckCount goes to 0, although Start sets it to 1. It then stores 1 under
    /// LEVEL_2_LOCKED in PlayerPrefs and loads scene index 1.
    /// </summary>
    private void next()
    {
        counter=0;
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
        PlayerPrefs.SetInt("LEVEL_2_LOCKED", 1);
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Same resets as next, without the PlayerPrefs write; loads scene index 0.
    /// </summary>
    private void home()
    {
        counter=0;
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
    /// Same resets as next, without the PlayerPrefs write; loads scene index 2.
    /// </summary>
    private void replay()
    {
        counter=0;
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
        Application.LoadLevel(2);
    }

    /// <summary>
    /// Sets portrait orientation on every frame, then routes input: a release goes to OnTouchUp and
    /// a held button to OnTouchMove. On touch devices Unity reports the first touch through these
    /// mouse calls by default.
    /// </summary>
    private void Update()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        // On the frame of the release, GetMouseButton is already false, so OnTouchMove does not
        // move the bottle after a drop.
        if (Input.GetMouseButtonUp(0))
        {
            this.OnTouchUp();
        }

        if (Input.GetMouseButton(0))
        {
            this.OnTouchMove();
        }

        // Syrup fill: while glucofill's height is at most 0.28, it grows by 0.05 units per second
        // with the width held at 2.67, which takes about 5.6 s from a height of 0.
        // SpriteRenderer.size changes the drawn sprite only in sliced or tiled draw mode. Once the
        // height passes 0.28, the finish block runs once, because it clears jarFillCheck.
        if (this.jarFillCheck)
        {
            if (GameObject.Find("glucofill").GetComponent<SpriteRenderer>().size.y <= 0.28f)
            {
                GameObject.Find("glucofill").GetComponent<SpriteRenderer>().size = new Vector2(2.67f, GameObject.Find("glucofill").GetComponent<SpriteRenderer>().size.y + 0.05f * Time.deltaTime);
            }
            else
            {
                print("filldone");
                GameObject.Find("glucopar").GetComponent<ParticleSystem>().Stop();
                GameObject.Find("glucojar").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                // pop up2 leaves after 1 s, and only then does dragJar make the glucose draggable.
                GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(8f, 0f, 1f), 0.7f, false).SetDelay(1f).SetEase(Ease.OutBack).OnComplete(() => this.dragJar());
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
                SoundManager.instance.StopLoop();
                this.jarFillCheck = false;
            }
        }

        // Runs once, because eatCheck is set at the end of the block, and it needs eatCount to
        // equal exactly 4; AddMask adds one for each in-range point. set1 to set3 and endtask
        // play, and home, replay and next scale in with 0.1, 0.3 and 0.5 s delays. The completion
        // of next enables their effects.
        if (GameManager.Instance.eatCount == 4 && !eatCheck)
        {
            print("end of scene");
            if (eatingCheck)
            {
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                for (int i = 1; i < 4; i++)
                {
                    GameObject.Find("set" + i).GetComponent<ParticleSystem>().Play();
                }

                GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
                GameObject.Find("endtask").GetComponent<AudioSource>().Play();
                eatingCheck = false;
            }

            GameObject.Find("home").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.1f).SetEase(Ease.OutElastic);
            GameObject.Find("replay").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutElastic);
            GameObject.Find("next").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.5f).SetEase(Ease.OutElastic).OnComplete(()=>nextEffect());
            this.eatCheck = true;
        }
    }

    /// <summary>
    /// Static, so its value carries across scene loads; next, home and replay set it to 0 before
    /// loading another scene.
    /// </summary>
    public static int counter = 0;
}
