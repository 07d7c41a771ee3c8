/*
 * Lays a list of sprites end to end and shifts them as one strip by the position value. Each
 * sprite wraps around the strip's total width, so the row repeats without end. All the work
 * happens in the position setter, which Awake and OnValidate call with 0 so that the layout
 * refreshes at load and after each inspector edit.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class SpriteCycle : MonoBehaviour
{
	public List<SpriteRenderer> spriteRenderers = new List<SpriteRenderer>();
	[Range(0.0f, 1.0f)]
	public float offset = 0.0f;

	private float mPosition;
	
	private float totalWidth = 1.0f;

	public float position {
		get {
			return mPosition;
		}
		
		set {
			float scalex = transform.localScale.x;
			
			mPosition = value;
			// Dividing by the x scale turns the input into local units; e.g. 4 at scale 2 becomes
			// 2. With zero or negative scale the value is not divided.
			if (scalex > 0.0f) {
				mPosition /= scalex;
			}
 			// update sprite's positions
			Vector3 pos = Vector3.zero;
			
			totalWidth = 0.0f;
			for (int i = 0; i < spriteRenderers.Count; ++i) {
				SpriteRenderer spriteRenderer = spriteRenderers[i];
				if (spriteRenderer && spriteRenderer.sprite) {
					spriteRenderer.transform.localPosition = pos;
					pos.x += spriteRenderer.sprite.bounds.size.x;
					totalWidth += spriteRenderer.sprite.bounds.size.x;
				}
			}
			
			// The remainder keeps the sign of position; e.g. 7 over a width of 5 wraps to 2, and
			// -7 wraps to -2.
			float positionWrap = mPosition % totalWidth;
			for (int i = 0; i < spriteRenderers.Count; ++i) {
				SpriteRenderer spriteRenderer = spriteRenderers[i];
				
				if (spriteRenderer && spriteRenderer.sprite) {
					Vector3 localPosition = spriteRenderer.transform.localPosition + (Vector3.right * positionWrap);
					// A sprite fully past the left edge moves to the right end, and one past the
					// right end moves back; e.g. width 5, a sprite at 4 shifted by 2 reaches 6 and
					// becomes 1.
					if (localPosition.x <= -spriteRenderer.sprite.bounds.size.x) {
						localPosition.x += totalWidth;
					} else if (localPosition.x > totalWidth) {
						localPosition.x -= totalWidth;
					}
					
					// handle offset here. offset is [0.0, 1.0] so we multiple it with the total width for a correct offset.
					localPosition.x -= offset * totalWidth;
					
					spriteRenderer.transform.localPosition = localPosition;
				}
			}
		}
	}
	
	void Awake()
	{
		position = 0.0f;
	}
	
	void OnValidate()
	{
		position = 0.0f;
	}
}
