using UnityEngine;

/// <summary>
/// Added to "bg" when the toppings are done: every tap is a bite at the pointer, and s5_Pretzels
/// decides in AddMask whether it lands on the pretzel.
/// </summary>
public class Eating5 : MonoBehaviour
{
	void Update ()
	{
		if (Input.GetMouseButtonDown (0))
		{
			Vector3 bite = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			GameObject.Find ("s5_Pretzels").GetComponent<s5_Pretzels> ().AddMask (bite.x, bite.y);
		}
	}
}
