/*
 * Runs one scripted candy-making scene as a chain of steps: each step starts a DOTween (or, for
 * the ring tray paging, iTween) animation, and its completion callback calls the next step, so the
 * order of play is fixed by those callbacks. Scene objects are looked up by name with
 * GameObject.Find each time they are needed, so renaming or deactivating a scene object breaks the
 * step that finds it. State shared with other scripts lives in GameManager.Instance fields such as
 * bottleSelect, sugarWeight, bowlCount and eatCount, plus the static jarFillCheck that Update
 * polls. Player input reaches the chain through tk2dButton components that each step enables and
 * the tap handlers disable again, through the public methods that other components call when a
 * drag ends, and through mouse polling in Update. The scene ends when four bites are counted, and
 * next, home and replay reset the shared state before loading another scene.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Holds no model of the recipe; progress is carried by which tweens are running, which buttons are
/// enabled and a few counters and flags declared at the bottom.
/// </summary>
public class s3_GummyCandy : MonoBehaviour
{
	/// <summary>
	/// Resets the GameManager fields this scene reads, then starts the first popup; every later
	/// step follows from the popNext tap.
	/// </summary>
	private void Start()
	{
		// 0.6666667 is 2/3, a width-to-height ratio that keeps the camera in a 2:3 portrait frame
		// whatever the device screen is.
		Camera.main.aspect = 0.6666667f;
		GameManager.Instance.sceneCheckCount = 3;
		GameManager.Instance.eatCount = 0;
		GameManager.Instance.scene2PipeCol = false;
		// sugarWeight starts at 1 because gelatineWeight counts it up to 20; showSugarBottleBtn
		// sets it back to 1 before the second count.
		GameManager.Instance.sugarWeight = 1;
		GameManager.Instance.bowlCount = 0;
		// The back arrow of the ring tray is disabled and drawn at 40% alpha from the start;
		// BackBtn re-enables it once the tray has moved off its first page.
		GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("BackBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.4f);
		GameManager.Instance.scene5HandColCheck = true;
		this.eatCheck = false;
		GameManager.Instance.rainbowPar = 3;
		GameManager.Instance.jarFillMultiColor = 1;
		// The popup slides to the origin after a 0.2 s delay over 1 s; its next button only
		// appears once the slide is complete.
		GameObject.Find("pop up1").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 1f, false).SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			this.showPopupNext();
		});
		// Invoke finds the method by its string name, so renaming removeMask would silently stop
		// the call.
		base.Invoke("removeMask", 1f);
	}

	private void removeMask()
	{
		// Only the BoxCollider is destroyed; the DepthMask object itself stays, because AddMask
		// later clones it for each bite.
		UnityEngine.Object.Destroy(GameObject.Find("DepthMask").GetComponent<BoxCollider>());
	}

	/// <summary>
	/// Reached three times: from Start, popup1InAgain and sugarMeasurement. The button is enabled
	/// in the completion callback, so a tap cannot arrive while the popup is still growing.
	/// </summary>
	private void showPopupNext()
	{
		GameObject.Find("popNext").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(delegate()
		{
			this.popBtn();
		});
	}

	private void popBtn()
	{
		GameObject.Find("popNext").GetComponent<tk2dButton>().enabled = true;
	}

	/// <summary>
	/// The button is disabled first so a second tap during the 0.7 s shrink cannot start the slide
	/// twice.
	/// </summary>
	private void tapPop()
	{
		GameObject.Find("popNext").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("popNext").transform.DOScale(new Vector3(0f, 0f, 1f), 0.7f).SetEase(Ease.OutElastic);
		// Moving pop up1 to x = -8 takes it off screen; showPopup2 then picks what comes next from
		// popupCounts.
		GameObject.Find("pop up1").transform.DOLocalMove(new Vector3(-8f, 0f, 1f), 1f, false).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			this.showPopup2();
		});
	}

	/// <summary>
	/// Picks the stage from how many times the popup has been dismissed: 1 leads to the glucose
	/// jar, 2 to the gelatine bottle, 3 to the sugar bottle; any later count matches no branch and
	/// the chain stops here.
	/// </summary>
	private void showPopup2()
	{
		this.popupCounts++;
		if (this.popupCounts == 1)
		{
			// Exactly one of ing1..ing3 is left visible per stage; the third stage keeps the ing3
			// set by sugarMeasurement.
			this.ing1.SetActive(false);
			this.ing2.SetActive(true);
			this.ing3.SetActive(false);
			GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 1f, false).SetEase(Ease.OutBack).OnComplete(delegate()
			{
				this.showGlucoJar();
			});
		}
		if (this.popupCounts == 2)
		{
			this.ing1.SetActive(true);
			this.ing2.SetActive(false);
			this.ing3.SetActive(false);
			GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 1f, false).SetEase(Ease.OutBack).OnComplete(delegate()
			{
				this.showBottle();
			});
		}
		if (this.popupCounts == 3)
		{
			GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 1f, false).SetEase(Ease.OutBack).OnComplete(delegate()
			{
				this.showSugarBottleBtn();
			});
		}
	}

	private void showGlucoJar()
	{
		GameObject.Find("glucojar").transform.DOScale(new Vector3(0.7f, 0.7f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(delegate()
		{
			this.glucoJarBtn();
		});
	}

	/// <summary>
	/// The button is enabled only after the grow-in finishes so the tap cannot interrupt it.
	/// </summary>
	private void glucoJarBtn()
	{
		GameObject.Find("glucojar").GetComponent<tk2dButton>().enabled = true;
		// SetLoops(-1) repeats forever with the default restart loop type, so the jar keeps
		// shrinking from 0.7 to 0.6 and snapping back until tapGlucoJar kills the tween.
		GameObject.Find("glucojar").transform.DOScale(new Vector3(0.6f, 0.6f, 1f), 0.7f).SetEase(Ease.Linear).SetLoops(-1);
	}

	/// <summary>
	/// Scale is set back to 0.7 and the pulse is killed before the pour rotation, otherwise the
	/// looping tween would keep changing the scale while the jar tips.
	/// </summary>
	private void tapGlucoJar()
	{
		GameObject.Find("glucojar").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("glucojar").transform.localScale = new Vector3(0.7f, 0.7f, 1f);
		GameObject.Find("glucojar").transform.DOKill(false);
		// Tips the jar to 114 degrees with an elastic ease; the pour only starts when the tilt is
		// finished.
		GameObject.Find("glucojar").transform.DORotate(new Vector3(0f, 0f, 114f), 0.7f, RotateMode.Fast).SetEase(Ease.InOutElastic).OnComplete(delegate()
		{
			this.pourGlucose();
		});
	}

	private void pourGlucose()
	{
		// Besides starting particles and the loop sound, sets jarFillCheck, which makes Update
		// grow the fill level each frame until it is full.
		GameObject.Find("glucopar").GetComponent<ParticleSystem>().Play();
		SoundManager.instance.PlayLoop(SoundManager.instance.waterSound);
		// Static, so the flag outlives this instance; Update clears it once the jar reaches its
		// height limit, ending the fill.
		s3_GummyCandy.jarFillCheck = true;
	}

	/// <summary>
	/// Called from Update when the glucose jar is full; drops the pot in and then brings the pipe
	/// down.
	/// </summary>
	private void showBowl()
	{
		GameObject.Find("pot").transform.DOLocalMove(new Vector3(0f, -1.35f, 1f), 1f, false).SetEase(Ease.OutBounce).OnComplete(delegate()
		{
			this.showPipeIn();
		});
	}

	private void showPipeIn()
	{
		// The pipe slides down from above to y = 5.28 over 1 s; only after that are its collision
		// targets switched on.
		GameObject.Find("water pipe").transform.DOLocalMove(new Vector3(0f, 5.28f, 1f), 1f, false).SetEase(Ease.Linear).OnComplete(delegate()
		{
			// The pot collider and CollisionScript are enabled only now, so the pipe cannot
			// register against the pot before it is in place.
			GameObject.Find("potCol").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("potCol").GetComponent<CollisionScript>().enabled = true;
			this.dragPipe();
		});
	}

	/// <summary>
	/// Shows pointer3 as a hint and makes the pipe draggable; scene2PipeCol tells the shared state
	/// that this pipe step is active, and pipeOut clears it again.
	/// </summary>
	private void dragPipe()
	{
		GameObject.Find("pointer3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("water pipe").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("water pipe").GetComponent<pipe_drag>().enabled = true;
		GameManager.Instance.scene2PipeCol = true;
	}

	private void showBtns()
	{
		for (int i = 1; i < 7; i++)
		{
			GameObject.Find("front" + i).GetComponent<Button>().interactable = true;
		}
	}

	/// <summary>
	/// Entry point for another component once the pipe step is done; it clears scene2PipeCol first
	/// so the pipe step cannot report again while the pipe moves away.
	/// </summary>
	public void pipeOut()
	{
		GameManager.Instance.scene2PipeCol = false;
		// Keeps the pipe's current x and lifts it to y = 11, off the top of the screen.
		GameObject.Find("water pipe").transform.DOLocalMove(new Vector3(GameObject.Find("water pipe").transform.localPosition.x, 11f, 1f), 1f, false).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.popup1InAgain();
		});
	}

	/// <summary>
	/// Stops the loop sound started by pourGlucose and brings pop up1 back, which starts the second
	/// popup cycle (popupCounts becomes 2).
	/// </summary>
	private void popup1InAgain()
	{
		SoundManager.instance.StopLoop();
		GameObject.Find("pop up1").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 1f, false).SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			this.showPopupNext();
		});
	}

	/// <summary>
	/// Same pattern as the glucose jar: grow in, then a pulsing button whose tap tips the bottle.
	/// </summary>
	private void showBottle()
	{
		GameObject.Find("bottle").transform.DOScale(new Vector3(0.7f, 0.7f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(delegate()
		{
			this.bottleBtn();
		});
	}

	private void bottleBtn()
	{
		GameObject.Find("bottle").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("bottle").transform.DOScale(new Vector3(0.6f, 0.6f, 1f), 0.7f).SetEase(Ease.Linear).SetLoops(-1);
	}

	/// <summary>
	/// The move and the rotation both last 1 s and run together; only the rotation's completion
	/// continues to showCount.
	/// </summary>
	private void tapBottle()
	{
		GameObject.Find("bottle").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("bottle").transform.localScale = new Vector3(0.7f, 0.7f, 1f);
		GameObject.Find("bottle").transform.DOKill(false);
		GameObject.Find("bottle").transform.DOLocalMove(new Vector3(0.9f, 1.92f, 1f), 1f, false).SetEase(Ease.Linear);
		GameObject.Find("bottle").transform.DORotate(new Vector3(0f, 0f, 115f), 1f, RotateMode.Fast).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.showCount();
		});
	}

	/// <summary>
	/// The counting coroutine, the particles and the loop sound start together; gelatineWeight
	/// stops the particles and the sound when the count ends.
	/// </summary>
	private void showCount()
	{
		base.StartCoroutine(this.gelatineWeight());
		GameObject.Find("soda").GetComponent<ParticleSystem>().Play();
		SoundManager.instance.PlayLoop(SoundManager.instance.sugarSound);
	}

	/// <summary>
	/// Counts sugarWeight up to 20 in 0.1 s steps. Starting from 1 that is 19 steps, about 2 s
	/// after the first 0.1 s wait, and the layer grows by 0.03 per step, 0.57 in all. The label is
	/// written after each wait, so it shows the value just incremented.
	/// </summary>
	private IEnumerator gelatineWeight()
	{
		yield return new WaitForSeconds(0.1f);
		while (GameManager.Instance.sugarWeight < 20)
		{
			GameManager.Instance.sugarWeight++;
			yield return new WaitForSeconds(0.1f);
			this.weightMesh.text = GameManager.Instance.sugarWeight + "g";
			// The scale is read from the layer's current scale on each pass, so the growth adds up
			// across the steps.
			GameObject.Find("layer").transform.localScale = new Vector3(GameObject.Find("layer").transform.localScale.x + 0.03f, GameObject.Find("layer").transform.localScale.y + 0.03f);
		}
		GameObject.Find("soda").GetComponent<ParticleSystem>().Stop();
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
		SoundManager.instance.StopLoop();
		// Sets the bottle upright again; it is reused in the sugar stage, where tapSugarBottle
		// tips it to 115 degrees once more.
		GameObject.Find("bottle").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		// Slides pop up2 off to the right after a 1 s pause, then brings in the gelatine pack.
		GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(8f, 0f, 1f), 0.7f, false).SetDelay(1f).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			this.showGelatine();
		});
	}

	private void showGelatine()
	{
		GameObject.Find("gelatinepack").transform.DOLocalMove(new Vector3(1.74f, 1.47f, 1f), 0.7f, false).SetEase(Ease.OutElastic).OnComplete(delegate()
		{
			this.dragGelatine();
		});
	}

	/// <summary>
	/// Adds gelatine_drag at run time rather than enabling an existing component, so the drag
	/// behaviour exists only from this step on; the pulse loop keeps running while the pack is
	/// dragged.
	/// </summary>
	private void dragGelatine()
	{
		GameObject.Find("gelatinepack").AddComponent<gelatine_drag>();
		GameObject.Find("gelatinepack").transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.7f).SetEase(Ease.Linear).SetLoops(-1);
	}

	/// <summary>
	/// Entry point for the drag component with the pack it moved; tips the pack to 105 degrees and
	/// then pours.
	/// </summary>
	public void pourGelatine(GameObject gelPack)
	{
		gelPack.transform.DORotate(new Vector3(0f, 0f, 105f), 1f, RotateMode.Fast).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.pourGel();
		});
	}

	/// <summary>
	/// gelmix grows after a 1 s delay over 1 s, so the gel particles run for about 2 s before
	/// stopPar stops them.
	/// </summary>
	private void pourGel()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("gelpar").GetComponent<ParticleSystem>().Play();
		GameObject.Find("gelmix").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetDelay(1f).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.stopPar();
		});
	}

	/// <summary>
	/// Sets the pack upright before sliding it off to x = 8; showFlavor follows.
	/// </summary>
	private void stopPar()
	{
		GameObject.Find("gelpar").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("gelatinepack").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		GameObject.Find("gelatinepack").transform.DOLocalMove(new Vector3(8f, 1.47f, 1f), 0.7f, false).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			this.showFlavor();
		});
	}

	/// <summary>
	/// Activates the canvas field; mainimg is searched for by name only after that, since
	/// GameObject.Find returns only active objects.
	/// </summary>
	private void showFlavor()
	{
		this.canvas.SetActive(true);
		GameObject.Find("mainimg").transform.DOLocalMove(new Vector3(0f, 0.99f, 1f), 1f, false).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.canvasBtns();
		});
	}

	/// <summary>
	/// Makes the six front buttons clickable once the flavour panel has finished sliding in;
	/// selBottle receives their number.
	/// </summary>
	private void canvasBtns()
	{
		for (int i = 1; i < 7; i++)
		{
			GameObject.Find("front" + i).GetComponent<Button>().interactable = true;
		}
	}

	/// <summary>
	/// Works in two phases. While checkBottle is true the call records num as the chosen colour,
	/// tints the sugar particles, removes the Button components from front1..front6 and switches to
	/// the second phase. Afterwards, only a call whose num equals the stored choice starts dragging
	/// newBottle from the cursor; other numbers are ignored.
	/// </summary>
	public void selBottle(int num)
	{
		if (this.checkBottle)
		{
			GameManager.Instance.bottleSelect = num;
			SoundManager.instance.PlayEffect(SoundManager.instance.btn2Sound);
			GameObject.Find("set1").GetComponent<ParticleSystem>().Play();
			// The sprite path ends with the number, e.g. bottleSelect 3 loads "candy ring/milk
			// layer/color3".
			GameObject.Find("mix").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/milk layer/color" + GameManager.Instance.bottleSelect);
			// Choices 1, 2, 3, 5 and 6 each get a fixed particle colour; 4 leaves sugarpar
			// untouched because OnTouchUp plays sugarpar2 for that choice instead.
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
			for (int i = 1; i < 7; i++)
			{
				// Destroying the Button components, not just disabling them, keeps the panel from
				// taking a second choice.
				UnityEngine.Object.Destroy(GameObject.Find("front" + i).GetComponent<Button>());
			}
			GameObject.Find("mainimg").GetComponent<ScrollRect>().enabled = false;
			// Switches selBottle from choosing a colour to starting the drag.
			this.checkBottle = false;
			this.checkBtn = true;
		}
		else if (this.checkBtn && num == GameManager.Instance.bottleSelect)
		{
			this.itemSelected = true;
			// ScreenToWorldPoint turns the mouse pixel position into world space; z is zeroed so
			// the bottle stays on the z = 0 sprite plane.
			this.newPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			this.newPosition.z = 0f;
			GameObject.Find("newBottle").transform.position = this.newPosition;
			GameObject.Find("newBottle").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			GameObject.Find("colorSugar").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-1/sugar in bottle/color" + GameManager.Instance.bottleSelect);
		}
	}

	/// <summary>
	/// Called from Update on mouse release; does nothing unless a drag started in selBottle.
	/// </summary>
	private void OnTouchUp()
	{
		if (this.itemSelected)
		{
			// The drop counts only if newBottle's pivot lies inside actualBottle's world-space
			// renderer bounds.
			if (GameObject.Find("actualBottle").GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("newBottle").transform.position))
			{
				GameObject.Find("color1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-1/sugar in pot/color" + GameManager.Instance.bottleSelect);
				// Snaps the bottle into a fixed pouring pose (local 1.51, 0.47, tipped 116
				// degrees) and sorting order 18 so it draws over the pot.
				GameObject.Find("newBottle").transform.localPosition = new Vector3(1.51f, 0.47f);
				GameObject.Find("newBottle").transform.localRotation = Quaternion.Euler(0f, 0f, 116f);
				GameObject.Find("newBottle").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
				GameObject.Find("newBottle").GetComponent<SpriteRenderer>().sortingOrder = 18;
				// Same colour table as in selBottle, set again before Play; choice 4 plays the
				// separate sugarpar2 system.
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
				GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
				// color1 grows after 0.5 s over 1 s; its completion ends the pour in
				// sugarBottleOut.
				GameObject.Find("color1").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(delegate()
				{
					this.sugarBottleOut();
				});
				// Clearing checkBtn and itemSelected ends the drag and stops further selBottle
				// calls from starting another one.
				this.checkBottlePos = false;
				this.checkBtn = false;
				this.itemSelected = false;
			}
			else
			{
				// On a miss the bottle jumps back to dummyBottle's local x and y, used as a world
				// position; itemSelected stays true, so holding the mouse again drags it on.
				GameObject.Find("newBottle").transform.position = new Vector2(GameObject.Find("dummyBottle").transform.localPosition.x, GameObject.Find("dummyBottle").transform.localPosition.y);
			}
		}
	}

	/// <summary>
	/// While the mouse button is held, keeps newBottle under the cursor for the drag started in
	/// selBottle.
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
	/// Stops both sugar particle systems whichever one played, then moves the bottle off to x = 8.
	/// </summary>
	private void sugarBottleOut()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("sugarpar").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("sugarpar2").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("newBottle").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		GameObject.Find("newBottle").transform.DOLocalMove(new Vector3(8f, 0f, 1f), 1f, false).SetDelay(0.3f).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			// Deactivates the object named Canvas once the bottle has left; after this,
			// GameObject.Find can no longer return it.
			GameObject.Find("Canvas").SetActive(false);
			this.showStoveBtn();
		});
	}

	/// <summary>
	/// Enables the stove switch and shows pointer1 as a hint.
	/// </summary>
	private void showStoveBtn()
	{
		GameObject.Find("switch").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// flipX on the switch sprite shows it turned on; rb1 then moves down to y = 3.9 before the
	/// progress bar appears.
	/// </summary>
	private void tapStoveBtn()
	{
		GameObject.Find("switch").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("switch").GetComponent<SpriteRenderer>().flipX = true;
		GameObject.Find("rb1").transform.DOLocalMove(new Vector3(-1.74f, 3.9f, 1f), 0.7f, false).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.progBarIn();
		});
	}

	/// <summary>
	/// potCol is enabled again here for the arm step.
	/// </summary>
	private void progBarIn()
	{
		GameObject.Find("potCol").GetComponent<BoxCollider>().enabled = true;
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("pointer5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("progbar").transform.DOLocalMove(new Vector3(2.5f, 2.03f, 1f), 0.7f, false).SetEase(Ease.OutElastic).OnComplete(delegate()
		{
			this.dragArm();
		});
	}

	/// <summary>
	/// Enables the arm drag and its colliders, and tints pipemix to the chosen colour; this is the
	/// only table here with its own colour for choice 4.
	/// </summary>
	private void dragArm()
	{
		GameObject.Find("hand").GetComponent<arm_drag>().enabled = true;
		GameObject.Find("hand").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("armCol").GetComponent<BoxCollider>().enabled = true;
		if (GameManager.Instance.bottleSelect == 1)
		{
			GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.34f, 0.7f, 0.9f, 0f);
		}
		if (GameManager.Instance.bottleSelect == 2)
		{
			GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.32f, 0.94f, 0.34f, 0f);
		}
		if (GameManager.Instance.bottleSelect == 3)
		{
			GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.9f, 0.3f, 0.61f, 1f);
		}
		if (GameManager.Instance.bottleSelect == 4)
		{
			GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.06f, 0.77f, 0.92f, 1f);
		}
		if (GameManager.Instance.bottleSelect == 5)
		{
			GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.95f, 0.4f, 0.42f, 1f);
		}
		if (GameManager.Instance.bottleSelect == 6)
		{
			GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.94f, 0.81f, 0.41f, 1f);
		}
	}

	/// <summary>
	/// Entry point for another component when the arm step is done; starts the clear-out chain
	/// progBarOut, potOut, stoveOut, showTrays.
	/// </summary>
	public void robotArmOut()
	{
		GameObject.Find("pointer5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		// Raises rb1 back to y = 10, off screen.
		GameObject.Find("rb1").transform.DOLocalMove(new Vector3(-1.74f, 10f, 1f), 0.7f, false).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.progBarOut();
		});
	}

	private void progBarOut()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("progbar").transform.DOLocalMove(new Vector3(5f, 2.03f, 1f), 0.7f, false).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			this.potOut();
		});
	}

	private void potOut()
	{
		GameObject.Find("pot").transform.DOLocalMove(new Vector3(8f, -1.35f, 1f), 0.7f, false).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			this.stoveOut();
		});
	}

	private void stoveOut()
	{
		GameObject.Find("stove").transform.DOLocalMove(new Vector3(-8f, -2.44f, 1f), 0.7f, false).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			this.showTrays();
		});
	}

	/// <summary>
	/// Slides the ring tray in; its buttons are enabled only when it arrives.
	/// </summary>
	private void showTrays()
	{
		GameObject.Find("ringObjs").transform.DOLocalMove(new Vector3(0f, 2.54f, 1f), 0.7f, false).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.selectionBtns();
		});
	}

	/// <summary>
	/// Enables ring1..ring6 with a pulse and shows the paging arrows. NextBtn is enabled here,
	/// while BackBtn stays as Start left it until the tray is paged forward.
	/// </summary>
	private void selectionBtns()
	{
		for (int i = 1; i < 7; i++)
		{
			GameObject.Find("ring" + i).GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("ring" + i).transform.DOScale(new Vector3(0.6f, 0.6f, 1f), 0.7f).SetEase(Ease.Linear).SetLoops(-1);
		}
		GameObject.Find("NextBtn").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutElastic);
		GameObject.Find("BackBtn").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutElastic);
		GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("NextBtn").GetComponent<BoxCollider>().enabled = true;
		// Recolours the pipe for the chosen colour now, so it already matches when mixturePipe
		// brings it back.
		GameObject.Find("water pipe").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-5/pipe colors/color" + GameManager.Instance.bottleSelect);
	}

	/// <summary>
	/// Pages the ring tray 10 world units left. F1Counter counts pages forward and F2Counter the
	/// negative of that, so their sum stays 0. E.g. after five Next taps F1Counter is 5 and
	/// F2Counter -5, and the tray has moved 50 units left.
	/// </summary>
	private void NextBtn()
	{
		this.F1Counter++;
		this.F2Counter--;
		// Both arrows are disabled for the 0.5 s move; nextBtnfalse re-enables them when the move
		// completes.
		GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
		// A count of 5 is the last page: Next is dimmed to 40% and stays off.
		if (this.F1Counter == 5)
		{
			Debug.Log("1");
			GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("NextBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.4f);
			// iTween calls the method named in oncomplete by sending a message to base.gameObject,
			// so nextBtnfalse must keep that exact name.
			iTween.MoveTo(GameObject.Find("ringObjs"), iTween.Hash(new object[]
			{
				"x",
				GameObject.Find("ringObjs").transform.position.x - 10f,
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
			// Off the first page the back arrow is lit and its collider on, though its tk2dButton
			// stays off until the move ends.
			GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("BackBtn").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("BackBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			iTween.MoveTo(GameObject.Find("ringObjs"), iTween.Hash(new object[]
			{
				"x",
				GameObject.Find("ringObjs").transform.position.x - 10f,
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
	/// Mirrors NextBtn, moving the tray 10 units right; F2Counter reaching 0 means the tray is back
	/// on its first page.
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
			// On the first page the back arrow loses its collider and is dimmed to 40%, as in
			// Start.
			GameObject.Find("BackBtn").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("BackBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.4f);
			iTween.MoveTo(GameObject.Find("ringObjs"), iTween.Hash(new object[]
			{
				"x",
				GameObject.Find("ringObjs").transform.position.x + 10f,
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
			// Leaving the last page lights the next arrow again and restores its collider.
			GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("NextBtn").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("NextBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			iTween.MoveTo(GameObject.Find("ringObjs"), iTween.Hash(new object[]
			{
				"x",
				GameObject.Find("ringObjs").transform.position.x + 10f,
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
	/// Completion of a forward page move; on the last page only Back is re-enabled, otherwise both
	/// arrows.
	/// </summary>
	private void nextBtnfalse()
	{
		if (this.F1Counter == 5)
		{
			GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("BackBtn").GetComponent<BoxCollider>().enabled = true;
			return;
		}
		GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = true;
	}

	/// <summary>
	/// Completion of a backward move; on the first page only Next is re-enabled, though BackBtn's
	/// collider is switched back on.
	/// </summary>
	private void BackBtnfalse()
	{
		if (this.F2Counter == 0)
		{
			GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("BackBtn").GetComponent<BoxCollider>().enabled = true;
			return;
		}
		GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("BackBtn").GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Takes the chosen shape number, stops and shrinks all six ring buttons, hides the arrows, and
	/// loads sprites named from the shape and the earlier colour choice. E.g. num 2 with
	/// bottleSelect 5 loads "Gummy candy/scene-8/candy2/color5".
	/// </summary>
	private void tapOnTrayCandy(int num)
	{
		this.candyCount = num;
		for (int i = 1; i < 7; i++)
		{
			GameObject.Find("ring" + i).GetComponent<tk2dButton>().enabled = false;
			// DOKill stops the pulse loop first, so the scale of 0.4 set next is not overwritten.
			GameObject.Find("ring" + i).transform.DOKill(false);
			GameObject.Find("ring" + i).transform.localScale = new Vector3(0.4f, 0.4f, 1f);
		}
		GameObject.Find("NextBtn").transform.DOScale(new Vector3(0f, 0f, 1f), 0.7f).SetEase(Ease.OutElastic);
		GameObject.Find("BackBtn").transform.DOScale(new Vector3(0f, 0f, 1f), 0.7f).SetEase(Ease.OutElastic);
		GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("ringObjs").transform.DOLocalMove(new Vector3(9f, 2.54f, 1f), 0.7f, false).SetEase(Ease.OutBack);
		GameObject.Find("tray").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Gummy candy/scene-5/tray" + num);
		// candy1..4, traycandy1..4 and candy_1..4 all receive the same sprite, so the candies look
		// the same in each later step.
		for (int j = 1; j < 5; j++)
		{
			GameObject.Find("candy" + j).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(string.Concat(new object[]
			{
				"Gummy candy/scene-8/candy",
				num,
				"/color",
				GameManager.Instance.bottleSelect
			}));
			GameObject.Find("traycandy" + j).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(string.Concat(new object[]
			{
				"Gummy candy/scene-8/candy",
				num,
				"/color",
				GameManager.Instance.bottleSelect
			}));
			GameObject.Find("candy_" + j).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(string.Concat(new object[]
			{
				"Gummy candy/scene-8/candy",
				num,
				"/color",
				GameManager.Instance.bottleSelect
			}));
		}
		// Brings the tray in after 0.5 s; the pipe comes down only once it is in place.
		GameObject.Find("tray").transform.DOLocalMove(new Vector3(0.15f, -2.37f, 1f), 0.7f, false).SetDelay(0.5f).SetEase(Ease.OutElastic).OnComplete(delegate()
		{
			this.mixturePipe();
		});
	}

	/// <summary>
	/// Brings the recoloured pipe back to the same spot as showPipeIn.
	/// </summary>
	private void mixturePipe()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("water pipe").transform.DOLocalMove(new Vector3(0f, 5.28f, 1f), 1f, false).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.dragPipeAgain();
		});
	}

	/// <summary>
	/// Makes the pipe draggable again with a smaller collider box near its nozzle. s3WaterPipeCheck
	/// is set and scene2PipeCol cleared, marking this pipe step apart from the first one.
	/// </summary>
	private void dragPipeAgain()
	{
		GameObject.Find("water pipe").AddComponent<pipe_drag>();
		GameObject.Find("water pipe").GetComponent<BoxCollider>().center = new Vector3(-0.33f, -2.68f, 0f);
		GameObject.Find("water pipe").GetComponent<BoxCollider>().size = new Vector3(1.49f, 2.57f, 0.5f);
		GameObject.Find("pipCol").GetComponent<BoxCollider>().enabled = true;
		GameManager.Instance.s3WaterPipeCheck = true;
		GameManager.Instance.scene2PipeCol = false;
	}

	/// <summary>
	/// Entry point once the mixture pipe step is done; lifts the pipe to y = 11 and then brings in
	/// the fridge.
	/// </summary>
	public void mixturePipeOut()
	{
		GameObject.Find("water pipe").transform.DOLocalMove(new Vector3(0f, 11f, 1f), 1f, false).SetEase(Ease.Linear).OnComplete(delegate()
		{
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
			this.fridgeIn();
		});
	}

	private void fridgeIn()
	{
		// Fades belt2 and each of its children to alpha 0 over 1 s; candyBagIn fades them back in.
		GameObject.Find("belt2").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
		SoundManager.instance.PlayEffect(SoundManager.instance.whistleSound);
		SoundManager.instance.StopLoop();
		for (int i = 0; i < GameObject.Find("belt2").transform.childCount; i++)
		{
			GameObject.Find("belt2").transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
		}
		GameObject.Find("fridge").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutElastic).OnComplete(delegate()
		{
			this.dragTray();
		});
	}

	/// <summary>
	/// Enables the tray's s3_drag and collider so it can be dragged to the fridge; the pulse runs
	/// until the drag ends.
	/// </summary>
	private void dragTray()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("tray").GetComponent<s3_drag>().enabled = true;
		GameObject.Find("tray").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("tray").transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 1f).SetEase(Ease.OutSine).SetLoops(-1);
	}

	/// <summary>
	/// Entry point for the tray drag; shrinks the tray to 0.6 as it goes into the fridge, then
	/// enables the fridge button.
	/// </summary>
	public void trayInFridge()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("tray").transform.DOScale(new Vector3(0.6f, 0.6f, 1f), 1f).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.fridgeBtn();
		});
	}

	private void fridgeBtn()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("fridge").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("pointer4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// Switches the fridge to its closed sprite, hides the rods and moves "back" to 0.13; the
	/// fridge opens again after 3 s through Invoke by name.
	/// </summary>
	private void tapFridge()
	{
		GameObject.Find("fridge").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("fridge").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("fridge").GetComponent<SpriteRenderer>().sortingOrder = 6;
		GameObject.Find("back").transform.localPosition = new Vector3(0.13f, 2.68f);
		GameObject.Find("rods for fridge").GetComponent<SpriteRenderer>().sortingOrder = 7;
		GameObject.Find("pointer4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("rods for fridge").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("fridge").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-6/closed");
		base.Invoke("openFridge", 3f);
	}

	/// <summary>
	/// The tray goes to sorting order 9 and candy1..4 to 10, so the candies draw above the tray
	/// once it comes out of the fridge.
	/// </summary>
	private void openFridge()
	{
		GameObject.Find("tray").GetComponent<SpriteRenderer>().sortingOrder = 9;
		for (int i = 1; i < 5; i++)
		{
			GameObject.Find("candy" + i).GetComponent<SpriteRenderer>().sortingOrder = 10;
		}
		GameObject.Find("fridge").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-6/open");
		GameObject.Find("back").transform.localPosition = new Vector3(-0.11f, 2.68f);
		GameObject.Find("tray").transform.DOLocalMove(new Vector3(0f, -2.37f, 1f), 1f, false).SetEase(Ease.Linear);
		GameObject.Find("rods for fridge").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		// The tray returns to scale 1 in 1 s; fridgeOut follows, while the cheer and particles
		// below play at once.
		GameObject.Find("tray").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.fridgeOut();
		});
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Fades the fridge and its first two children; it assumes the fridge has at least two
	/// children.
	/// </summary>
	private void fridgeOut()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("fridge").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
		GameObject.Find("fridge").transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
		GameObject.Find("fridge").transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
		GameObject.Find("tray").transform.DOLocalMove(new Vector3(-8f, -2.37f, 1f), 0.7f, false).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			this.sugarMeasurement();
		});
	}

	/// <summary>
	/// Shows ing3 and brings pop up1 back, starting the third popup cycle (popupCounts 3, the sugar
	/// bottle).
	/// </summary>
	private void sugarMeasurement()
	{
		this.ing1.SetActive(false);
		this.ing2.SetActive(false);
		this.ing3.SetActive(true);
		GameObject.Find("pop up1").transform.DOLocalMove(new Vector3(0f, 0f, 1f), 1f, false).SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			this.showPopupNext();
		});
		// Swaps the sugar sprites 0.3 s later, while the popup is still sliding in.
		base.Invoke("sugarColorChanges", 0.3f);
	}

	private void sugarColorChanges()
	{
		GameObject.Find("sugarColor").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/scene-1/sugar in bottle/color" + GameManager.Instance.bottleSelect);
		GameObject.Find("layer").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("candy ring/colors/color" + GameManager.Instance.bottleSelect);
	}

	/// <summary>
	/// Sets sugarWeight back to 1 so sugarWeightIn counts from 1 and not from the 20 the gelatine
	/// stage left.
	/// </summary>
	private void showSugarBottleBtn()
	{
		GameObject.Find("bottle").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("bottle").transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.7f).SetEase(Ease.Linear).SetLoops(-1);
		GameManager.Instance.sugarWeight = 1;
	}

	/// <summary>
	/// Sets scale 1 and kills the pulse before tipping the bottle, as in tapBottle.
	/// </summary>
	private void tapSugarBottle()
	{
		GameObject.Find("bottle").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("bottle").transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject.Find("bottle").transform.DOKill(false);
		GameObject.Find("bottle").transform.DOLocalMove(new Vector3(1.18f, 1.71f, 1f), 1f, false).SetEase(Ease.Linear);
		GameObject.Find("bottle").transform.DORotate(new Vector3(0f, 0f, 115f), 1f, RotateMode.Fast).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.SugarWeight();
		});
	}

	/// <summary>
	/// Choice 4 plays the separate soda2 system; other choices tint and play soda. For 5 and 6 the
	/// tint is set right after Play in the same call.
	/// </summary>
	private void SugarWeight()
	{
		base.StartCoroutine(this.sugarWeightIn());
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
	/// Counts sugarWeight from 1 to 300, 299 steps. Each 0.01 s wait lasts at least one frame, so
	/// at 60 fps the count takes about 5 s. The layer grows by 0.003 per step, about 0.9 in all.
	/// </summary>
	private IEnumerator sugarWeightIn()
	{
		yield return new WaitForSeconds(0.1f);
		while (GameManager.Instance.sugarWeight < 300)
		{
			GameManager.Instance.sugarWeight++;
			yield return new WaitForSeconds(0.01f);
			this.sugarWeightMesh.text = GameManager.Instance.sugarWeight + "g";
			GameObject.Find("layer").transform.localScale = new Vector3(GameObject.Find("layer").transform.localScale.x + 0.003f, GameObject.Find("layer").transform.localScale.y + 0.003f);
		}
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
		// Both soda systems are stopped, whichever one was playing.
		GameObject.Find("soda").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("soda2").GetComponent<ParticleSystem>().Stop();
		SoundManager.instance.StopLoop();
		GameObject.Find("bottle").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		// pop up2 leaves after 1 s, then the plate, the white sugar bottle and its drag follow in
		// that order.
		GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(8f, 0f, 1f), 0.7f, false).SetDelay(1f).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			this.showPlateTray();
		});
		yield break;
	}

	private void showPlateTray()
	{
		GameObject.Find("plate").transform.DOLocalMove(new Vector3(0f, -0.36f, 1f), 0.7f, false).SetEase(Ease.OutElastic).OnComplete(delegate()
		{
			this.showWhiteBottle();
		});
	}

	private void showWhiteBottle()
	{
		GameObject.Find("sugarBottle").transform.DOLocalMove(new Vector3(1.92f, -3.12f, 1f), 0.7f, false).SetEase(Ease.OutElastic).OnComplete(delegate()
		{
			this.dragSugarBottle();
		});
	}

	/// <summary>
	/// Adds s3_drag at run time; the drag calls sugarBottleRotate when it ends.
	/// </summary>
	private void dragSugarBottle()
	{
		GameObject.Find("sugarBottle").AddComponent<s3_drag>();
		GameObject.Find("sugarBottle").transform.DOScale(new Vector3(0.85f, 0.85f, 1f), 0.7f).SetDelay(0.1f).SetEase(Ease.OutSine).SetLoops(-1);
	}

	/// <summary>
	/// Entry point for the drag with the bottle it moved; tips it to 86.82 degrees after 0.2 s,
	/// then pours.
	/// </summary>
	public void sugarBottleRotate(GameObject bottle)
	{
		bottle.transform.DORotate(new Vector3(1f, 1f, 86.82f), 0.7f, RotateMode.Fast).SetDelay(0.2f).SetEase(Ease.InOutElastic).OnComplete(delegate()
		{
			this.pourWhitePar();
		});
	}

	private void pourWhitePar()
	{
		GameObject.Find("whitepar").GetComponent<ParticleSystem>().Play();
		// The white layer grows after a 0.7 s delay over 1 s, so the white particles run for about
		// 1.7 s.
		GameObject.Find("sugarwhitelayer").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetDelay(0.7f).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.stopWhitePar();
		});
	}

	private void stopWhitePar()
	{
		GameObject.Find("whitepar").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("sugarBottle").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		GameObject.Find("sugarBottle").transform.DOLocalMove(new Vector3(2.05f, -6.54f, 1f), 0.7f, false).SetDelay(0.7f).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			this.showAllCandies();
		});
	}

	/// <summary>
	/// Staggered delays of 0.1, 0.3, 0.5 and 0.7 s with 0.7 s each; traycandy4 finishes last (1.4
	/// s), so its completion enables the buttons only after all four are shown.
	/// </summary>
	private void showAllCandies()
	{
		GameObject.Find("traycandy1").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.1f).SetEase(Ease.OutElastic);
		GameObject.Find("traycandy2").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutElastic);
		GameObject.Find("traycandy3").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.5f).SetEase(Ease.OutElastic);
		GameObject.Find("traycandy4").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.7f).SetEase(Ease.OutElastic).OnComplete(delegate()
		{
			this.candiesBtns();
		});
	}

	private void candiesBtns()
	{
		for (int i = 1; i < 5; i++)
		{
			GameObject.Find("traycandy" + i).GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("traycandy" + i).transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.7f).SetLoops(-1);
		}
	}

	/// <summary>
	/// Counts each tapped candy once, since its button and collider are disabled at once; Update
	/// moves on when candiesCount reaches 4. 1080 degrees added around the world Y axis is three
	/// full spins.
	/// </summary>
	private void tapCandies(int num)
	{
		this.candiesCount++;
		GameObject.Find("traycandy" + num).GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("traycandy" + num).GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("traycandy" + num).transform.DOKill(false);
		GameObject.Find("traycandy" + num).transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject.Find("traycandy" + num).transform.DORotate(new Vector3(0f, 1080f, 0f), 1f, RotateMode.WorldAxisAdd).SetDelay(0.1f).SetEase(Ease.Linear);
	}

	/// <summary>
	/// Grows the candy bag, fades belt2 back in and starts the bowl loop.
	/// </summary>
	private void candyBagIn()
	{
		GameObject.Find("candybag").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic).OnComplete(delegate()
		{
			GameObject.Find("belt2").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 1f);
			for (int i = 0; i < GameObject.Find("belt2").transform.childCount; i++)
			{
				GameObject.Find("belt2").transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 1f);
			}
			this.showCandyBowls();
		});
	}

	/// <summary>
	/// Loops with bowlOut. bowlCount goes 0→1 for candybowl1, then 1→2 for candybowl2, and on the
	/// third call (3 &gt; 2) the bag leaves and weightBalance follows. The bowl name is built from
	/// bowlCount, so only bowls 1 and 2 are used.
	/// </summary>
	private void showCandyBowls()
	{
		GameManager.Instance.bowlCount++;
		GameObject.Find("bag front").GetComponent<EdgeCollider2D>().enabled = true;
		if (GameManager.Instance.bowlCount > 2)
		{
			print("candies inside bag");
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
			GameObject.Find("candybag").transform.DOLocalMove(new Vector3(-6f, -1.72f, 1f), 0.7f, false).SetEase(Ease.OutBack).OnComplete(delegate()
			{
				this.weightBalance();
			});
			return;
		}
		GameObject.Find("candybowl" + GameManager.Instance.bowlCount).transform.DOLocalMove(new Vector3(0f, 2f, 1f), 0.7f, false).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			this.dragBowls();
		});
	}

	/// <summary>
	/// Adds s3_drag to the current bowl; its drag later calls candiesInBag.
	/// </summary>
	private void dragBowls()
	{
		GameObject.Find("candybowl" + GameManager.Instance.bowlCount).AddComponent<s3_drag>();
		GameObject.Find("candybowl" + GameManager.Instance.bowlCount).transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.7f).SetLoops(-1);
	}

	/// <summary>
	/// Entry point when a bowl has been dragged over the bag; tips the bowl by bowlCount to -120
	/// degrees to tip its candies out.
	/// </summary>
	public void candiesInBag()
	{
		GameObject.Find("candybowl" + GameManager.Instance.bowlCount).transform.DORotate(new Vector3(0f, 0f, -120f), 1f, RotateMode.Fast).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.reRotateBowl();
		});
	}

	private void reRotateBowl()
	{
		// Waits 1 s with the bowl tipped so the candies can fall, then rights it.
		GameObject.Find("candybowl" + GameManager.Instance.bowlCount).transform.DORotate(new Vector3(0f, 0f, 0f), 1f, RotateMode.Fast).SetDelay(1f).SetEase(Ease.InOutElastic).OnComplete(delegate()
		{
			this.bowlOut();
		});
	}

	private void bowlOut()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
		// After bowl 1, candy5..candy9 stop physics and lose their colliders; after bowl 2,
		// candy10..candy14. They stay still until tapOnBag turns physics on for candy1..candy14.
		if (GameManager.Instance.bowlCount == 1)
		{
			for (int i = 5; i < 10; i++)
			{
				GameObject.Find("candy" + i).GetComponent<Rigidbody2D>().simulated = false;
				GameObject.Find("candy" + i).GetComponent<PolygonCollider2D>().enabled = false;
			}
		}
		if (GameManager.Instance.bowlCount == 2)
		{
			for (int j = 10; j < 15; j++)
			{
				GameObject.Find("candy" + j).GetComponent<Rigidbody2D>().simulated = false;
				GameObject.Find("candy" + j).GetComponent<PolygonCollider2D>().enabled = false;
			}
		}
		// Moves the empty bowl off to x = -6, then calls showCandyBowls, which counts on to the
		// next bowl.
		GameObject.Find("candybowl" + GameManager.Instance.bowlCount).transform.DOLocalMove(new Vector3(-6f, 2f, 1f), 0.7f, false).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.showCandyBowls();
		});
	}

	/// <summary>
	/// Places the bag at a fixed position and scale before the scale machine slides in.
	/// </summary>
	private void weightBalance()
	{
		GameObject.Find("candybag").transform.localPosition = new Vector3(-5.55f, 2.5f, -1f);
		GameObject.Find("candybag").transform.localScale = new Vector3(0.7f, 0.7f, 1f);
		GameObject.Find("machine").transform.DOLocalMove(new Vector3(0f, -2.48f, -1f), 1f, false).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			this.showCandyBag();
		});
	}

	/// <summary>
	/// The two renaming passes run in this order: candy_1..4 are renamed to candy1..4 first, and
	/// only then does the first child of col1..col4 take the name candy_N. Swapping the loops would
	/// make Find("candy_" + i) return the newly renamed children.
	/// </summary>
	private void showCandyBag()
	{
		for (int i = 1; i < 5; i++)
		{
			GameObject.Find("candy_" + i).name = "candy" + i;
		}
		for (int j = 1; j < 5; j++)
		{
			GameObject.Find("col" + j).transform.GetChild(0).name = "candy_" + j;
		}
		GameObject.Find("candybag").transform.DOLocalMove(new Vector3(0f, 2.5f, 1f), 1f, false).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.dragCandyBag();
		});
	}

	/// <summary>
	/// Enables the bag's existing s3_drag and collider; the drag calls candiesWeight.
	/// </summary>
	private void dragCandyBag()
	{
		GameObject.Find("candybag").GetComponent<s3_drag>().enabled = true;
		GameObject.Find("candybag").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("candybag").transform.DOScale(new Vector3(0.6f, 0.6f, 1f), 0.7f).SetLoops(-1);
	}

	/// <summary>
	/// Entry point once the bag is on the scale; grows the bag to 0.9 and then moves the scale.
	/// </summary>
	public void candiesWeight()
	{
		GameObject.Find("candybag").transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 1f).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.weightDown();
		});
	}

	/// <summary>
	/// After 0.5 s the top tray sinks and the needle turns to -37.75 degrees over 1.5 s; the bag
	/// button appears when the needle stops.
	/// </summary>
	private void weightDown()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("toptray").transform.DOLocalMove(new Vector3(0.05f, 1.74f, 1.5f), 0.7f, false).SetDelay(0.5f).SetEase(Ease.Linear);
		GameObject.Find("needle").transform.DORotate(new Vector3(0f, 0f, -37.75f), 1.5f, RotateMode.Fast).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.bagBtn();
		});
	}

	/// <summary>
	/// Enables the floor, right and left 2D colliders together with the button, so candies released
	/// by tapOnBag stay inside these bounds.
	/// </summary>
	private void bagBtn()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("btn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("btn").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("pointer4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("floorcol").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("rightcol").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("leftcol").GetComponent<BoxCollider2D>().enabled = true;
	}

	/// <summary>
	/// Destroys the bag's EdgeCollider2D so the candies are no longer held, fades the bag and
	/// machine, and turns physics back on for candy1..candy14 at sorting order 23. Eating3 is added
	/// only after the "tap to eat" label has settled.
	/// </summary>
	private void tapOnBag()
	{
		GameObject.Find("btn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("btn").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("pointer4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		UnityEngine.Object.Destroy(GameObject.Find("bag front").GetComponent<EdgeCollider2D>());
		GameObject.Find("tap to eat").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);
		GameObject.Find("bag front").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 0.7f);
		GameObject.Find("candybag").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 0.7f);
		GameObject.Find("machine").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 0.5f);
		GameObject.Find("needle").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 0.5f);
		GameObject.Find("toptray").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 0.5f);
		GameObject.Find("mcfront").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 0.5f);
		for (int i = 1; i < 15; i++)
		{
			GameObject.Find("candy" + i).GetComponent<SpriteRenderer>().sortingOrder = 23;
			GameObject.Find("candy" + i).GetComponent<PolygonCollider2D>().enabled = true;
			GameObject.Find("candy" + i).GetComponent<Rigidbody2D>().simulated = true;
		}
		GameObject.Find("tap to eat").transform.DOScale(new Vector3(0.8f, 0.8f, 1f), 1f).SetEase(Ease.OutElastic).OnComplete(delegate()
		{
			this.addTapToEat();
		});
	}

	private void addTapToEat()
	{
		GameObject.Find("bg").AddComponent<Eating3>();
	}

	/// <summary>
	/// Entry point for the eating script. A point counts only strictly inside x -3.3..3.15 and y
	/// -4.11..-1.54: (0, -2) clones a DepthMask there and adds one bite, while (0, -1) is ignored.
	/// Each accepted call counts, even at a point already bitten.
	/// </summary>
	public void AddMask(float x, float y)
	{
		if (x > -3.3f && y > -4.11f && x < 3.15f && y < -1.54f)
		{
			UnityEngine.Object.Instantiate<GameObject>(GameObject.Find("DepthMask"), new Vector3(x, y, 0f), Quaternion.identity);
			GameObject.Find("eatPar").transform.localPosition = new Vector3(x, y, 0f);
			GameObject.Find("eatPar").GetComponent<ParticleSystem>().Play();
			GameManager.Instance.eatCount++;
		}
	}

	/// <summary>
	/// Shows an ad and starts the effects on the three end buttons once "next" has finished
	/// growing.
	/// </summary>
	private void nextEffect()
	{
		TsAdsManager.ShowUnityAd();
		GameObject.Find("home").GetComponent<ButtonEffect>().enabled = true;
		GameObject.Find("replay").GetComponent<ButtonEffect>().enabled = true;
		GameObject.Find("next").GetComponent<LeftArrowEffect>().enabled = true;
	}

	/// <summary>
	/// Resets the shared GameManager fields and the static counter before leaving, since both
	/// outlive the scene load. next, home and replay reset the same list, so a new shared field
	/// must be added to all three.
	/// </summary>
	private void next()
	{
		s3_GummyCandy.counter = 0;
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
		// Writes the value 1 under this PlayerPrefs key before moving on; home and replay do not
		// write it.
		PlayerPrefs.SetInt("LEVEL_4_LOCKED", 1);
		// Application.LoadLevel loads by build index; next goes to 1, home to 0 and replay to 4.
		Application.LoadLevel(1);
	}

	private void home()
	{
		s3_GummyCandy.counter = 0;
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

	private void replay()
	{
		s3_GummyCandy.counter = 0;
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
		Application.LoadLevel(4);
	}

	/// <summary>
	/// Sets portrait orientation every frame, forwards mouse input to the bottle drag, and runs
	/// three checks: the glucose fill, the four tapped candies and the four bites.
	/// </summary>
	private void Update()
	{
		Screen.orientation = ScreenOrientation.Portrait;
		// Release is handled before hold; on the release frame GetMouseButton is already false, so
		// the bottle is not moved after it is dropped.
		if (Input.GetMouseButtonUp(0))
		{
			this.OnTouchUp();
		}
		if (Input.GetMouseButton(0))
		{
			this.OnTouchMove();
		}
		if (s3_GummyCandy.jarFillCheck)
		{
			// Grows glucofill by 0.3 units per second and shrinks liquid by the same amount,
			// frame-rate independent through Time.deltaTime. E.g. from a height of 1.05 it reaches
			// the 1.95 limit in about 3 s.
			if (GameObject.Find("glucofill").GetComponent<SpriteRenderer>().size.y <= 1.95f)
			{
				GameObject.Find("glucofill").GetComponent<SpriteRenderer>().size = new Vector3(2.67f, GameObject.Find("glucofill").GetComponent<SpriteRenderer>().size.y + 0.3f * Time.deltaTime);
				GameObject.Find("liquid").GetComponent<SpriteRenderer>().size = new Vector3(2.67f, GameObject.Find("liquid").GetComponent<SpriteRenderer>().size.y - 0.3f * Time.deltaTime);
			}
			else
			{
				SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
				GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
				GameObject.Find("glucopar").GetComponent<ParticleSystem>().Stop();
				SoundManager.instance.StopLoop();
				GameObject.Find("glucojar").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				GameObject.Find("pop up2").transform.DOLocalMove(new Vector3(8f, 0f, 1f), 0.7f, false).SetDelay(1f).SetEase(Ease.OutBack).OnComplete(delegate()
				{
					this.showBowl();
				});
				// Clearing the flag makes the finishing block run once, as it starts a tween and a
				// sound.
				s3_GummyCandy.jarFillCheck = false;
			}
		}
		// candiesCheck is a one-shot guard: without it the plate tween would be restarted on every
		// frame once four candies are tapped.
		if (this.candiesCount >= 4 && !this.candiesCheck)
		{
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
			GameObject.Find("plate").transform.DOLocalMove(new Vector3(-8f, -0.36f, 1f), 0.7f, false).SetDelay(1.5f).SetEase(Ease.OutBack).OnComplete(delegate()
			{
				this.candyBagIn();
			});
			this.candiesCheck = true;
		}
		// eatCount rises in AddMask; from four bites the end buttons come in. eatCheck limits this
		// to one run, and eatingCheck limits the effects block inside it to one run.
		if (GameManager.Instance.eatCount >= 4 && !this.eatCheck)
		{
			print("end of scene");
			if (this.eatingCheck)
			{
				SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
				GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
				// Plays set1, set2 and set3, the particle systems used in earlier steps.
				for (int i = 1; i < 4; i++)
				{
					GameObject.Find("set" + i).GetComponent<ParticleSystem>().Play();
				}
				GameObject.Find("endtask").GetComponent<AudioSource>().Play();
				this.eatingCheck = false;
			}
			GameObject.Find("home").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.1f).SetEase(Ease.OutElastic);
			GameObject.Find("replay").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutElastic);
			GameObject.Find("next").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.5f).SetEase(Ease.OutElastic).OnComplete(delegate()
			{
				this.nextEffect();
			});
			this.eatCheck = true;
		}
	}

	/// <summary>
	/// Label for the gelatine count in gelatineWeight.
	/// </summary>
	public tk2dTextMesh weightMesh;

	/// <summary>
	/// Label for the sugar count in sugarWeightIn.
	/// </summary>
	public tk2dTextMesh sugarWeightMesh;

	/// <summary>
	/// Last cursor position in world space, z = 0, used while dragging newBottle.
	/// </summary>
	private Vector3 newPosition;

	/// <summary>
	/// True from the second selBottle phase until newBottle is dropped inside actualBottle.
	/// </summary>
	private bool itemSelected;

	private bool setted;

	private Vector3 prevPos;

	/// <summary>
	/// First selBottle phase: true until a colour is picked.
	/// </summary>
	private bool checkBottle = true;

	/// <summary>
	/// Second selBottle phase: true from the colour pick until the drop succeeds.
	/// </summary>
	private bool checkBtn;

	private bool checkBottlePos = true;

	/// <summary>
	/// ing1..ing3 are toggled so one of them is visible in each popup cycle.
	/// </summary>
	public GameObject ing1;

	public GameObject ing2;

	public GameObject ing3;

	/// <summary>
	/// Number of times the popup has been dismissed; showPopup2 uses it to pick the stage.
	/// </summary>
	private int popupCounts;

	/// <summary>
	/// Forward page count of the ring tray; 5 is the last page.
	/// </summary>
	private int F1Counter;

	/// <summary>
	/// Negative of the forward page count; 0 means the first page.
	/// </summary>
	private int F2Counter;

	public GameObject candyRingObjs;

	/// <summary>
	/// Static, so it is set back to 0 in next, home and replay.
	/// </summary>
	public static int counter;

	public static int onTrayCandy;

	/// <summary>
	/// Shape number chosen in tapOnTrayCandy.
	/// </summary>
	private int candyCount;

	private bool eatScriptCheck = true;

	/// <summary>
	/// Set once the end-of-scene block in Update has run.
	/// </summary>
	private bool eatCheck;

	private float stickColored = 0.5f;

	public GameObject stickCheck;

	private int stickDipCheck;

	/// <summary>
	/// Lets the end particles and sound play only once.
	/// </summary>
	private bool eatingCheck = true;

	private bool bgScriptCheck = true;

	public static bool jarFillCheck = false;

	/// <summary>
	/// Set by reference in the inspector and activated in showFlavor.
	/// </summary>
	public GameObject canvas;

	/// <summary>
	/// Tapped tray candies; Update moves on at 4.
	/// </summary>
	private int candiesCount;

	/// <summary>
	/// Set once the plate has been sent off in Update.
	/// </summary>
	private bool candiesCheck;

	private int tapBagCandy;

	private bool bagCandyCheck;

	private GameObject temp;
}
