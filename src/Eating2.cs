using UnityEngine;

/// <summary>
/// Added to the background by s2_RockCandy once the rock candy is done. Every tap is handed to
/// AddMask as a world point; AddMask keeps the bite box and counts the bites.
/// </summary>
public class Eating2 : MonoBehaviour
{
	private Vector3 newPosition;

	private void Update()
	{
		// Polled instead of OnMouseDown, because the stick's own collider lies over the candy and
		// would take the press from the background.
		if (Input.GetMouseButtonDown(0))
		{
			newPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			GameObject.Find("s2_RockCandy").GetComponent<s2_RockCandy>().AddMask(newPosition.x, newPosition.y);
		}
	}
}
