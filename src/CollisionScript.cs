/*
 * Drives the touch interactions of five candy-making scenes; each copy reacts according to its own
 * object name, the other collider's name or tag, and GameManager.Instance.sceneCheckCount.
 * OnTriggerEnter handles three things: stirring, where each arm entry raises the alpha of the
 * "mix" sprite and lights stars at quarter steps; ring placement into numbered tray slots; and
 * knife cuts into numbered slots. OnTriggerStay grows a fill scale with contact time until it
 * reaches a limit, then stops the particles, strips the drag components and hands control to the
 * scene's own script. OnTriggerExit switches off arm rotation in scene 1 and clears the static
 * jar-fill flag. Scene objects are looked up by name on every call, so each named object must
 * exist at that moment.
 */
using UnityEngine;
using DG.Tweening;

public class CollisionScript : MonoBehaviour
{


	/// <summary>
	/// Fill progress for this copy only, so each mold or jar fills on its own. It starts at the
	/// float default of 0 and grows at 0.5 per second of contact: reaching 1 takes about 2 seconds,
	/// and reaching 1.3 about 2.6 seconds.
	/// </summary>
	private float imageScale;

	/// <summary>
	/// Together with check2 to check4, these flags form a one-shot chain for the stirring stars.
	/// Each stage clears its own flag and arms the next, so each task effect plays once and in
	/// order, even when one entry passes several thresholds.
	/// </summary>
	private bool check1;

	private bool check2;

	private bool check3;

	private bool check4;

	private bool check5;

	// Start is called before the first frame update
	void Start()
	{

		// Only the first stage is armed at start; the later stages wait until the stage before
		// them has fired.
		check1 = true;

		check2 = false;

		check3 = false;

		check4 = false;

		check5 = false;


	}

	/// <summary>
	/// The three top-level checks are separate ifs rather than else-ifs, so one entry runs every
	/// branch whose name and tag conditions match.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{

