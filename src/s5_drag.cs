/*
 * Makes a sprite follow the mouse and, once it is dragged into the box tied to its name, fixes it
 * in place and passes it to the s5_Pretzels component found in the scene. OnMouseDown records the
 * grab offset, pauses the object's tweens and raises its draw order. OnMouseDrag moves it each
 * frame and then tests each name case. OnMouseUp restarts the tweens and puts back the local
 * position and sort order saved in Start. A matched drop destroys this component and the
 * BoxCollider, so the object takes no more drags or releases.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Drag handler for the pretzel level: the ingredients and the bar go into the pot, the spoon onto
/// the tray, the plate into the oven and the topping bowls over the plate. The roller and the brush
/// are only moved about; dough_col and brush_col end their drag.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class s5_drag : MonoBehaviour
{
	/// <summary>
	/// Never assigned, so its z is 0 in both screen-to-world conversions.
	/// </summary>
	private Vector3 screenPoint;

	private Vector3 offset;

	/// <summary>
	/// Local position read in Start, where OnMouseUp puts the object back.
	/// </summary>
	public Vector3 pos;

	/// <summary>
	/// Sorting order read in Start, restored on release and by most drop cases.
	/// </summary>
	public int sort_ord;

	private void Start()
	{
		pos = base.gameObject.transform.localPosition;
		sort_ord = base.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
	}

	private void OnMouseDown()
	{
		// Keeps the grab point under the cursor: with the object at (1, 0) and the pointer at
		// (0.5, 0), the offset is (0.5, 0), so the object's centre does not jump onto the pointer.
		offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		SoundManager.instance.PlayEffect(SoundManager.instance.whistleSound);
		// Stops any running tween from moving the object while it is held; OnMouseUp restarts it.
		base.gameObject.transform.DOPause();
		// Sort order 60 while held; the saved value comes back on release or drop.
		base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
	}

	private void OnMouseDrag()
	{
		Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 vector = Camera.main.ScreenToWorldPoint(position);
		// x and y follow the pointer plus the offset; z is forced to 0.
		base.gameObject.transform.position = new Vector3(vector.x + offset.x, vector.y + offset.y, 0f);
		// The ingredients and the bar share the pot's box x (-2.03, 2) by y (-2.92, -0.13).
		if (base.gameObject.transform.name == "item" + s5_Pretzels.itemsCount && base.gameObject.transform.position.x > -2.03f && base.gameObject.transform.position.y > -2.92f && base.gameObject.transform.position.x < 2f && base.gameObject.transform.position.y < -0.13f)
		{
			// Each matched case removes the drag and the collider, then kills the paused tweens so
			// nothing can restart them.
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s5_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			// DOKill without complete leaves a scale tween wherever it stopped, so the scale is
			// set outright.
			base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("s5_Pretzels").GetComponent<s5_Pretzels>().pouringIngredients(base.gameObject);
		}
		// Accepted only while spoonCheck is true; it is cleared below, so a second spoon drop is
		// refused.
		if (base.gameObject.transform.name == "spoon" && GameManager.Instance.spoonCheck && base.gameObject.transform.position.x > -1.5f && base.gameObject.transform.position.y > -1.2f && base.gameObject.transform.position.x < 1.5f && base.gameObject.transform.position.y < 1.2f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s5_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			GameManager.Instance.spoonCheck = false;
			base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			// The spoon tips its flour over the tray.
			base.gameObject.transform.position = new Vector3(0.6f, 0.9f, 0f);
			base.gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, -40f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("s5_Pretzels").GetComponent<s5_Pretzels>().spoonDrop(base.gameObject);
		}
		if (base.gameObject.transform.name == "plate" && base.gameObject.transform.position.x > -2f && base.gameObject.transform.position.y > -3.2f && base.gameObject.transform.position.x < 2f && base.gameObject.transform.position.y < -0.2f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s5_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			// The plate goes into the oven, under the door, and leaves with the oven in ovenOut.
			base.gameObject.transform.parent = GameObject.Find("oven").transform;
			base.gameObject.transform.localPosition = new Vector3(0.13f, 0f, 0f);
			// One below the door, so the door draws over the plate.
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = GameObject.Find("door").GetComponent<SpriteRenderer>().sortingOrder - 1;
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("s5_Pretzels").GetComponent<s5_Pretzels>().ovenDoorCloses();
		}
		// The bar piece uses the same box as the numbered pot items.
		if (base.gameObject.transform.name == "platebar" && base.gameObject.transform.position.x > -2.03f && base.gameObject.transform.position.y > -2.92f && base.gameObject.transform.position.x < 2f && base.gameObject.transform.position.y < -0.13f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s5_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("s5_Pretzels").GetComponent<s5_Pretzels>().barPieceDip(base.gameObject);
		}
		// The bowl whose number equals toppingBowls pours over plate2, box x (-2, 2) by y (-3.5, -0.8).
		if (base.gameObject.transform.name == "top" + GameManager.Instance.toppingBowls && base.gameObject.transform.position.x > -2f && base.gameObject.transform.position.y > -3.5f && base.gameObject.transform.position.x < 2f && base.gameObject.transform.position.y < -0.8f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s5_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			// Bowl 3 is set to 0.6 scale, every other bowl to 0.7; all are placed at (0.6, -0.5).
			if (GameManager.Instance.toppingBowls == 3)
			{
				base.gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
			}
			else
			{
				base.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
			}
			base.gameObject.transform.position = new Vector3(0.6f, -0.5f, 0f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("s5_Pretzels").GetComponent<s5_Pretzels>().nextBowl(base.gameObject);
		}
	}

	/// <summary>
	/// Runs only if no drop case matched, since a matched drop removes this component.
	/// </summary>
	private void OnMouseUp()
	{
		// Let go anywhere else, the item returns to where it started; the roller and the brush too.
		base.gameObject.transform.DORestart();
		base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
		// DORestart may first set the tween's start value; this line then puts the object back at
		// its saved spot.
		base.gameObject.transform.localPosition = pos;
	}
}
