/*
 * Handles peanuts touching the arm collider. It fades each peanut out, plays feedback tied to
 * GameManager.Instance.peanutCount, and then tells s4_ChocolateBar to re-check the count. The
 * count is only read here, and the eight check flags form a chain so each count's effects fire
 * once and in order. A star appears at counts 2, 4, 6 and 8. Each peanut loses its Rigidbody and
 * BoxCollider after one hit so it cannot be counted twice.
 */
using DG.Tweening;
using UnityEngine;

public class peanuts_col : MonoBehaviour
{

    private float imageScale;
    /// <summary>
    /// Stage flags: exactly one is true at a time, starting with check1, and each stage hands off
    /// to the next when it fires.
    /// </summary>
    private bool check1;
    private bool check2;
    private bool check3;
    private bool check4;
    private bool check5;
    private bool check6;
    private bool check7;
    private bool check8;

	// Use this for initialization
	void Start ()
	{
        check1 = true;
	    check2 = false;
        check3 = false;
        check4 = false;
        check5 = false;
        check6 = false;
        check7 = false;
        check8 = false;
	}

    void OnTriggerEnter(Collider other)
    {
        // The name test means only the instance on the object named armCol reacts, even if this
        // script sits on other objects.
        if (gameObject.transform.name == "armCol")
        {
            Debug.Log("peanut touch*******");
            if (other.transform.tag == ("peanuts"))
            {
                // Fades the peanut to fully transparent over half a second; the peanut must have a
                // SpriteRenderer.
                other.GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 0.5f);
                // The ifs are not else-if, but a stage that fires sets only the next flag, which
                // needs a different count, so one trigger never fires two stages. A stage fires
                // only when the count reaches its value after the previous stage fired. If a value
                // is skipped, later stages stay off.
                if (GameManager.Instance.peanutCount == 1 && check1)
                {
                    GameObject.Find("task1").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("task1").GetComponent<AudioSource>().Play();
                    check1 = false;
                    check2 = true;
                }
                if (GameManager.Instance.peanutCount == 2 && check2)
                {
                    GameObject.Find("task2").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("task2").GetComponent<AudioSource>().Play();
                    GameObject.Find("star 1").transform.DOScale(new Vector3(1f,1f,1f),0.7f).SetEase(Ease.OutElastic);
                    check2 = false;
                    check3 = true;
                }
                if (GameManager.Instance.peanutCount == 3 && check3)
                {
                    GameObject.Find("task3").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("task3").GetComponent<AudioSource>().Play();
                    check3 = false;
                    check4 = true;
                }
                if (GameManager.Instance.peanutCount == 4 && check4)
                {
                    GameObject.Find("task4").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("task4").GetComponent<AudioSource>().Play();
                    GameObject.Find("star 2").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);
                    check4 = false;
                    check5 = true;
                }
                // Counts 5 through 8 reuse the task4 object's particles and sound.
                if (GameManager.Instance.peanutCount == 5 && check5)
                {
                    GameObject.Find("task4").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("task4").GetComponent<AudioSource>().Play();
                    check5 = false;
                    check6 = true;
                }
                if (GameManager.Instance.peanutCount == 6 && check6)
                {
                    GameObject.Find("task4").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("task4").GetComponent<AudioSource>().Play();
                    GameObject.Find("star 3").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);
                    check6 = false;
                    check7 = true;
                }
                if (GameManager.Instance.peanutCount == 7 && check7)
                {
                    GameObject.Find("task4").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("task4").GetComponent<AudioSource>().Play();
                    check7 = false;
                    check8 = true;
                }
                if (GameManager.Instance.peanutCount == 8 && check8)
                {
                    GameObject.Find("task4").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("task4").GetComponent<AudioSource>().Play();
                    GameObject.Find("star 4").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic);
                    check8 = false;
                }
                // The object name is built when the call runs, e.g. count 3 scales "p3". The
                // sound, the set2 and set3 particles and peanutCounterCheck wait until the 0.7
                // second scale finishes.
                GameObject.Find("p" + GameManager.Instance.peanutCount).transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutSine)
                    .OnComplete(() => { SoundManager.instance.PlayEffect(SoundManager.instance.peanutSound);  GameObject.Find("set3").GetComponent<ParticleSystem>().Play(); GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("s4_ChocolateBar").GetComponent<s4_ChocolateBar>().peanutCounterCheck();
                    });
                // Removing the physics parts stops further trigger events from this peanut. Unity
                // performs Destroy at the end of the frame.
                Destroy(other.GetComponent<Rigidbody>());
                Destroy(other.GetComponent<BoxCollider>());
            }
        }
    }

    void OnTriggerExit(Collider other)
    {

    }

    // Update is called once per frame
    void Update ()
    {
		
	}
}
