using UnityEngine;

/// <summary>Scene 5 as the Unity scene would hold it: only what the code cannot make by itself.</summary>
public static class Scene5
{
	public static void Build()
	{
	}
}
