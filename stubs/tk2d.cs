// Stand-in for 2D Toolkit (tk2dSprite, tk2dBaseSprite, tk2dSpriteCollectionData, tk2dButton,
// tk2dTextMesh). This project's tk2dButton names the method it sends on release in TouchUp; the scene
// gives its target and, for the buttons that pass one, the argument.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData
{
	/// <summary>The collection's sprite names; a sprite id is an index into them.</summary>
	public readonly List<string> spriteNames = new List<string>();

	public int GetSpriteIdByName(string name) => spriteNames.IndexOf(name);
}

public class tk2dBaseSprite : MonoBehaviour
{
	tk2dSpriteCollectionData collection = new tk2dSpriteCollectionData();

	public Color color { get; set; } = Color.white;

	public int SortingOrder { get; set; }

	public int spriteId { get; private set; }

	public tk2dSpriteCollectionData Collection => collection;

	public void SetSprite(int newSpriteId) => spriteId = newSpriteId;
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text { get; set; } = "";
}

public class tk2dButton : MonoBehaviour, IClickable
{
	public GameObject targetObject;

	/// <summary>The method sent to targetObject when a tap ends on the button.</summary>
	public string TouchUp;

	/// <summary>The scene's argument for the message, or null for none.</summary>
	public object argument;

	void IClickable.Click()
	{
		if (targetObject != null && !string.IsNullOrEmpty(TouchUp))
		{
			targetObject.SendMessage(TouchUp, argument);
		}
	}
}
