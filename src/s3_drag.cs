/*
 * Handles dragging for a tray, the current candy bowl, a candy bag and a sugar bottle. Each has
 * its own sorting orders on grab, its own world-space drop rectangle, and its own call into
 * s3_GummyCandy when it lands. Which bowl responds depends on GameManager.Instance.bowlCount, read
 * each time a handler runs, and that count also picks which five candies move with the bowl.
 * Landing a bowl reparents its candies to candybag, and landing candybag reparents it to toptray,
 * so objects dropped earlier travel with later ones. A missed drop restores the position and order
 * saved in Start; a successful one removes this component and the collider.
 */
using System;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class s3_drag : MonoBehaviour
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
		if (base.gameObject.transform.name == "tray")
		{
			base.gameObject.transform.DOPause();
			GameManager.Instance.ringsCheck = base.gameObject.transform.name;
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
			// candy1 to candy4 rise to 61, above the tray's 60, so they stay drawn over it while
			// it is lifted.
			for (int i = 1; i < 5; i++)
			{
				GameObject.Find("candy" + i).GetComponent<SpriteRenderer>().sortingOrder = 61;
			}
		}
		// The name is built from the current count: with bowlCount 2, only candybowl2 is handled.
		// Any other bowl matches no branch here or in the drag and release handlers, so it simply
		// follows the cursor and stays where it is let go.
		if (base.gameObject.transform.name == "candybowl" + GameManager.Instance.bowlCount)
		{
			base.gameObject.transform.DOPause();
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
			// The first child goes to 64, above the candies' 62. bowlCount 1 lifts candy5 to
			// candy9, bowlCount 2 lifts candy10 to candy14, and any other count lifts no candies.
			base.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 64;
			if (GameManager.Instance.bowlCount == 1)
			{
				for (int j = 5; j < 10; j++)
				{
					GameObject.Find("candy" + j).GetComponent<SpriteRenderer>().sortingOrder = 62;
				}
			}
			if (GameManager.Instance.bowlCount == 2)
			{
				for (int k = 10; k < 15; k++)
				{
					GameObject.Find("candy" + k).GetComponent<SpriteRenderer>().sortingOrder = 62;
				}
			}
		}
		if (base.gameObject.transform.name == "candybag")
		{
			base.gameObject.transform.DOPause();
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
			// Child index 1 goes to 70, above every candy at 61, so it draws in front of them
			// while the bag is held.
			base.gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 70;
			for (int l = 1; l < 15; l++)
			{
				GameObject.Find("candy" + l).GetComponent<SpriteRenderer>().sortingOrder = 61;
			}
		}
		if (base.gameObject.transform.name == "sugarBottle")
		{
			base.gameObject.transform.DOPause();
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
			base.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 62;
			base.gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 61;
			// The pointer is hidden as soon as the bottle is grabbed, not on landing.
			GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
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
		// Same tray rectangle as the first scene (x -1.61 to 2.05, y 0.31 to 2.45), but with a
		// higher snap point and only the four candies to restack.
		if (base.gameObject.transform.name == "tray" && base.gameObject.transform.position.x > -1.61f && base.gameObject.transform.position.y > 0.31f && base.gameObject.transform.position.x < 2.05f && base.gameObject.transform.position.y < 2.45f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s3_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			base.gameObject.transform.localPosition = new Vector3(0.35f, 1.75f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 3;
			for (int i = 1; i < 5; i++)
			{
				GameObject.Find("candy" + i).GetComponent<SpriteRenderer>().sortingOrder = 4;
			}
			GameObject.Find("pointer4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("s3_GummyCandy").GetComponent<s3_GummyCandy>().trayInFridge();
		}
		// Bowl and bag share one rectangle: x -1.88 to 2.15, y -2.6 to 0.59 in world space. A bowl
		// at (0, 0) lands; one at (0, 1) does not.
		if (base.gameObject.transform.name == "candybowl" + GameManager.Instance.bowlCount && base.gameObject.transform.position.x > -1.88f && base.gameObject.transform.position.y > -2.6f && base.gameObject.transform.position.x < 2.15f && base.gameObject.transform.position.y < 0.59f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s3_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			base.gameObject.transform.localPosition = new Vector3(-0.8f, 1.05f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 11;
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			if (GameManager.Instance.bowlCount == 1)
			{
				// Each of the bowl's five candies drops to 13 and is parented to candybag, so when
				// the bag is dragged later these candies move with it. candybag must exist and be
				// active for GameObject.Find to return it.
				for (int j = 5; j < 10; j++)
				{
					GameObject.Find("candy" + j).GetComponent<SpriteRenderer>().sortingOrder = 13;
					GameObject.Find("candy" + j).transform.parent = GameObject.Find("candybag").transform;
				}
			}
			if (GameManager.Instance.bowlCount == 2)
			{
				for (int k = 10; k < 15; k++)
				{
					GameObject.Find("candy" + k).GetComponent<SpriteRenderer>().sortingOrder = 13;
					GameObject.Find("candy" + k).transform.parent = GameObject.Find("candybag").transform;
				}
			}
			// Hands the next step to the scene script. Nothing in this class changes bowlCount, so
			// the next bowl becomes draggable here only once that count changes elsewhere.
			GameObject.Find("s3_GummyCandy").GetComponent<s3_GummyCandy>().candiesInBag();
		}
		if (base.gameObject.transform.name == "candybag" && base.gameObject.transform.position.x > -1.88f && base.gameObject.transform.position.y > -2.6f && base.gameObject.transform.position.x < 2.15f && base.gameObject.transform.position.y < 0.59f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s3_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			// Parented to toptray first, so the local position that follows is measured from
			// toptray.
			base.gameObject.transform.parent = GameObject.Find("toptray").transform;
			base.gameObject.transform.localPosition = new Vector3(0f, 1.57f, -1f);
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 10;
			base.gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 15;
			// l runs from 1 to 14, covering the tray's candies and both bowls' candies, and puts
			// them at 14, between the bag's 10 and its child's 15.
			for (int l = 1; l < 15; l++)
			{
				GameObject.Find("candy" + l).GetComponent<SpriteRenderer>().sortingOrder = 14;
			}
			GameObject.Find("s3_GummyCandy").GetComponent<s3_GummyCandy>().candiesWeight();
		}
		if (base.gameObject.transform.name == "sugarBottle" && base.gameObject.transform.position.x > -2.25f && base.gameObject.transform.position.y > -1.69f && base.gameObject.transform.position.x < 2.23f && base.gameObject.transform.position.y < 1.4f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s3_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			// The snap point is in local coordinates, while the zone test above used world
			// coordinates.
			base.gameObject.transform.localPosition = new Vector3(1.01f, 1.01f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 14;
			base.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 15;
			base.gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 16;
			GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			// Passes the bottle itself so the scene script acts on this object.
			GameObject.Find("s3_GummyCandy").GetComponent<s3_GummyCandy>().sugarBottleRotate(base.gameObject);
		}
		if (this.ActionMoveEvent != null)
		{
			this.ActionMoveEvent();
		}
	}

	private void OnMouseUp()
	{
		Cursor.visible = true;
		if (base.gameObject.transform.name == "tray")
		{
			base.gameObject.transform.DORestart();
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
			base.gameObject.transform.localPosition = pos;
			for (int i = 1; i < 5; i++)
			{
				GameObject.Find("candy" + i).GetComponent<SpriteRenderer>().sortingOrder = 10;
			}
		}
		if (base.gameObject.transform.name == "candybowl" + GameManager.Instance.bowlCount)
		{
			base.gameObject.transform.DORestart();
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
			base.gameObject.transform.localPosition = pos;
			// Puts the child back at 20 and every bowl candy, candy5 to candy14, at 11, whichever
			// bowl was held.
			base.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 20;
			for (int j = 5; j < 10; j++)
			{
				GameObject.Find("candy" + j).GetComponent<SpriteRenderer>().sortingOrder = 11;
			}
			for (int k = 10; k < 15; k++)
			{
				GameObject.Find("candy" + k).GetComponent<SpriteRenderer>().sortingOrder = 11;
			}
		}
		if (base.gameObject.transform.name == "candybag")
		{
			base.gameObject.transform.DORestart();
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
			base.gameObject.transform.localPosition = pos;
			// All fourteen candies go back to 13 after a missed bag drop.
			for (int l = 1; l < 15; l++)
			{
				GameObject.Find("candy" + l).GetComponent<SpriteRenderer>().sortingOrder = 13;
			}
		}
		if (base.gameObject.transform.name == "sugarBottle")
		{
			base.gameObject.transform.DORestart();
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
			base.gameObject.transform.localPosition = pos;
			GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		}
		if (this.ActionUpEvent != null)
		{
			this.ActionUpEvent();
		}
	}
}
