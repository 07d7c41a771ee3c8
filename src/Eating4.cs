using UnityEngine;

/// <summary>
/// Eating for sector four: every tap is offered to the level as a bite at its world point; AddMask
/// keeps only the taps on the bar and counts them.
/// </summary>
public class Eating4 : MonoBehaviour
{
	private void Update()
	{
		// One press is one bite, so two bites never land in the same frame.
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 vector = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			GameObject.Find("s4_ChocolateBar").GetComponent<s4_ChocolateBar>().AddMask(vector.x, vector.y);
		}
	}
}
