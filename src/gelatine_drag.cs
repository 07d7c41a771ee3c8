using DG.Tweening;
using UnityEngine;

/// <summary>
/// Drag handler for the gelatine pack: dragged over the pot it snaps to the rim and pours, and
/// let go elsewhere it returns to where it started.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class gelatine_drag : MonoBehaviour
{
	private Vector3 screenPoint;

	private Vector3 offset;

	public Vector3 pos;

	public int sort_ord;

	private void Start()
	{
		pos = base.gameObject.transform.localPosition;
		sort_ord = base.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
	}

	private void OnMouseDown()
	{
		offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		SoundManager.instance.PlayEffect(SoundManager.instance.whistleSound);
		base.gameObject.transform.DOPause();
		base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
	}

	private void OnMouseDrag()
	{
		Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 vector = Camera.main.ScreenToWorldPoint(position);
		base.gameObject.transform.position = new Vector3(vector.x + offset.x, vector.y + offset.y, 0f);
		// The pot sits at (0, -1.35), so the pack pours once its centre enters the box x (-2.03, 2)
		// by y (-2.92, -0.13) over the pot.
		if (base.gameObject.transform.position.x > -2.03f && base.gameObject.transform.position.y > -2.92f && base.gameObject.transform.position.x < 2f && base.gameObject.transform.position.y < -0.13f)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<gelatine_drag>());
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
			// The pulse is killed before pourGelatine, which starts the pour rotation on this
			// transform.
			base.gameObject.transform.DOKill();
			base.gameObject.transform.localPosition = new Vector3(1.51f, 0.47f);
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 18;
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
			GameObject.Find("s3_GummyCandy").GetComponent<s3_GummyCandy>().pourGelatine(base.gameObject);
		}
	}

	private void OnMouseUp()
	{
		base.gameObject.transform.DORestart();
		base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
		base.gameObject.transform.localPosition = pos;
	}
}
