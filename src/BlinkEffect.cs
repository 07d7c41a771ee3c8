/*
 * Makes a tk2d sprite blink by switching its alpha between 0 and 1 and holding each state for a
 * random 0 to 1 second.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour {

	private float time;

	// Use this for initialization
	void Start () {
	
		StartCoroutine (blinkEffect());

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator blinkEffect(){

		gameObject.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);

		time = Random.Range (0f , 1f);
		yield return new WaitForSeconds(time);

		gameObject.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);

		time = Random.Range (0f , 1f);
		yield return new WaitForSeconds(time);

		// Each pass starts a new coroutine when it ends, so the blinking repeats without end.
		StartCoroutine(blinkEffect());

	}
}
