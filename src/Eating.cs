using UnityEngine;

/// <summary>
/// Added to the background once the candy ring is served: each tap is a bite at the tapped point.
/// s1_candy's AddMask keeps only the bites that land on the candy and counts them.
/// </summary>
public class Eating : MonoBehaviour
{
	private void Update()
	{
		// Polled rather than OnMouseDown: the background has no collider of its own and the tray
		// rings' colliders lie in front of it. One press is one bite, so eatCount steps by one and
		// s1_candy's test for exactly 4 is met.
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 vector = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			GameObject.Find("s1_candy").GetComponent<s1_candy>().AddMask(vector.x, vector.y);
		}
	}
}
