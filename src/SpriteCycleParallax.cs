/*
 * Drives a SpriteCycle from a target, which defaults to the main camera. The target's x times
 * factor.x scrolls the strip, and its y times factor.y sets this object's local y.
 */
using UnityEngine;

[RequireComponent( typeof(SpriteCycle) )]
[ExecuteInEditMode]
public class SpriteCycleParallax : MonoBehaviour
{
	public Transform target;
	public Vector2 factor;
	
	private SpriteCycle spriteCicle;

	void Awake()
	{
		spriteCicle = GetComponent<SpriteCycle>();
	}

	void Start()
	{
		if (!target && Camera.main) {
			target = Camera.main.transform;
		}
	}
	
	void Update()
	{
		if (target && spriteCicle) {
			// move position.x
			spriteCicle.position = target.position.x * factor.x;
			
			// move position.y
			Vector3 pos = transform.localPosition;
			pos.y = target.position.y * factor.y;
			transform.localPosition = pos;
		}
	}
}
