/*
 * Lets the player drag a glucose bottle, a tray or any object tagged rings. When the object's
 * world position enters a fixed rectangle it snaps into place; otherwise it returns to where it
 * started when the button is released. Start records the resting local position and sorting order.
 * OnMouseDown pauses the object's tweens and lifts it and related sprites to high sorting orders,
 * OnMouseDrag moves it and tests the drop rectangle, and OnMouseUp puts back the recorded state. A
 * successful drop destroys this component and the collider, so no later mouse messages reach it
 * and the snapped pose stays.
 */
using System;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class s1_drag : MonoBehaviour
{
	private Vector3 screenPoint;

	private Vector3 offset;

	/// <summary>
	/// Resting local position captured in Start; OnMouseUp puts the object back here after a drag
	/// that missed the drop zone.
	/// </summary>
	public Vector3 pos;

	/// <summary>
	/// Sorting order captured in Start and restored on release.
	/// </summary>
	public int sort_ord;

	public int sort_ordChild;

	private Vector3 newPosition;

	private bool itemSelected;

	private bool setted;

	/// <summary>
	/// Each event is raised at the end of its matching mouse handler, after the object-specific
	/// work; the null checks let them fire with no subscribers.
	/// </summary>
	public event Action ActionDownEvent;

	public event Action ActionMoveEvent;

	public event Action ActionUpEvent;

	private void Start()
	{
		pos = base.gameObject.transform.localPosition;
		sort_ord = base.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
	}

	private void OnMouseDown()
	{
		// Difference between the object's world position and the cursor's world point, so dragging
		// keeps the grabbed spot under the cursor instead of jumping the object's pivot to it.
		offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		SoundManager.instance.PlayEffect(SoundManager.instance.whistleSound);
		if (base.gameObject.transform.name == "glucose")
		{
			// Pausing the object's tweens keeps them from moving it during the drag; OnMouseUp
			// restarts them.
			base.gameObject.transform.DOPause();
			GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
		}
		if (base.gameObject.transform.tag == "rings")
		{
			base.gameObject.transform.DOPause();
			// Records the held object's name in the shared GameManager; a tray grab writes "tray"
			// the same way.
			GameManager.Instance.ringsCheck = base.gameObject.transform.name;
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
		}
		if (base.gameObject.transform.name == "tray")
		{
			base.gameObject.transform.DOPause();
			GameManager.Instance.ringsCheck = base.gameObject.transform.name;
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
			// candy1 to candy4 go to 61 and ring_1 to ring_4 go to 62, both above the tray's 60,
			// so the sprites on the tray stay drawn over it while it is lifted. Each name must
			// match an active object, since GameObject.Find returns null otherwise and the
			// GetComponent call throws.
			for (int i = 1; i < 5; i++)
			{
				GameObject.Find("candy" + i).GetComponent<SpriteRenderer>().sortingOrder = 61;
				GameObject.Find("ring_" + i).GetComponent<SpriteRenderer>().sortingOrder = 62;
			}
		}
		if (this.ActionDownEvent != null)
		{
			this.ActionDownEvent();
		}
	}

	private void OnMouseDrag()
	{
		Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 vector = Camera.main.ScreenToWorldPoint(position);
		// Z is pinned to 0 so the sprite stays on the 2D plane whatever depth ScreenToWorldPoint
		// returns.
		base.gameObject.transform.position = new Vector3(vector.x + offset.x, vector.y + offset.y, 0f);
		// The drop rectangle is tested in world coordinates: x between -2.03 and 2, y between
		// -2.92 and -0.13. A glucose bottle at (0, -1) lands; one at (0, 0) does not.
		if (base.gameObject.transform.name == "glucose" && base.gameObject.transform.position.x > -2.03f && base.gameObject.transform.position.y > -2.92f && base.gameObject.transform.position.x < 2f && base.gameObject.transform.position.y < -0.13f)
		{
			// Destroy takes effect at the end of the frame, so the rest of this handler still
			// runs. After that, no drag or release messages reach this object, so OnMouseUp cannot
			// undo the snap.
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s1_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			// Killing the tweens first stops any running tween from moving the object away from
			// the snapped pose set next.
			base.gameObject.transform.DOKill();
			base.gameObject.transform.localPosition = new Vector3(1.41f, -1.19f);
			base.gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, 116f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 18;
			GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			SoundManager.instance.PlayLoop(SoundManager.instance.sugarSound);
			GameObject.Find("s1_candy").GetComponent<s1_candy>().pourGluco();
		}
		// Same pattern for the tray, with its own rectangle (x -1.61 to 2.05, y 0.31 to 2.45). On
		// landing, the tray, candies and rings drop to orders 3, 4 and 5, so they keep their
		// stacking at the target.
		if (base.gameObject.transform.name == "tray" && base.gameObject.transform.position.x > -1.61f && base.gameObject.transform.position.y > 0.31f && base.gameObject.transform.position.x < 2.05f && base.gameObject.transform.position.y < 2.45f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s1_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			base.gameObject.transform.localPosition = new Vector3(0.35f, 1.23f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 3;
			for (int i = 1; i < 5; i++)
			{
				GameObject.Find("candy" + i).GetComponent<SpriteRenderer>().sortingOrder = 4;
				GameObject.Find("ring_" + i).GetComponent<SpriteRenderer>().sortingOrder = 5;
			}
			GameObject.Find("pointer4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("s1_candy").GetComponent<s1_candy>().trayInFridge();
		}
		if (this.ActionMoveEvent != null)
		{
			this.ActionMoveEvent();
		}
	}

	private void OnMouseUp()
	{
		Cursor.visible = true;
		// Reached only when no drop happened: tweens restart, the pointer is hidden again, and the
		// recorded order and position come back.
		if (base.gameObject.transform.name == "glucose")
		{
			base.gameObject.transform.DORestart();
			GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
			base.gameObject.transform.localPosition = pos;
		}
		if (base.gameObject.transform.tag == "rings")
		{
			base.gameObject.transform.DORestart();
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
			base.gameObject.transform.localPosition = pos;
		}
		if (base.gameObject.transform.name == "tray")
		{
			base.gameObject.transform.DORestart();
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
			base.gameObject.transform.localPosition = pos;
			// Candies return to 9, ring_1 and ring_2 to 11, and ring_3 and ring_4 to 12. These are
			// fixed values rather than orders saved at grab time, so any change to the scene's
			// layering has to be mirrored here.
			for (int i = 1; i < 5; i++)
			{
				GameObject.Find("candy" + i).GetComponent<SpriteRenderer>().sortingOrder = 9;
			}
			for (int j = 1; j < 3; j++)
			{
				GameObject.Find("ring_" + j).GetComponent<SpriteRenderer>().sortingOrder = 11;
			}
			for (int k = 3; k < 5; k++)
			{
				GameObject.Find("ring_" + k).GetComponent<SpriteRenderer>().sortingOrder = 12;
			}
		}
		if (this.ActionUpEvent != null)
		{
			this.ActionUpEvent();
		}
	}
}
