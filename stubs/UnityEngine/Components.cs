// Stand-in for the Unity engine (UnityEngine): the engine components the game uses — renderers and
// sprites, colliders and rigidbodies, particle systems, audio, Animator and the orthographic Camera.
// No drawing, no sound, no physics engine: each keeps the state the game and the tests read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite(string name) { objectName = name; }

		/// <summary>
		/// Always a one-unit square centred on zero here, whatever the sprite; Unity derives a
		/// sprite's bounds from its rect and pixels per unit.
		/// </summary>
		public Bounds bounds => new Bounds(Vector3.zero, new Vector3(1f, 1f, 0f));
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { objectName = name; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2(0f, 0f);

		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
	}

	public class Renderer : Component
	{
		Material material;

		public int sortingOrder { get; set; }

		public Material sharedMaterial => material ?? (material = new Material());

		/// <summary>
		/// A zero-sized box at the object's position here; in Unity a renderer's bounds enclose the
		/// geometry it draws.
		/// </summary>
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class SpriteRenderer : Renderer
	{
		/// <summary>Not clamped: the game tests alpha above 1.</summary>
		public Color color { get; set; } = Color.white;

		public Sprite sprite { get; set; }

		public bool flipX { get; set; }

		public Vector2 size { get; set; } = new Vector2(1f, 1f);

		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), 0f));
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		public bool isTrigger { get; set; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }

		public Vector3 size { get; set; } = Vector3.one;

		/// <summary>The world box: axis aligned, rotation left out.</summary>
		internal Bounds WorldBox()
		{
			Vector3 s = transform.lossyScale;
			return new Bounds(transform.TransformPoint(center), new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), System.Math.Abs(size.z * s.z)));
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class PolygonCollider2D : Collider2D
	{
	}

	public class EdgeCollider2D : Collider2D
	{
	}

	public class Rigidbody : Component
	{
	}

	public class Rigidbody2D : Component
	{
		public bool simulated { get; set; } = true;
	}

	public class ParticleSystem : Component
	{
		public Color startColor { get; set; } = Color.white;

		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }

		/// <summary>
		/// Stays true after Play until Stop, since no clip ever runs out here; in Unity it turns
		/// false when a non-looping clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		/// <summary>The clips played as one-shots, in order.</summary>
		public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public void Play() => isPlaying = clip != null;

		public void Stop() => isPlaying = false;

		public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);

		internal override Component Copy() => new AudioSource { clip = clip };
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value) => floats[name] = value;

		public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
	}

	/// <summary>An orthographic camera, size 5, on a 640 × 960 screen.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public float aspect { get; set; } = Screen.width / (float)Screen.height;

		public static Camera main => Engine.camera;

		/// <summary>
		/// Only the camera's position, orthographicSize and aspect count here and its rotation is
		/// ignored, in both directions; Unity maps points through the camera's full transform.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect, c.y + (position.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(((position.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width, ((position.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, position.z - c.z);
		}
	}
}
