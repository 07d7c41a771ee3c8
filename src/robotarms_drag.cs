using UnityEngine;

/// <summary>
/// Drag handler for the two robot arms of the pretzel level: each arm is set at its end of the
/// roll, goes under "arms" and tells s5_Pretzels once; let go elsewhere, it returns.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class robotarms_drag : MonoBehaviour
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
		base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
	}

	private void OnMouseDrag()
	{
		Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 vector = Camera.main.ScreenToWorldPoint(position);
		base.gameObject.transform.position = new Vector3(vector.x + offset.x, vector.y + offset.y, 0f);
		// arm1 takes the left end of the roll, box x (-3.2, -0.8) by y (-3.6, -1.4); arm2 the right
		// end, x (0.8, 3.2) by the same y.
		if (base.gameObject.transform.name == "arm1" && base.gameObject.transform.position.x > -3.2f && base.gameObject.transform.position.y > -3.6f && base.gameObject.transform.position.x < -0.8f && base.gameObject.transform.position.y < -1.4f)
		{
			armSet(new Vector3(-2.6f, -2.48f, 0f));
		}
		if (base.gameObject.transform.name == "arm2" && base.gameObject.transform.position.x > 0.8f && base.gameObject.transform.position.y > -3.6f && base.gameObject.transform.position.x < 3.2f && base.gameObject.transform.position.y < -1.4f)
		{
			armSet(new Vector3(2.7f, -2.48f, 0f));
		}
	}

	/// <summary>
	/// The arm is set once: the drag and its collider go, and the arm joins "arms", whose child
	/// count s5_Pretzels watches.
	/// </summary>
	private void armSet(Vector3 end)
	{
		UnityEngine.Object.Destroy(base.gameObject.GetComponent<robotarms_drag>());
		UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
		base.gameObject.transform.position = end;
		base.gameObject.transform.parent = GameObject.Find("arms").transform;
		base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
		GameObject.Find("s5_Pretzels").GetComponent<s5_Pretzels>().dragArms();
	}

	private void OnMouseUp()
	{
		base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
		base.gameObject.transform.localPosition = pos;
	}
}
