using DG.Tweening;
using UnityEngine;

/// <summary>
/// Drag handler for sector four: the current ingredient, peanut bowl, butter paper, pot, caramel
/// bowl, tray and bar piece each snap to their own target box and hand over to the level; the knife
/// is only carried, since the cut marks sense it. Anything let go elsewhere returns to its start.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class s4_drag : MonoBehaviour
{
	private Vector3 screenPoint;

	private Vector3 offset;

	public Vector3 pos;

	public int sort_ord;

	private void Start()
	{
		// The script is added once the object has arrived, so this is its resting place.
		pos = base.gameObject.transform.localPosition;
		sort_ord = base.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
	}

	private void OnMouseDown()
	{
		offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		SoundManager.instance.PlayEffect(SoundManager.instance.whistleSound);
		// Every object here is pulsing when it gets this script; the pulse waits while it is held.
		base.gameObject.transform.DOPause();
		base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
	}

	private void OnMouseDrag()
	{
		Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 vector = Camera.main.ScreenToWorldPoint(position);
		base.gameObject.transform.position = new Vector3(vector.x + offset.x, vector.y + offset.y, 0f);
		// The items and the peanut bowl pour into the pot, so they share the pot box x (-2.25, 2.23)
		// by y (-1.69, 1.4). The snap is in world space: items 3 and 4 sit in the shifted row.
		if (base.gameObject.transform.name == "item" + s4_ChocolateBar.itemsCount && base.gameObject.transform.position.x > -2.25f && base.gameObject.transform.position.y > -1.69f && base.gameObject.transform.position.x < 2.23f && base.gameObject.transform.position.y < 1.4f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s4_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			// The pulse is killed before the level starts its own tilt on this transform.
			base.gameObject.transform.DOKill();
			base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			base.gameObject.transform.position = new Vector3(1.01f, 1.01f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 14;
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("s4_ChocolateBar").GetComponent<s4_ChocolateBar>().pouringIngredients(base.gameObject);
		}
		if (base.gameObject.transform.name == "peanutbowl" && base.gameObject.transform.position.x > -2.25f && base.gameObject.transform.position.y > -1.69f && base.gameObject.transform.position.x < 2.23f && base.gameObject.transform.position.y < 1.4f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s4_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			base.gameObject.transform.position = new Vector3(1.01f, 1.01f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 14;
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("s4_ChocolateBar").GetComponent<s4_ChocolateBar>().peanutBowlRotate(base.gameObject);
		}
		// The paper is laid on the tray, which sits at (0, -2.2).
		if (base.gameObject.transform.name == "butterpaper" && base.gameObject.transform.position.x > -2f && base.gameObject.transform.position.y > -3.3f && base.gameObject.transform.position.x < 2f && base.gameObject.transform.position.y < -1.1f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s4_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			base.gameObject.transform.position = new Vector3(0f, -2.2f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 4;
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("s4_ChocolateBar").GetComponent<s4_ChocolateBar>().showTrayPaper(base.gameObject);
		}
		// The pot and the caramel bowl pour onto the tray from either side: the pot tips right, the
		// bowl tips left.
		if (base.gameObject.transform.name == "pot" && base.gameObject.transform.position.x > -2.3f && base.gameObject.transform.position.y > -3.2f && base.gameObject.transform.position.x < 2.3f && base.gameObject.transform.position.y < 0.2f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s4_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			base.gameObject.transform.position = new Vector3(-1f, -0.2f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 14;
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("s4_ChocolateBar").GetComponent<s4_ChocolateBar>().potRotate(base.gameObject);
		}
		if (base.gameObject.transform.name == "caramelbowl" && base.gameObject.transform.position.x > -2.3f && base.gameObject.transform.position.y > -3.2f && base.gameObject.transform.position.x < 2.3f && base.gameObject.transform.position.y < 0.2f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s4_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			base.gameObject.transform.position = new Vector3(1f, -0.4f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 14;
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("s4_ChocolateBar").GetComponent<s4_ChocolateBar>().caramelBowlRotate(base.gameObject);
		}
		// The fridge box is the same as sector three's; order 3 keeps the tray behind the closed door.
		if (base.gameObject.transform.name == "originaltray" && base.gameObject.transform.position.x > -1.61f && base.gameObject.transform.position.y > 0.31f && base.gameObject.transform.position.x < 2.05f && base.gameObject.transform.position.y < 2.45f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s4_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			base.gameObject.transform.localPosition = new Vector3(0.35f, 1.75f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 3;
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("s4_ChocolateBar").GetComponent<s4_ChocolateBar>().trayInFridge();
		}
		// The bar piece is held over the pot of melted chocolate; the snap is in plate space, on the
		// same x as the dip that follows.
		if (base.gameObject.transform.name == "platebar" && base.gameObject.transform.position.x > -2.25f && base.gameObject.transform.position.y > -2.7f && base.gameObject.transform.position.x < 2.23f && base.gameObject.transform.position.y < 0f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<s4_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			base.gameObject.transform.DOKill();
			base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			base.gameObject.transform.localPosition = new Vector3(-2.58f, -3.18f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 14;
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("s4_ChocolateBar").GetComponent<s4_ChocolateBar>().barPieceDip(base.gameObject);
		}
	}

	private void OnMouseUp()
	{
		Cursor.visible = true;
		base.gameObject.transform.DORestart();
		base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
		base.gameObject.transform.localPosition = pos;
	}
}
