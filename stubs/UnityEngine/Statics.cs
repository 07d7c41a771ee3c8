// Stand-in for the Unity engine (UnityEngine): the static services the game calls — Input, Time,
// Debug, PlayerPrefs (in memory for the run), Application, Screen, Cursor, Gizmos, Resources
// (placeholder sprites under Resources/), and the attributes and yield instructions.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Input
	{
		internal static Vector3 pointer;
		internal static bool held, down, up;
		internal static KeyCode keyDown;
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition => pointer;

		/// <summary>
		/// Only button 0 is reported here; Unity also reports the right and middle buttons as 1 and
		/// 2.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && held;

		public static bool GetMouseButtonDown(int button) => button == 0 && down;

		public static bool GetMouseButtonUp(int button) => button == 0 && up;

		public static bool GetKeyDown(KeyCode key) => key == keyDown;

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
	}

	public static class Time
	{
		public static float deltaTime => Engine.Step;

		public static float time => Engine.time;
	}

	public static class Debug
	{
		/// <summary>The player is a release build.</summary>
		public static bool isDebugBuild => false;

		public static void Log(object message) => Engine.Print(message == null ? "Null" : message.ToString());
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
			Engine.Print("PlayerPrefs " + key + " = " + value);
		}
	}

	public static class Application
	{
		public static void LoadLevel(int index) => Engine.pendingScene = index;

		public static void OpenURL(string url) => Engine.Print("Open URL " + url);
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 640 by 960 here; Unity's Screen.width and Screen.height are properties that
		/// give the current screen size.
		/// </summary>
		public const int width = 640;
		public const int height = 960;

		public static bool fullScreen { get; set; }

		public static ScreenOrientation orientation { get; set; }
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	/// <summary>Editor drawing only: nothing is drawn.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public static class Resources
	{
		/// <summary>A sprite named after the placeholder at Resources/&lt;path&gt;.png, or null where there is none.</summary>
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(Engine.ResourcesFolder, path + ".png");
			if (typeof(T) != typeof(Sprite) || !File.Exists(file))
			{
				return null;
			}
			return new Sprite(Path.GetFileName(path)) as T;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}
}
