using UnityEngine;

/// <summary>
/// Eating for sector five, added to "bg" once the toppings are on: every tap is offered to the level
/// as a bite at its world point; AddMask keeps only the taps on the pretzel and counts them.
/// </summary>
public class Eating5 : MonoBehaviour
{
	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 vector = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			GameObject.Find("s5_Pretzels").GetComponent<s5_Pretzels>().AddMask(vector.x, vector.y);
		}
	}
}
