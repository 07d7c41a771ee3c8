using UnityEngine;

public class LeftArrowEffect : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        // Ping-pongs 0.2 units right of the start X and back each half second; Z is forced to -1
        // so the arrow draws in front.
        iTween.MoveTo(gameObject, iTween.Hash("position",new Vector3(gameObject.transform.position.x+0.2f,gameObject.transform.position.y,-1f),"easeType",iTween.EaseType.easeOutSine,"time",0.5f,"loopType",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
