/*
 * Pulses the object's scale to 1.1 and back forever, with elastic easing.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour {
	
	void Start () {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time", .5f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
	}
}
