/*
 * Drags this object with the mouse on the z = 0 plane and raises down, move and up events for
 * other scripts; the OnMouse callbacks need the required collider.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;


	void OnMouseDown()
	{
		// Keeps the grab point, so the object stays offset from the cursor instead of snapping its
		// centre onto it.
		offset = gameObject.transform.position - 
		Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x , Input.mousePosition.y , screenPoint.z));
		if (ActionDownEvent != null)
			ActionDownEvent();
	}

	void OnMouseDrag()
	{
		Vector3 temp = new Vector3(Input.mousePosition.x , Input.mousePosition.y , screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(temp) + offset;
		gameObject.transform.position = new Vector3(curPosition.x , curPosition.y, 0);
		if (ActionMoveEvent != null)
			ActionMoveEvent();
	}

	void OnMouseUp()
	{
		Cursor.visible = true;
		if (ActionUpEvent != null)
			ActionUpEvent();
	}
	
}
