/*
 * Grows a dough sprite each time the roller enters its trigger. Once the dough reaches full size,
 * it locks the roller and the dough, fades in the finished dough sprites and tells s5_Pretzels
 * that rolling is done.
 */
using UnityEngine;
using DG.Tweening;

public class dough_col : MonoBehaviour
{
    float imageScale=0;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    void OnTriggerEnter(Collider other)
    {
        if (gameObject.transform.name == "dough") {
            Debug.Log("dough rolling*******");
            if (other.transform.name == "roller")
            {
                if (gameObject.GetComponent<SpriteRenderer>().transform.localScale.x < 1)
                {
                    // Grows by 2.4 × deltaTime per trigger entry, not per frame: at 0.02 s per
                    // frame each pass adds 0.048, so scale goes from 0.4 past 1 in about 13
                    // passes, and the next pass finishes.
                    imageScale += 0.6f * Time.deltaTime * 4;
                    Debug.Log("dough making *******");
                    gameObject.GetComponent<SpriteRenderer>().transform.localScale = new Vector3(0.4f + imageScale, 0.4f + imageScale, 1);
                }
                else
                {
                    // Removing the roller's drag and collider, plus this script, body and
                    // collider, stops further drags and trigger calls, so the finish runs once.
                    Destroy(other.GetComponent<s5_drag>());
                    Destroy(other.GetComponent<BoxCollider>());
                    Destroy(gameObject.GetComponent<dough_col>());
                    Destroy(gameObject.GetComponent<Rigidbody>());
                    Destroy(gameObject.GetComponent<BoxCollider>());
                    GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    
                    GameObject.Find("rectdough").GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 1f);
                    GameObject.Find("powder").GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 1f);
                    GameObject.Find("roll").GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 1f);
                  
                    gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1,0), 1f);

                    GameObject.Find("s5_Pretzels").GetComponent<s5_Pretzels>().rollerOut();
                    
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
