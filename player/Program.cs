/*
 * Runs the scene player from standard input: Main registers the scenes, loads scene 0, then hands
 * each line to Commands.Execute until input ends. Execute splits the line into words, skips blank
 * lines and lines starting with #, and dispatches on the first word, finding named objects through
 * Engine.FindAny and printing results through Engine.Print.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: plays the part of the Unity player. Registers the seven scenes, loads scene 0 and runs
/// frames, driven by commands read one a line from standard input.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Commands.Execute(line);
		}
	}
}

/// <summary>The player's commands: wait, tap, drag, press, move, release, key and show.</summary>
public static class Commands
{
	public static void Execute(string line)
	{
		// Empty entries are dropped, so runs of spaces collapse; a name is rebuilt with single
		// spaces between its words.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
		{
			return;
		}
		// Everything after the command word; with a bare command this is the empty string.
		string rest = string.Join(" ", words, 1, words.Length - 1);
		switch (words[0])
		{
		case "wait":
			Engine.Run(Number(rest));
			break;
		case "tap":
			WithObject(rest, Engine.Tap);
			break;
		case "press":
			WithObject(rest, Engine.Press);
			break;
		case "drag":
			if (words.Length < 4)
			{
				Engine.Print("usage: drag NAME X Y");
				break;
			}
			// The last two words are X and Y and the words between form the name, so "drag candy
			// bag 1 2" drags "candy bag" to (1, 2, 0).
			WithObject(string.Join(" ", words, 1, words.Length - 3), go => Engine.Drag(go, new Vector3(Number(words[words.Length - 2]), Number(words[words.Length - 1]), 0f)));
			break;
		case "move":
			Engine.Move(new Vector3(Number(words[1]), Number(words[2]), 0f));
			break;
		case "release":
			Engine.Release();
			break;
		case "key":
			if (rest == "escape")
			{
				Engine.Key(KeyCode.Escape);
			}
			else
			{
				Engine.Print("unknown key " + rest);
			}
			break;
		case "show":
			WithObject(rest, go => Engine.Print(Show(go)));
			break;
		default:
			Engine.Print("unknown command " + words[0]);
			break;
		}
	}

	static float Number(string text)
	{
		// The invariant culture makes "1.5" parse the same whatever the machine's locale; text
		// that is not a number throws FormatException.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static void WithObject(string name, Action<GameObject> action)
	{
		GameObject go = Engine.FindAny(name);
		if (go == null)
		{
			Engine.Print("no object named " + name);
			return;
		}
		action(go);
	}

	/// <summary>What the object shows: active, place, scale, rotation, colour, sprite, order and components.</summary>
	public static string Show(GameObject go)
	{
		Transform t = go.transform;
		// activeInHierarchy is false if the object or any of its parents is inactive.
		string text = go.name + ": active " + go.activeInHierarchy + ", position " + t.position + ", scale " + t.localScale + ", rotation " + t.eulerAngles;
		SpriteRenderer sr;
		if (go.TryGetComponent(out sr))
		{
			text += ", color " + sr.color + ", sprite " + (sr.sprite == null ? "none" : sr.sprite.name) + ", order " + sr.sortingOrder;
		}
		foreach (Component c in go.GetComponents<Component>())
		{
			Behaviour b = c as Behaviour;
			Collider col = c as Collider;
			// Collider does not derive from Behaviour, so it is checked on its own; other
			// components get no enabled state.
			text += "\n  " + c.GetType().Name + (b != null ? (b.enabled ? " (enabled)" : " (disabled)") : col != null ? (col.enabled ? " (enabled)" : " (disabled)") : "");
			if (c is UnityEngine.UI.Button button)
			{
				text += button.interactable ? " interactable" : " not interactable";
			}
			if (c is AudioSource audio)
			{
				text += " clip " + (audio.clip == null ? "none" : audio.clip.name) + (audio.isPlaying ? ", playing" : ", stopped");
			}
		}
		return text;
	}
}
