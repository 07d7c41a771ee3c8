using UnityEngine;

public class Rotation : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        // Offsets the start by 5° before the spin begins.
        gameObject.transform.Rotate(new Vector3(0f,0f,5f));
        // At 20°/s the -15000° target is reached in roughly 12.5 minutes, after which the rotation
        // stops.
        iTween.RotateTo(gameObject, iTween.Hash("z", -15000f, "speed", 20f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