		// Only the object named potCol responds to the arm; other copies skip straight to the ring
		// and knife checks.
		if (gameObject.transform.name == "potCol")
		{
			Debug.Log("crack1*******");

			if (other.transform.name == "armCol")
			{
				// Stirring is active in scenes 1 to 5; any other sceneCheckCount ignores the arm.
				if (GameManager.Instance.sceneCheckCount == 1 || GameManager.Instance.sceneCheckCount == 2
					|| GameManager.Instance.sceneCheckCount == 3 || GameManager.Instance.sceneCheckCount == 4
					|| GameManager.Instance.sceneCheckCount == 5)
				{



					// The finish test is strictly above 1. If alpha starts at 0, each entry adds
					// 0.07: entry 15 reaches 1.05 and lights star 4 in the else branch, and entry
					// 16 takes this finish branch.
					if (GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a > 1f)
					{
						// Stops the arm, removes this component so no further triggers are
						// handled, and removes the hand's drag script and collider so it cannot be
						// moved or retriggered.
						GameObject.Find("mixxer").GetComponent<arm_rotation>().enabled = false;
						Destroy(gameObject.GetComponent<CollisionScript>());
						Destroy(GameObject.Find("hand").GetComponent<arm_drag>());
						Destroy(GameObject.Find("hand").GetComponent<BoxCollider>());

						// Each scene calls its own robotArmOut. Scenes 1 to 4 also clear
						// scene5HandColCheck, while scene 5 instead destroys armCol's collider.
						if (GameManager.Instance.sceneCheckCount == 1)
						{
							GameObject.Find("s1_candy").GetComponent<s1_candy>().robotArmOut();
							GameManager.Instance.scene5HandColCheck = false;
						}
						if (GameManager.Instance.sceneCheckCount == 2)
						{
							GameObject.Find("s2_RockCandy").GetComponent<s2_RockCandy>().robotArmOut();
							GameManager.Instance.scene5HandColCheck = false;
						}
						if (GameManager.Instance.sceneCheckCount == 3)
						{
							GameObject.Find("s3_GummyCandy").GetComponent<s3_GummyCandy>().robotArmOut();
							GameManager.Instance.scene5HandColCheck = false;
						}
						if (GameManager.Instance.sceneCheckCount == 4)
						{
							GameObject.Find("pointer5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
							GameObject.Find("s4_ChocolateBar").GetComponent<s4_ChocolateBar>().robotArmOut();
							GameManager.Instance.scene5HandColCheck = false;
						}
						if (GameManager.Instance.sceneCheckCount == 5)
						{
							Destroy(GameObject.Find("armCol").GetComponent<BoxCollider>());

							GameObject.Find("s5_Pretzels").GetComponent<s5_Pretzels>().robotArmOut();
						}
						GameObject.Find("pointer5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
						SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
						GameObject.Find("set2").GetComponent<ParticleSystem>().Play();

					}

					else
					{
						// Not finished yet: rotation is switched back on for every scene on each
						// entry. Only scene 1 switches it off again, in OnTriggerExit.
						GameObject.Find("mixxer").GetComponent<arm_rotation>().enabled = true;
						GameObject.Find("pointer5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);


						//progress bar

						if (GameManager.Instance.sceneCheckCount == 1 || GameManager.Instance.sceneCheckCount == 2 || GameManager.Instance.sceneCheckCount == 3)
						{
							GameObject.Find("mix").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a + 0.07f);
							GameObject.Find("pointer5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);




							// Worked thresholds from alpha 0: 0.25 is first met at entry 4 (0.28),
							// 0.5 at entry 8 (0.56), 0.75 at entry 11 (0.77) and 1 at entry 15
							// (1.05). The star tween repeats on every later entry, but its flag
							// limits the particles and sound to one play.
							if (GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a >= 0.25f)
							{

								GameObject.Find("star 1").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);

								// check1 is true only until the first pass, so task1 plays once,
								// and then task2 is allowed.
								if (check1)
								{
									GameObject.Find("task1").GetComponent<ParticleSystem>().Play();
									GameObject.Find("task1").GetComponent<AudioSource>().Play();
									check1 = false;
									check2 = true;
								}

							}

							if (GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a >= 0.5f)
							{

								GameObject.Find("star 2").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);

								if (check2)
								{
									GameObject.Find("task2").GetComponent<ParticleSystem>().Play();
									GameObject.Find("task2").GetComponent<AudioSource>().Play();
									check2 = false;
									check3 = true;
								}
							}

							if (GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a >= 0.75f)
							{

								GameObject.Find("star 3").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);


								if (check3)
								{
									GameObject.Find("task3").GetComponent<ParticleSystem>().Play();
									GameObject.Find("task3").GetComponent<AudioSource>().Play();
									check3 = false;
									check4 = true;
								}
							}

							if (GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a >= 1f)
							{

								GameObject.Find("star 4").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);

								// Last stage: nothing further is armed, so task4 plays once.
								if (check4)
								{
									GameObject.Find("task4").GetComponent<ParticleSystem>().Play();
									GameObject.Find("task4").GetComponent<AudioSource>().Play();
									check4 = false;
								}

							}
						}





						// Scene 4 runs the same four-stage ladder, but the RGB is set to a fixed
						// tint on each entry.
						if (GameManager.Instance.sceneCheckCount == 4)
						{
							GameObject.Find("mix").GetComponent<SpriteRenderer>().color = new Color(0.94f, 0.87f, 0.77f, GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a + 0.07f);

							if (GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a >= 0.25f)
							{

								GameObject.Find("star 1").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);

								if (check1)
								{
									GameObject.Find("task1").GetComponent<ParticleSystem>().Play();
									GameObject.Find("task1").GetComponent<AudioSource>().Play();
									check1 = false;
									check2 = true;
								}

							}

							if (GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a >= 0.5f)
							{

								GameObject.Find("star 2").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);

								if (check2)
								{
									GameObject.Find("task2").GetComponent<ParticleSystem>().Play();
									GameObject.Find("task2").GetComponent<AudioSource>().Play();
									check2 = false;
									check3 = true;
								}
							}

							if (GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a >= 0.75f)
							{

								GameObject.Find("star 3").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);


								if (check3)
								{
									GameObject.Find("task3").GetComponent<ParticleSystem>().Play();
									GameObject.Find("task3").GetComponent<AudioSource>().Play();
									check3 = false;
									check4 = true;
								}
							}

							if (GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a >= 1f)
							{

								GameObject.Find("star 4").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);

								if (check4)
								{
									GameObject.Find("task4").GetComponent<ParticleSystem>().Play();
									GameObject.Find("task4").GetComponent<AudioSource>().Play();
									check4 = false;
								}

							}

						}




						// In scene 5 the mix advances only while scene5MixtureCheck is set;
						// otherwise an entry just re-enables rotation and hides the pointer.
						if (GameManager.Instance.scene5MixtureCheck && GameManager.Instance.sceneCheckCount == 5)
						{
							print("scne5");

							GameObject.Find("mix").GetComponent<SpriteRenderer>().color = new Color(0.94f, 0.87f, 0.77f, GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a + 0.07f);



							if (GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a >= 0.25f)
							{

								GameObject.Find("star 1").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);

								if (check1)
								{
									GameObject.Find("task1").GetComponent<ParticleSystem>().Play();
									GameObject.Find("task1").GetComponent<AudioSource>().Play();
									check1 = false;
									check2 = true;
								}

							}

							if (GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a >= 0.5f)
							{

								GameObject.Find("star 2").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);

								if (check2)
								{
									GameObject.Find("task2").GetComponent<ParticleSystem>().Play();
									GameObject.Find("task2").GetComponent<AudioSource>().Play();
									check2 = false;
									check3 = true;
								}
							}

							if (GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a >= 0.75f)
							{

								GameObject.Find("star 3").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);


								if (check3)
								{
									GameObject.Find("task3").GetComponent<ParticleSystem>().Play();
									GameObject.Find("task3").GetComponent<AudioSource>().Play();
									check3 = false;
									check4 = true;
								}
							}

							if (GameObject.Find("mix").GetComponent<SpriteRenderer>().color.a >= 1f)
							{

								GameObject.Find("star 4").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);

								if (check4)
								{
									GameObject.Find("task4").GetComponent<ParticleSystem>().Play();
									GameObject.Find("task4").GetComponent<AudioSource>().Play();
									check4 = false;
								}

							}

						}





					}
				}



			}




		}


		// Ring drop: only the slot named "col" plus trayColCount accepts, so the slots fill
		// strictly in order col1, col2, col3, col4.
		if (other.transform.tag == "rings" && gameObject.transform.name == "col" + GameManager.Instance.trayColCount)
		{
			// Removes the ring's drag and collider and this slot's physics and handler, so neither
			// the ring nor the slot can trigger again.
			Destroy(other.GetComponent<s1_drag>());
			Destroy(other.GetComponent<BoxCollider>());
			Destroy(gameObject.GetComponent<CollisionScript>());
			Destroy(gameObject.GetComponent<Rigidbody>());
			Destroy(gameObject.GetComponent<BoxCollider>());



			// Slot 1 is recorded before the counter increments; slots 2 to 4 are recorded after
			// it, when the count has moved one past the slot just filled.
			if (GameManager.Instance.trayColCount == 1)
			{
				GameManager.Instance.changedRing1 = GameManager.Instance.ringsCheck;
				// stringNumber holds the index of the last character of ringsCheck; for example, a
				// five-character value stores 4.
				GameManager.Instance.stringNumber1 = GameManager.Instance.ringsCheck.Length - 1;
			}



			// Hides the dragged ring and shows the placed one: ring_N takes the flipped sprite
			// loaded from the path built with ringsCheck, and DOColor then fades it to full alpha
			// over 1 second.
			other.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			GameObject.Find("ring_" + GameManager.Instance.trayColCount).GetComponent<SpriteRenderer>().sprite =
				Resources.Load<Sprite>("candy ring/scene-7/flipped rings/" + GameManager.Instance.ringsCheck);


			GameObject.Find("ring_" + GameManager.Instance.trayColCount).GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 1f);


			// readyCandyN takes the matching unflipped sprite from the parent folder.
			GameObject.Find("readyCandy" + GameManager.Instance.trayColCount).GetComponent<SpriteRenderer>().sprite =
				Resources.Load<Sprite>("candy ring/scene-7/" + GameManager.Instance.ringsCheck);

			GameManager.Instance.trayColCount++;
			if (GameManager.Instance.trayColCount == 3)
			{
				GameManager.Instance.changedRing2 = GameManager.Instance.ringsCheck;
				GameManager.Instance.stringNumber2 = GameManager.Instance.ringsCheck.Length - 1;
			}

			if (GameManager.Instance.trayColCount == 4)
			{
				GameManager.Instance.changedRing3 = GameManager.Instance.ringsCheck;
				GameManager.Instance.stringNumber3 = GameManager.Instance.ringsCheck.Length - 1;
			}

			if (GameManager.Instance.trayColCount == 5)
			{
				GameManager.Instance.changedRing4 = GameManager.Instance.ringsCheck;
				GameManager.Instance.stringNumber4 = GameManager.Instance.ringsCheck.Length - 1;
			}


			// After slot 4, the count is 5 and placement ends with the fridge; otherwise only the
			// next slot's collider is switched on as a trigger, ready for the next ring.
			if (GameManager.Instance.trayColCount > 4)
			{
				print("end  of placement");

				GameObject.Find("s1_candy").GetComponent<s1_candy>().showFridge();
			}
			else
			{

				GameObject.Find("col" + GameManager.Instance.trayColCount).GetComponent<BoxCollider>().enabled = true;
				GameObject.Find("col" + GameManager.Instance.trayColCount).GetComponent<BoxCollider>().isTrigger = true;

			}

		}


		// Knife cut: only the slot named "col" plus knifeCount responds; knifeCount is read here
		// but not changed.
		if (other.transform.name == "knife")
		{
			Debug.Log("knife cutting*******");

			if (gameObject.transform.name == "col" + GameManager.Instance.knifeCount)
			{
				Destroy(other.GetComponent<s4_drag>());
				Destroy(other.GetComponent<BoxCollider>());
				Destroy(gameObject.GetComponent<BoxCollider>());
				Destroy(gameObject.GetComponent<Rigidbody>());
				Destroy(gameObject.GetComponent<CollisionScript>());

				// Counts 1 to 5 park the knife at x = 2, 1, 0, -1, -2 on the same height. Count 6
				// turns it by -90 degrees and moves it to its own spot.
				if (GameManager.Instance.knifeCount == 1)
				{
					other.transform.position = new Vector3(2f, 1.77f, 0f);
				}

				if (GameManager.Instance.knifeCount == 2)
				{
					other.transform.position = new Vector3(1f, 1.77f, 0f);
				}
				if (GameManager.Instance.knifeCount == 3)
				{
					other.transform.position = new Vector3(0f, 1.77f, 0f);
				}
				if (GameManager.Instance.knifeCount == 4)
				{
					other.transform.position = new Vector3(-1f, 1.77f, 0f);
				}
				if (GameManager.Instance.knifeCount == 5)
				{
					other.transform.position = new Vector3(-2f, 1.77f, 0f);
				}
				if (GameManager.Instance.knifeCount == 6)
				{
					other.transform.localRotation = Quaternion.Euler(0f, 0f, -90f);
					other.transform.position = new Vector3(3.09f, -0.4f, 0f);
				}




				// Hides the pointer for this cut, then lets the chocolate bar script react to the
				// new knife position.
				GameObject.Find("pointer_" + GameManager.Instance.knifeCount).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
				GameObject.Find("s4_ChocolateBar").GetComponent<s4_ChocolateBar>().kinfePos();




			}

		}

	}

	/// <summary>
	/// Runs on every physics step while the colliders overlap, so imageScale grows in proportion to
	/// contact time, not to the number of contacts.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		//scene 1

		if (other.transform.name == "mainCol")
		{

			// Scene 1: pouring into a mold while touching mainCol.
			if (GameManager.Instance.sceneCheckCount == 1)
			{

				if (imageScale < 1f)

				{
					imageScale = imageScale + 0.5f * Time.deltaTime;

					Debug.Log("crack1*******");

					// bottleSelect values 1 to 6 each set a stream colour; any other value keeps
					// the previous colour.
					if (GameManager.Instance.bottleSelect == 1)
					{
						GameObject.Find("pipmix").GetComponent<ParticleSystem>().startColor = new Color(0.34f, 0.7f, 0.9f, 1);
					}

					if (GameManager.Instance.bottleSelect == 2)
					{
						GameObject.Find("pipmix").GetComponent<ParticleSystem>().startColor = new Color(0.32f, 0.94f, 0.34f, 1);
					}
					if (GameManager.Instance.bottleSelect == 3)
					{
						GameObject.Find("pipmix").GetComponent<ParticleSystem>().startColor = new Color(0.9f, 0.3f, 0.61f, 1);
					}
					if (GameManager.Instance.bottleSelect == 4)
					{
						GameObject.Find("pipmix").GetComponent<ParticleSystem>().startColor = new Color(0.06f, 0.77f, 0.92f, 1);
					}
					if (GameManager.Instance.bottleSelect == 5)
					{
						GameObject.Find("pipmix").GetComponent<ParticleSystem>().startColor = new Color(0.95f, 0.4f, 0.42f, 1);
					}
					if (GameManager.Instance.bottleSelect == 6)
					{
						GameObject.Find("pipmix").GetComponent<ParticleSystem>().startColor = new Color(0.94f, 0.81f, 0.41f, 1);
					}


					// Bottle 4 never shows the stream; for the other bottles it plays only when
					// jarFillMultiColor is not 1.
					if (GameManager.Instance.bottleSelect == 4)

					{
						GameObject.Find("pipmix").GetComponent<ParticleSystem>().Stop();

					}
					else
					{

						if (GameManager.Instance.jarFillMultiColor == 1)
						{
							GameObject.Find("pipmix").GetComponent<ParticleSystem>().Stop();
						}
						else
						{
							GameObject.Find("pipmix").GetComponent<ParticleSystem>().Play();
						}
					}




					// The fill is the first child's scale, kept equal on x and y.
					gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().transform.localScale = new Vector3(imageScale, imageScale, 1);

				}

				else
				{

					GameObject.Find("pipmix").GetComponent<ParticleSystem>().Stop();



					// Disabling this collider ends the stay calls for this mold; otherwise, with
					// imageScale already at 1 or more, this finish branch would run again on every
					// step.
					GetComponent<BoxCollider>().enabled = false;

					GameObject.Find("pointer3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);


					GameObject.Find("set3").GetComponent<ParticleSystem>().Play();


					SoundManager.instance.PlayEffect(SoundManager.instance.candySound);
					SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);


					// Moves the filled child under "molds" so it stays there when this object
					// changes.
					gameObject.transform.GetChild(0).transform.parent = GameObject.Find("molds").transform;




					// The counter is static, so it counts filled molds across every copy; the
					// fourth filled mold removes the pipe's drag and collider and moves on to the
					// candy rings.
					s1_candy.counter++;

					if (s1_candy.counter == 4)
					{
						print("end");


						Destroy(GameObject.Find("mixturePipe").GetComponent<pipe_drag>());
						Destroy(GameObject.Find("mixturePipe").GetComponent<BoxCollider>());
						Destroy(GameObject.Find("mainCol").GetComponent<BoxCollider>());

						GameObject.Find("pipmix").GetComponent<ParticleSystem>().Stop();
						GameObject.Find("pipmix2").GetComponent<ParticleSystem>().Stop();


						GameObject.Find("pointer3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);




						GameObject.Find("s1_candy").GetComponent<s1_candy>().showCandyRings();





					}

				}





			}




			//scene 2

			if (GameManager.Instance.sceneCheckCount == 2)
			{

				// Scene 2: growing glucolayer finishes the jar fill; destroying mainCol's collider
				// stops any further stay calls.
				if (imageScale < 1f)

				{
					imageScale = imageScale + 0.5f * Time.deltaTime;

					Debug.Log("crack1*******");


					GameObject.Find("glucolayer").transform.localScale = new Vector3(imageScale, imageScale, 1);

				}

				else
				{

					GameObject.Find("pipmix").GetComponent<ParticleSystem>().Stop();

					// The second stream is stopped only when rainbowPar equals 2.
					if (GameManager.Instance.rainbowPar == 2)
					{
						GameObject.Find("pipemix2").GetComponent<ParticleSystem>().Stop();
					}

					Destroy(GameObject.Find("water pipe").GetComponent<pipe_drag>());
					Destroy(GameObject.Find("water pipe").GetComponent<BoxCollider>());

					Destroy(GameObject.Find("mainCol").GetComponent<BoxCollider>());

					GameObject.Find("pointer3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);



					// Clears both pipe flags before pipeOut, so the jar and pipe logic stop
					// treating the pipe as filling.
					s2_RockCandy.jarFillCheck = false;



					GameManager.Instance.scene2PipeCol = false;


					GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
					SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

					SoundManager.instance.StopLoop();


					GameObject.Find("s2_RockCandy").GetComponent<s2_RockCandy>().pipeOut();

				}
			}

			// Scene 3 repeats the scene 2 fill, checks rainbowPar against 3 and finishes with the
			// gummy candy script.
			if (GameManager.Instance.sceneCheckCount == 3)
			{

				if (imageScale < 1f)

				{
					imageScale = imageScale + 0.5f * Time.deltaTime;



					GameObject.Find("glucolayer").transform.localScale = new Vector3(imageScale, imageScale, 1);

				}

				else
				{


					GameObject.Find("pipmix").GetComponent<ParticleSystem>().Stop();


					if (GameManager.Instance.rainbowPar == 3)
					{
						GameObject.Find("pipemix2").GetComponent<ParticleSystem>().Stop();
					}

					Destroy(GameObject.Find("water pipe").GetComponent<pipe_drag>());
					Destroy(GameObject.Find("water pipe").GetComponent<BoxCollider>());

					Destroy(GameObject.Find("mainCol").GetComponent<BoxCollider>());




					GameObject.Find("pointer3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);


					GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
					SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

					SoundManager.instance.StopLoop();




					GameObject.Find("s3_GummyCandy").GetComponent<s3_GummyCandy>().pipeOut();

				}
			}


		}


		// Scene 3 mold fill from the water pipe. Unlike the blocks above, it does not check this
		// object's name, only the other collider's name and the scene flag.
		if (GameManager.Instance.s3WaterPipeCheck)

		{


			if (GameManager.Instance.sceneCheckCount == 3)
			{
				if (other.transform.name == "pipCol")
				{

					// The limit is 1.3 rather than 1, so this fill takes about 2.6 seconds of
					// contact.
					if (imageScale < 1.3f)

					{
						imageScale = imageScale + 0.5f * Time.deltaTime;

						if (GameManager.Instance.bottleSelect == 1)
						{
							GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.34f, 0.7f, 0.9f, 1);
						}

						if (GameManager.Instance.bottleSelect == 2)
						{
							GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.32f, 0.94f, 0.34f, 1);
						}
						if (GameManager.Instance.bottleSelect == 3)
						{
							GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.9f, 0.3f, 0.61f, 1);
						}
						if (GameManager.Instance.bottleSelect == 4)
						{
							GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.06f, 0.77f, 0.92f, 1);
						}
						if (GameManager.Instance.bottleSelect == 5)
						{
							GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.95f, 0.4f, 0.42f, 1);
						}
						if (GameManager.Instance.bottleSelect == 6)
						{
							GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.94f, 0.81f, 0.41f, 1);
						}

						// Here the logic is the reverse of scene 1: when rainbowPar is 3, the
						// stream plays only if jarFillMultiColor is 1, and other rainbowPar values
						// leave it unchanged.
						if (GameManager.Instance.rainbowPar == 3)
						{
							if (GameManager.Instance.jarFillMultiColor == 1)
							{

								GameObject.Find("pipemix").GetComponent<ParticleSystem>().Play();
							}
							else
							{
								GameObject.Find("pipemix").GetComponent<ParticleSystem>().Stop();
							}
						}


						gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().transform.localScale = new Vector3(imageScale, imageScale, 1);




					}

					else
					{
						GameObject.Find("pipemix").GetComponent<ParticleSystem>().Stop();

						print("inside");
						// As in scene 1, disabling the collider stops this mold from finishing
						// twice.
						GetComponent<BoxCollider>().enabled = false;





						SoundManager.instance.StopLoop();



						GameObject.Find("pointer3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);



						// A static count shared by every mold; at four, the pipe and pipCol lose
						// their colliders and the mixture pipe is sent out.
						s3_GummyCandy.counter++;

						if (s3_GummyCandy.counter == 4)
						{
							print("end2");


							Destroy(GameObject.Find("water pipe").GetComponent<pipe_drag>());
							Destroy(GameObject.Find("water pipe").GetComponent<BoxCollider>());
							Destroy(GameObject.Find("pipCol").GetComponent<BoxCollider>());

							GameObject.Find("pipemix").GetComponent<ParticleSystem>().Stop();
							GameObject.Find("pipemix2").GetComponent<ParticleSystem>().Stop();

							GameObject.Find("pointer3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);


							GameObject.Find("s3_GummyCandy").GetComponent<s3_GummyCandy>().mixturePipeOut();

						}


					}


				}
			}
		}




		// Scene 5 water fill. It depends only on the flags, not on either collider's name, so any
		// overlap on any copy advances it.
		if (GameManager.Instance.scene5MixtureCheck && GameManager.Instance.waterPipeCheck
			&& GameManager.Instance.sceneCheckCount == 5)


		{


			if (imageScale < 1f)

			{
				imageScale = imageScale + 0.5f * Time.deltaTime;

				Debug.Log("crack2*******");


				GameObject.Find("waterlayer").transform.localScale = new Vector3(imageScale, imageScale, 1);

			}

			else
			{

				GameObject.Find("pipmix").GetComponent<ParticleSystem>().Stop();



				Destroy(GameObject.Find("water pipe").GetComponent<pipe_drag>());
				Destroy(GameObject.Find("water pipe").GetComponent<BoxCollider>());

				Destroy(GameObject.Find("mainCol").GetComponent<BoxCollider>());

				GameObject.Find("pointer3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);



				s2_RockCandy.jarFillCheck = false;
				GameManager.Instance.scene2PipeCol = false;


				GameObject.Find("s5_Pretzels").GetComponent<s5_Pretzels>().pipeOut();

				// Clearing waterPipeCheck ends this branch, so the finish steps run once.
				GameManager.Instance.waterPipeCheck = false;


			}
		}







		// Jar filling: jarFillCheck is set on every step of contact and cleared again in
		// OnTriggerExit, so it is true only while pipCol is in contact.
		if (other.transform.name == "pipCol" && gameObject.transform.name == "jarCol")
		{
			Debug.Log("jar touch*******");

			s2_RockCandy.jarFillCheck = true;


			// Bottle 4 never shows the stream; the other bottles stream only when
			// jarFillMultiColor is 1.
			if (GameManager.Instance.jarFillMultiColor == 1)
			{

				if (GameManager.Instance.bottleSelect == 4)
				{
					GameObject.Find("pipemix").GetComponent<ParticleSystem>().Stop();
				}
				else
				{
					GameObject.Find("pipemix").GetComponent<ParticleSystem>().Play();
				}
			}
			else
			{
				GameObject.Find("pipemix").GetComponent<ParticleSystem>().Stop();
			}


			if (GameManager.Instance.bottleSelect == 1)
			{
				GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.34f, 0.7f, 0.9f, 1);
			}

			if (GameManager.Instance.bottleSelect == 2)
			{
				GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.32f, 0.94f, 0.34f, 1);
			}
			if (GameManager.Instance.bottleSelect == 3)
			{
				GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.9f, 0.3f, 0.61f, 1);
			}
			if (GameManager.Instance.bottleSelect == 4)
			{
				GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.06f, 0.77f, 0.92f, 1);
			}
			if (GameManager.Instance.bottleSelect == 5)
			{
				GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.95f, 0.4f, 0.42f, 1);
			}
			if (GameManager.Instance.bottleSelect == 6)
			{
				GameObject.Find("pipemix").GetComponent<ParticleSystem>().startColor = new Color(0.94f, 0.81f, 0.41f, 1);
			}

			// fillingJar is called on every physics step of contact, not once per touch.
			GameObject.Find("s2_RockCandy").GetComponent<s2_RockCandy>().fillingJar();
		}
	}



	/// <summary>
	/// Runs for any collider that leaves, whatever its name.
	/// </summary>
	private void OnTriggerExit(Collider other)
	{

		if (GameManager.Instance.sceneCheckCount == 1)
		{
			// In scene 1, rotation runs only while the arm stays inside, because OnTriggerEnter
			// switches it back on.
			GameObject.Find("mixxer").GetComponent<arm_rotation>().enabled = false;
		}



		// Cleared on every exit, including exits of colliders other than pipCol.
		s2_RockCandy.jarFillCheck = false;
	}






	// Update is called once per frame
	void Update()
	{
		
	}
}
