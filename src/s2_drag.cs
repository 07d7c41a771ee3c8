/*
 * Lets the player drag objects tagged sticks onto a plate. Grabbing pauses the object's tweens,
 * lifts it to sorting order 60, hides its first child and shows pointer4; releasing outside the
 * target rectangle undoes all of that and returns it to the position and order recorded in Start.
 * When the dragged object's world position enters the rectangle, it is parented to the plate, the
 * drag components on ring1 to ring6 are removed, the Next and Back buttons are disabled, effects
 * play, and s2_RockCandy.mixSticks receives the object. The three events fire at the end of their
 * handlers.
 */
using System;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class s2_drag : MonoBehaviour
{
	private Vector3 screenPoint;

	private Vector3 offset;

	public Vector3 pos;

	public int sort_ord;

	public int sort_ordChild;

	private Vector3 newPosition;

	private bool itemSelected;

	private bool setted;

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
		offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		SoundManager.instance.PlayEffect(SoundManager.instance.whistleSound);
		if (base.gameObject.transform.tag == "sticks")
		{
			base.gameObject.transform.DOPause();
			// Stores the held object's name in the shared GameManager.
			GameManager.Instance.ringsCheck = base.gameObject.transform.name;
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
			base.gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			GameObject.Find("pointer4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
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
		base.gameObject.transform.position = new Vector3(vector.x + offset.x, vector.y + offset.y, 0f);
		// Rectangle in world coordinates: x from -1.93 to 2.33, y from -3.32 to -0.67.
		if (base.gameObject.transform.tag == "sticks" && base.gameObject.transform.position.x > -1.93f && base.gameObject.transform.position.y > -3.32f && base.gameObject.transform.position.x < 2.33f && base.gameObject.transform.position.y < -0.67f)
		{
			// i runs from 1 to 6, removing the s2_drag component from ring1 through ring6 so none
			// of them can be dragged after one stick lands. Each of those objects must be found,
			// or GetComponent on the null result throws.
			for (int i = 1; i < 7; i++)
			{
				UnityEngine.Object.Destroy(GameObject.Find("ring" + i).GetComponent<s2_drag>());
			}
			base.gameObject.transform.DOKill();
			// After reparenting, the local position below is measured from the plate, so the stick
			// moves along with it.
			base.gameObject.transform.parent = GameObject.Find("plate").transform;
			base.gameObject.transform.localPosition = new Vector3(0f, 0.11f, -1f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 13;
			// Next and Back stop responding from this point on; nothing in this class enables them
			// again.
			GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("pointer4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			base.gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("set2").GetComponent<ParticleSystem>().Play();
			GameObject.Find("s2_RockCandy").GetComponent<s2_RockCandy>().mixSticks(base.gameObject);
		}
		if (this.ActionMoveEvent != null)
		{
			this.ActionMoveEvent();
		}
	}

	private void OnMouseUp()
	{
		Cursor.visible = true;
		if (base.gameObject.transform.tag == "sticks")
		{
			base.gameObject.transform.DORestart();
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
			base.gameObject.transform.localPosition = pos;
			// Shows the first child again and hides pointer4, reversing what the grab did.
			base.gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			GameObject.Find("pointer4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		}
		if (this.ActionUpEvent != null)
		{
			this.ActionUpEvent();
		}
	}
}
