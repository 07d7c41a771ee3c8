/*
 * Fades in the "oil layer" object each time the "brush" enters its trigger. Once it is opaque, it
 * removes the drag and collision parts, plays a cheer and particles, and notifies the pretzel
 * controller.
 */
using UnityEngine;

public class brush_col : MonoBehaviour {
	/// <summary>
	/// Grows on every brush entry and is never reset.
	/// </summary>
	float imageScale;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other){
		if (gameObject.transform.name == "oil layer") {
			Debug.Log ("oil layer*******");
			if (other.transform.name == "brush") {
				if (gameObject.transform.GetComponent<SpriteRenderer> ().color.a < 1) {
					// For example, deltaTime 0.02 adds 0.04 per entry, so alpha rises 0.04, then
					// 0.12, then 0.24.
					imageScale = imageScale+ 0.5f* Time.deltaTime*4;
					Debug.Log ("oiling *******");
			
					gameObject.transform.GetComponent<SpriteRenderer> ().color = new 
						Color(1.0f,1.0f , 1.0f, gameObject.transform.GetComponent<SpriteRenderer> ().color.a + imageScale );
				}
				else{
					// Removing these components stops further triggers, so this branch runs only
					// once.
					Destroy(other.GetComponent<s5_drag>());
					Destroy(other.GetComponent<BoxCollider>());
					Destroy(gameObject.GetComponent<brush_col>());
					Destroy(gameObject.GetComponent<Rigidbody>());
					Destroy(gameObject.GetComponent<BoxCollider>());

					GameObject.Find ("pointer1").GetComponent<SpriteRenderer> ().color = new Color (1.0f,1.0f,1.0f, 0.0f);
					SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0 , SoundManager.instance.arrayOfCheerUps.Length)]);
					GameObject.Find("set3").GetComponent<ParticleSystem>().Play();
					GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
					GameObject.Find("s5_Pretzels").GetComponent<s5_Pretzels>().brushInBowl();
				}		
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
