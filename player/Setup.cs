using UnityEngine;

/// <summary>
/// What the scenes' inspector wiring does, as small helpers for the scene setups: objects with their
/// place and parent, colliders, rigidbodies, button wiring and the scene's SoundManager.
/// </summary>
public static class Setup
{
	/// <summary>An object at local (x, y, z) under parent (a root object when parent is null).</summary>
	public static GameObject Obj(string name, float x = 0f, float y = 0f, float z = 0f, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent.transform, false);
		}
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	/// <summary>A BoxCollider of w × h (depth 1) on go.</summary>
	public static BoxCollider Box(GameObject go, float w = 1f, float h = 1f, bool trigger = false, bool enabled = true)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(w, h, 1f);
		box.isTrigger = trigger;
		box.enabled = enabled;
		return box;
	}

	public static Rigidbody Body(GameObject go)
	{
		return go.AddComponent<Rigidbody>();
	}

	/// <summary>A game script on go, enabled or not as the scene has it.</summary>
	public static T Script<T>(GameObject go, bool enabled = true) where T : MonoBehaviour
	{
		T script = go.AddComponent<T>();
		script.enabled = enabled;
		return script;
	}

	/// <summary>A tk2dButton on go that sends message (with arg, when it has one) to target.</summary>
	public static tk2dButton Button(GameObject go, GameObject target, string message, object arg = null, bool enabled = true)
	{
		tk2dButton button = go.GetComponent<tk2dButton>();
		button.targetObject = target;
		button.TouchUp = message;
		button.argument = arg;
		button.enabled = enabled;
		return button;
	}

	/// <summary>A UI Button on go whose onClick sends message (with arg) to target.</summary>
	public static UnityEngine.UI.Button UIButton(GameObject go, GameObject target, string message, object arg = null, bool interactable = true)
	{
		UnityEngine.UI.Button button = go.GetComponent<UnityEngine.UI.Button>();
		button.onClick.AddListener(() => target.SendMessage(message, arg));
		button.interactable = interactable;
		return button;
	}

	/// <summary>The pointer-down caller (an EventTrigger PointerDown entry): a press on go sends message to target.</summary>
	public static PointerDownCaller OnPress(GameObject go, GameObject target, string message, object arg = null)
	{
		PointerDownCaller caller = go.AddComponent<PointerDownCaller>();
		caller.target = target;
		caller.message = message;
		caller.argument = arg;
		return caller;
	}

	/// <summary>
	/// The flavour row front1..front6 under parent: each a UI Button (the pick, locked at start) and a
	/// pointer-down caller (the second press, which starts the bottle drag and outlives the Button
	/// that the pick destroys), both calling selBottle(n) on the level.
	/// </summary>
	public static void Fronts(GameObject parent, GameObject level, float y)
	{
		for (int i = 1; i < 7; i++)
		{
			GameObject front = Obj("front" + i, -3.5f + i, y, 0f, parent);
			UIButton(front, level, "selBottle", i, false);
			OnPress(front, level, "selBottle", i);
		}
	}

	/// <summary>The scene's SoundManager with its two sources and a named placeholder clip in every slot.</summary>
	public static SoundManager Sound()
	{
		GameObject go = Obj("SoundManager");
		SoundManager sound = go.AddComponent<SoundManager>();
		sound.effectSource = Obj("effectSource", 0f, 0f, 0f, go).GetComponent<AudioSource>();
		sound.loopSource = Obj("loopSource", 0f, 0f, 0f, go).GetComponent<AudioSource>();
		foreach (System.Reflection.FieldInfo field in typeof(SoundManager).GetFields())
		{
			if (field.FieldType == typeof(AudioClip))
			{
				field.SetValue(sound, new AudioClip(field.Name));
			}
		}
		sound.arrayOfCheerUps = new AudioClip[] { new AudioClip("cheer1"), new AudioClip("cheer2") };
		sound.arrayRandomSounds = new AudioClip[] { new AudioClip("random1"), new AudioClip("random2") };
		return sound;
	}
}

/// <summary>Stands in for an EventTrigger PointerDown entry: the press itself, not the click, calls the method.</summary>
public class PointerDownCaller : MonoBehaviour
{
	public GameObject target;
	public string message;
	public object argument;

	private void OnPointerDown()
	{
		target.SendMessage(message, argument);
	}
}
