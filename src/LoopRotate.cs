using UnityEngine;

public class LoopRotate : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        // A zero rotation; this line leaves the transform unchanged.
        gameObject.transform.Rotate(new Vector3(0f,0f,0f));
        // Spins to -1080° (three turns) at 45°/s, so each loop takes about 24 seconds before it
        // restarts.
        iTween.RotateTo(gameObject, iTween.Hash("z", -1080f,"loopType",iTween.LoopType.loop,"speed", 45f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
