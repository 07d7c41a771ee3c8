using UnityEngine;

/// <summary>
/// Eating for sector three: every new press is a bite at that point, and the level counts only
/// the bites that land where the candies lie.
/// </summary>
public class Eating3 : MonoBehaviour
{
	private void Update()
	{
		// Only the press itself bites; holding the finger down does not add more bites.
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 vector = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			GameObject.Find("s3_GummyCandy").GetComponent<s3_GummyCandy>().AddMask(vector.x, vector.y);
		}
	}
}
