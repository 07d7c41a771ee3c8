/*
 * Fills the pot's chocolate layer while the hand enters the pot trigger, awarding four stars at
 * quarter steps of its alpha. It then locks the hand and passes control back to the scene script
 * for scene 4 or 5. GameManager.Instance.sceneCheckCount picks the scene, and that scene's static
 * candyCount picks the finished layer sprite.
 */
using UnityEngine;

using DG.Tweening;

public class hand_col : MonoBehaviour
{
    float imageScale = 0;
    /// <summary>
    /// check1 to check4 form a chain: each task block clears its flag and sets the next, so the
    /// effects play once each and in order, even if one entry passes several thresholds.
    /// </summary>
    bool check1 = false;
    bool check2 = false;
    bool check3 = false;
    bool check4 = false;
    bool check5 = false;

    // Start is called before the first frame update
    void Start()
    {
        // Arms only the first task effect; the rest wait for the chain.
        check1 = true;
        check2 = false;
        check3 = false;
        check4 = false;
        check5 = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (gameObject.transform.name == "potCol")
        {
            Debug.Log("crack1*******");
            if (other.transform.name == "hand")
            {
                // Below full opacity each entry raises alpha; at full opacity the next entry runs
                // the finish branch instead.
                if (GameObject.Find("potlayer").GetComponent<SpriteRenderer>().color.a < 1)
                {
                    Debug.Log("choco mixing*******");
                    // Only scenes 4 and 5 raise the alpha, so with any other count the finish is
                    // not reached unless the layer is already opaque.
                    if (GameManager.Instance.sceneCheckCount == 4)
                    {
                        // Adds 1.9 × deltaTime alpha per entry: at 0.02 s per frame that is 0.038,
                        // so about 27 entries take the layer from 0 to full.
                        GameObject.Find("potlayer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("potlayer").GetComponent<SpriteRenderer>().color.a + 0.19f * Time.deltaTime * 10);
                    }
                    if (GameManager.Instance.sceneCheckCount== 5)
                    {
                        GameObject.Find("potlayer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("potlayer").GetComponent<SpriteRenderer>().color.a + 0.19f * Time.deltaTime * 10);
                    }
                    if (GameObject.Find("potlayer").GetComponent<SpriteRenderer>().color.a >= 0.25f)
                    {
                        // The star tween restarts on every entry past the threshold; the flag
                        // keeps the particles and sound from repeating.
                        GameObject.Find("star 1").transform.DOScale(new Vector3(1, 1, 1), 0.7f).SetEase(Ease.OutElastic);
                        if (check1)
                        {
                            GameObject.Find("task1").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("task1").GetComponent<AudioSource>().Play();
                            check1 = false;
                            check2 = true;
                        }

                    }

                    if (GameObject.Find("potlayer").GetComponent<SpriteRenderer>().color.a >= 0.5f)
                    {
                        GameObject.Find("star 2").transform.DOScale(new Vector3(1, 1, 1), 0.7f).SetEase(Ease.OutElastic);
                        if (check2)
                        {
                            GameObject.Find("task2").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("task2").GetComponent<AudioSource>().Play();
                            check2 = false;
                            check3 = true;
                        }
                    }

                    if (GameObject.Find("potlayer").GetComponent<SpriteRenderer>().color.a >= 0.75f)
                    {
                        GameObject.Find("star 3").transform.DOScale(new Vector3(1, 1, 1), 0.7f).SetEase(Ease.OutElastic);
                        if (check3)
                        {
                            GameObject.Find("task3").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("task3").GetComponent<AudioSource>().Play();
                            check3 = false;
                            check4 = true;
                        }
                    }


                    // Checked right after the increment, so the fourth star shows in the same
                    // entry in which the layer becomes opaque, one entry before the finish branch.
                    if (GameObject.Find("potlayer").GetComponent<SpriteRenderer>().color.a >= 1)
                    {
                        GameObject.Find("star 4").transform.DOScale(new Vector3(1, 1, 1), 0.7f).SetEase(Ease.OutElastic);
                        if (check4)
                        {
                            GameObject.Find("task4").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("task4").GetComponent<AudioSource>().Play();
                            check4 = false;
                        }
                    }
                    
                    
                    
                    

                }
                else
                {
                    
                    // Removing the hand's arm_drag and collider and disabling this collider stop
                    // further drags and entries, so the finish runs once.
                    Destroy(other.GetComponent<arm_drag>());
                    Destroy(other.GetComponent<BoxCollider>());
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                    GameObject.Find("pointer3").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    // Random.Range with ints excludes the upper bound, so every index is valid.
                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                    GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
                    

                    if (GameManager.Instance.sceneCheckCount == 4)
                    {
                        // The path ends in the scene's candyCount, so 2 gives potlayer2, before
                        // mixingCompleted passes the flow back to s4_ChocolateBar.
                        GameObject.Find("potlayer").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("chocolate bar/scene-12/pot layers/potlayer" + s4_ChocolateBar.candyCount);
                        GameObject.Find("s4_ChocolateBar").GetComponent<s4_ChocolateBar>().mixingCompleted();

                    }

                    if (GameManager.Instance.sceneCheckCount == 5)
                    {
                        GameObject.Find("potlayer").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("chocolate bar/scene-12/pot layers/potlayer" + s5_Pretzels.candyCount);
                        GameObject.Find("s5_Pretzels").GetComponent<s5_Pretzels>().mixingCompleted();

                    }
                    

                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
