using UnityEngine;

/// <summary>
/// Drag handler for the robot arm's hand: the hand follows the finger with no target box, so its
/// stirring collider can enter and leave the pot again and again. CollisionScript (or hand_col)
/// counts the stirs, ends the mixing and removes this script; let go early, the hand goes back.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class arm_drag : MonoBehaviour
{
	private Vector3 screenPoint;

	private Vector3 offset;

	public Vector3 pos;

	private void Start()
	{
		// Start runs when the level first enables the script (or adds it), with the hand at its
		// rest place under the arm, so that is where a release sends it back.
		pos = base.gameObject.transform.localPosition;
	}

	private void OnMouseDown()
	{
		// Mouse messages reach disabled scripts too; the hand only moves once the level enables
		// this script.
		if (!base.enabled)
		{
			return;
		}
		offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		SoundManager.instance.PlayEffect(SoundManager.instance.whistleSound);
	}

	private void OnMouseDrag()
	{
		if (!base.enabled)
		{
			return;
		}
		Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 vector = Camera.main.ScreenToWorldPoint(position);
		// The hand keeps its own z so the stirring collider stays level with the pot's collider.
		base.gameObject.transform.position = new Vector3(vector.x + offset.x, vector.y + offset.y, base.gameObject.transform.position.z);
	}

	private void OnMouseUp()
	{
		if (!base.enabled)
		{
			return;
		}
		Cursor.visible = true;
		base.gameObject.transform.localPosition = pos;
	}
}
