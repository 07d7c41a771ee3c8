using UnityEngine;

public class ArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Ping-pongs only the x scale toward 0.98 at constant speed, forever.
		iTween.ScaleTo(gameObject,iTween.Hash("x" , .98,"loopType",iTween.LoopType.pingPong,"speed",.1f,"easeType",iTween.EaseType.linear));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
