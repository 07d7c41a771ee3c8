using UnityEngine;

/// <summary>
/// Drag handler for the pouring pipes (mixturePipe, water pipe): the pipe follows the finger with no
/// target box. CollisionScript and the level scripts fill while the pipe's nozzle stays on a target,
/// end the pour and remove this script, so it can be added again at run time for a later pass.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class pipe_drag : MonoBehaviour
{
	private Vector3 screenPoint;

	private Vector3 offset;

	public Vector3 pos;

	private void Start()
	{
		// Start runs when the level enables (or adds) the script, with the pipe at its rest place.
		pos = base.gameObject.transform.localPosition;
	}

	private void OnMouseDown()
	{
		// Mouse messages reach disabled scripts too; the pipe only moves once the level enables
		// this script.
		if (!base.enabled)
		{
			return;
		}
		offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		SoundManager.instance.PlayEffect(SoundManager.instance.whistleSound);
		GameObject.Find("pointer3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		// Scene 1's mould branch in CollisionScript plays its own stream and no loop; the other
		// pipe passes get their stream and water loop here and the level stops them at the end.
		if (GameManager.Instance.sceneCheckCount != 1)
		{
			SoundManager.instance.PlayLoop(SoundManager.instance.waterSound);
			// scene2PipeCol is up for a pass that pours into the pot; waterPipeCheck2 marks the
			// second pass of scene 2, where flavour 4 pours the rainbow stream.
			if (GameManager.Instance.scene2PipeCol)
			{
				GameObject.Find("pipmix").GetComponent<ParticleSystem>().Play();
			}
			else if (GameManager.Instance.waterPipeCheck2 && GameManager.Instance.bottleSelect == 4)
			{
				GameObject.Find("pipemix2").GetComponent<ParticleSystem>().Play();
			}
		}
	}

	private void OnMouseDrag()
	{
		if (!base.enabled)
		{
			return;
		}
		Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 vector = Camera.main.ScreenToWorldPoint(position);
		// The pipe keeps its own z so its nozzle collider stays level with the targets' colliders.
		base.gameObject.transform.position = new Vector3(vector.x + offset.x, vector.y + offset.y, base.gameObject.transform.position.z);
	}

	private void OnMouseUp()
	{
		if (!base.enabled)
		{
			return;
		}
		Cursor.visible = true;
		// Leaving a half-filled target stops the stream; the fill itself is kept by the target.
		GameObject.Find("pipmix").GetComponent<ParticleSystem>().Stop();
		if (GameManager.Instance.sceneCheckCount != 1)
		{
			GameObject.Find("pipemix").GetComponent<ParticleSystem>().Stop();
			GameObject.Find("pipemix2").GetComponent<ParticleSystem>().Stop();
			SoundManager.instance.StopLoop();
		}
		base.gameObject.transform.localPosition = pos;
	}
}
