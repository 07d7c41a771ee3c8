/*
 * Each frame, faces the character left or right from the horizontal input axis and feeds the
 * input's strength to the animator as Forward.
 */
using UnityEngine;

public class CharacterMotion : MonoBehaviour {

	Animator animator;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
		float horizontal = Input.GetAxis("Horizontal");
		
		Vector3 angle = transform.localEulerAngles;
		// Zero input changes neither branch, so the character keeps facing its last direction.
		if (horizontal < 0)
		{
			angle.y = 180.0f;
		}
		else if (horizontal > 0)
		{
			angle.y = 0.0f;
		}
		transform.localRotation = Quaternion.Euler(angle);
		
		// The absolute value makes left and right both drive speed; e.g. -0.5 becomes 0.5.
		animator.SetFloat("Forward", Mathf.Abs(horizontal));
	}
}
