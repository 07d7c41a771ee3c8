using UnityEngine;

public class arm_rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// Turns 40*4 = 160 degrees per second about z, independent of frame rate.
		GameObject.Find ("mixxer").transform.Rotate (0,0,40*Time.deltaTime*4);

	}


}
