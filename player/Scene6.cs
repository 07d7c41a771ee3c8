using UnityEngine;

/// <summary>Scene 6 as the Unity scene would hold it: only what the code cannot make by itself.</summary>
public static class Scene6
{
	public static void Build()
	{
	}
}
