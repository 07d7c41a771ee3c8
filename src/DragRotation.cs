/*
 * Turns the object about z to follow the cursor's angle around it and raises down, move and up
 * events; only counter-clockwise turns are applied.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragRotation : MonoBehaviour {
	public float rotationSpeed = 1;
	private Vector3 screenPoint;
	private Vector3 offset;
	private float baseAngle = 0;
	int flag1=0;
	int flag2=0;
	Vector3 vpos;
	int flagb=0;
	public Vector3 oldEulerAngles;
	private float previous = 0f; 
	private Vector3 screenPos;
	private float angleOffset;
	public static int count=0;


	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	
	
	// Use this for initialization
	void Start () {
		
	}
	

	void OnMouseDown()
	{
		Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
		pos = Input.mousePosition- pos;
		baseAngle = Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg;//calculate angle
		// baseAngle is the cursor's angle minus the object's facing angle, so turning stays
		// relative to the grab: cursor at 90° with facing 30° gives 60, and a later cursor at 120°
		// yields angle 60, a 30° turn.
		baseAngle -=Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;
		if (ActionDownEvent != null)
			ActionDownEvent();
	
	}

	void OnMouseDrag()
	{
		Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
		pos = Input.mousePosition - pos;
		float angle = Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg - baseAngle; 

		float newUnclampedDeltaAngle = Mathf.DeltaAngle(transform.rotation.eulerAngles.z, angle);
        // A positive DeltaAngle means the target lies counter-clockwise of the current z rotation,
        // so clockwise drags leave the rotation unchanged; count is static and totals accepted
        // frames across every instance.
        if (newUnclampedDeltaAngle > 0)
        {
            count++;
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
            print(count);
        }
		
		if (ActionMoveEvent != null)
			ActionMoveEvent();
		
	}

	void OnMouseUp()
	{
		Cursor.visible = true;

		GameObject.Find("WallSound").GetComponent<AudioSource>().Stop();
		if (ActionUpEvent != null)
			ActionUpEvent();
	}

}
