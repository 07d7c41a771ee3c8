// Stand-in for the Unity engine (UnityEngine): the player loop itself. Not a Unity type — the
// stand-in's own API for the player and the tests: scenes by index, fixed 0.02 s frames, the
// messages (Awake, Start, Update, LateUpdate, OnDisable, mouse and trigger messages), Invoke and
// coroutines, the pointer, printed output and the exceptions the frame loop printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances time by exactly this step; in Unity the time from frame to frame
		/// varies.
		/// </summary>
		public const float Step = 0.02f;

		internal static float time;
		static int frame;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<string> knownNames = new HashSet<string>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Pending> routines = new List<Pending>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static Camera camera;
		internal static int? pendingScene;
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static bool loading;
		static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		// The pointer: what was pressed, what is pending for the next frame.
		static GameObject pressed;
		static Component pressedCollider;
		static bool pressPending, releasePending, moved;

		/// <summary>Raised once a frame after Invoke and coroutines: the tween engines run here.</summary>
		internal static event Action Tick;

		/// <summary>Raised by Reset: the tween engines and ad stand-ins forget everything.</summary>
		internal static event Action Cleared;

		/// <summary>Every printed line, in order.</summary>
		public static readonly List<string> Lines = new List<string>();

		/// <summary>The exceptions and errors the frame loop printed.</summary>
		public static readonly List<string> Errors = new List<string>();

		public static Action<string> Output = Console.WriteLine;

		public static int CurrentScene { get; private set; } = -1;

		/// <summary>Where Resources.Load finds its placeholders: the Resources folder of the checkout.</summary>
		public static string ResourcesFolder = FindResources();

		static string FindResources([System.Runtime.CompilerServices.CallerFilePath] string source = "")
		{
			foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory(), Path.GetDirectoryName(source) })
			{
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					if (Directory.Exists(Path.Combine(d.FullName, "Resources")) && File.Exists(Path.Combine(d.FullName, "stubs", "Stubs.csproj")))
					{
						return Path.Combine(d.FullName, "Resources");
					}
				}
			}
			return Path.Combine(Directory.GetCurrentDirectory(), "Resources");
		}

		public static void Print(string line)
		{
			Lines.Add(line);
			Output?.Invoke(line);
		}

		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null)
			{
				e = e.InnerException;
			}
			string text = e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace;
			Errors.Add(text);
			Print(text);
		}

		public static void RegisterScene(int index, Action setup) => scenes[index] = setup;

		/// <summary>A fresh start: no objects, time 0, no input, no PlayerPrefs, no output.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
			}
			objects.Clear();
			knownNames.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			routines.Clear();
			scripts.Clear();
			touching.Clear();
			camera = null;
			pendingScene = null;
			time = 0f;
			frame = 0;
			pressed = null;
			pressPending = releasePending = false;
			Input.held = Input.down = Input.up = false;
			Input.keyDown = KeyCode.None;
			Input.axes.Clear();
			PlayerPrefs.ints.Clear();
			Random.rng = new System.Random(1);
			Lines.Clear();
			Errors.Clear();
			CurrentScene = -1;
			Cleared?.Invoke();
		}

		/// <summary>Loads scene index now: every object but the kept ones goes, then the scene's setup runs.</summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.keep)
				{
					if (go.activeInHierarchy)
					{
						Deactivating(go);
					}
					Remove(go);
				}
			}
			knownNames.Clear();
			foreach (GameObject go in objects)
			{
				knownNames.Add(go.name);
			}
			touching.Clear();
			pressed = null;
			Input.held = false;
			CurrentScene = index;
			GameObject cam = new GameObject("Main Camera");
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(0f, 0f, -10f);
			camera = cam.AddComponent<Camera>();
			Print("Scene " + index + " loaded");
			loading = true;
			try
			{
				scenes[index]();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					Activated(go);
				}
			}
		}

		// ---- Components and messages -------------------------------------------------------------

		/// <summary>Engine and plug-in components the scene would have held are added on GetComponent.</summary>
		internal static bool AutoAdded(Type type)
		{
			// Unlike Unity, where GetComponent gives null for a component the object lacks, engine
			// and plug-in components that pass this test are created on demand; colliders,
			// rigidbodies and Transform are not created this way.
			return type.Assembly == typeof(Engine).Assembly && !type.IsAbstract && type != typeof(Transform) && typeof(Component).IsAssignableFrom(type)
				&& !typeof(Collider).IsAssignableFrom(type) && !typeof(Collider2D).IsAssignableFrom(type) && type != typeof(Rigidbody) && type != typeof(Rigidbody2D);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null)
			{
				return;
			}
			scripts.Add(mb);
			if (!loading && mb.gameObject.activeInHierarchy)
			{
				Awake(mb);
			}
		}

		static void Awake(MonoBehaviour mb)
		{
			if (!mb.awoken && !mb.destroyed)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
		}

		/// <summary>
		/// Activation here calls only Awake and sends no OnEnable message; Unity calls OnEnable
		/// right after Awake and again on every reactivation.
		/// </summary>
		internal static void Activated(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour mb)
				{
					Awake(mb);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					Activated(child.gameObject);
				}
			}
		}

		internal static void Deactivating(GameObject go)
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (c is Behaviour b && b.enabledFlag && (!(c is MonoBehaviour mb) || mb.awoken))
				{
					Call(b, "OnDisable");
				}
			}
			routines.RemoveAll(p => p.owner.gameObject == go);
			foreach (Transform child in go.transform.children.ToArray())
			{
				Deactivating(child.gameObject);
			}
		}

		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] Methods(Type type, string name)
		{
			if (!methodCache.TryGetValue((type, name), out MethodInfo[] found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1));
				}
				methodCache[(type, name)] = found = list.ToArray();
			}
			return found;
		}

		/// <summary>Calls the message on one script, catching and printing what it throws.</summary>
		internal static bool Call(Component target, string name, object arg = null, bool hasArg = false)
		{
			if (!(target is MonoBehaviour) || target.destroyed)
			{
				return false;
			}
			MethodInfo[] ms = Methods(target.GetType(), name);
			if (ms.Length == 0)
			{
				return false;
			}
			MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == (hasArg ? 1 : 0)) ?? ms[0];
			int n = m.GetParameters().Length;
			if (n == 1 && !hasArg)
			{
				Report(new Exception("Failed to call function " + name + " of class " + target.GetType().Name + ": calling function " + name + " with no parameters but the function requires 1."));
				return true;
			}
			try
			{
				m.Invoke(target, n == 1 ? new[] { Convert(arg, m.GetParameters()[0].ParameterType) } : null);
			}
			catch (Exception e)
			{
				Report(e);
			}
			return true;
		}

		static object Convert(object arg, Type type)
		{
			if (arg != null && !type.IsInstanceOfType(arg) && arg is IConvertible)
			{
				return System.Convert.ChangeType(arg, type);
			}
			return arg;
		}

		/// <summary>SendMessage: every script on the active object, disabled ones too.</summary>
		internal static bool Send(GameObject go, string name, object arg)
		{
			bool received = false;
			if (go.destroyed || !go.activeInHierarchy)
			{
				return false;
			}
			foreach (Component c in go.components.ToArray())
			{
				received |= Call(c, name, arg, arg != null);
			}
			return received;
		}

		// ---- The frame ---------------------------------------------------------------------------

		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
			public IEnumerator routine;
			public bool done;
			public int frame;
		}

		internal static void StepRoutine(Pending p)
		{
			try
			{
				if (!p.routine.MoveNext())
				{
					p.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				p.done = true;
				Report(e);
				return;
			}
			// Anything yielded other than WaitForSeconds, another coroutine included, waits just
			// one frame here; Unity waits for a yielded coroutine to finish.
			p.due = p.routine.Current is WaitForSeconds w ? time + w.seconds : time;
			p.frame = frame;
		}

		static bool Alive(MonoBehaviour mb) => !mb.destroyed && !mb.gameObject.destroyed;

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / Step);
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			time += Step;
			frame++;
			foreach (MonoBehaviour mb in scripts.ToArray())
			{
				if (!mb.started && mb.awoken && mb.enabledFlag && Alive(mb) && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			Pointer();
			foreach (MonoBehaviour mb in scripts.ToArray())
			{
				if (mb.started && mb.enabledFlag && Alive(mb) && mb.gameObject.activeInHierarchy)
				{
					Call(mb, "Update");
				}
			}
			foreach (Pending p in invokes.ToArray())
			{
				if (time + 1e-4f >= p.due)
				{
					invokes.Remove(p);
					if (Alive(p.owner))
					{
						Call(p.owner, p.method);
					}
				}
			}
			foreach (Pending p in routines.ToArray())
			{
				if (!Alive(p.owner))
				{
					routines.Remove(p);
				}
				else if (p.routine.Current is WaitForSeconds ? time + 1e-4f >= p.due : frame > p.frame)
				{
					StepRoutine(p);
					if (p.done)
					{
						routines.Remove(p);
					}
				}
			}
			Tick?.Invoke();
			foreach (MonoBehaviour mb in scripts.ToArray())
			{
				if (mb.started && mb.enabledFlag && Alive(mb) && mb.gameObject.activeInHierarchy)
				{
					Call(mb, "LateUpdate");
				}
			}
			// Triggers are tested here, after LateUpdate, once per frame, and no FixedUpdate
			// message is sent; Unity runs FixedUpdate and the trigger messages in its physics step
			// before Update.
			Triggers();
			Input.down = Input.up = false;
			Input.keyDown = KeyCode.None;
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in queue)
				{
					if (o.destroyed)
					{
						continue;
					}
					if (o is GameObject go)
					{
						if (go.activeInHierarchy)
						{
							Deactivating(go);
						}
						Remove(go);
					}
					else if (o is Component c && !(c is Transform))
					{
						if (c is Behaviour b && b.enabledFlag && c.gameObject.activeInHierarchy && (!(c is MonoBehaviour mb) || mb.awoken))
						{
							Call(b, "OnDisable");
						}
						c.destroyed = true;
						c.gameObject.components.Remove(c);
						if (c is MonoBehaviour m)
						{
							scripts.Remove(m);
						}
					}
				}
			}
			if (pendingScene.HasValue)
			{
				int next = pendingScene.Value;
				pendingScene = null;
				LoadScene(next);
			}
		}

		/// <summary>
		/// Removal here sends no OnDestroy message; Unity calls OnDestroy on each destroyed script
		/// that had awoken.
		/// </summary>
		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
			{
				Remove(child.gameObject);
			}
			go.destroyed = true;
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour mb)
				{
					scripts.Remove(mb);
				}
			}
			go.transform.parentTransform?.children.Remove(go.transform);
			objects.Remove(go);
		}

		// ---- Pointer, keys and axes --------------------------------------------------------------

		static void PointAt(Vector3 world)
		{
			Input.pointer = camera.WorldToScreenPoint(new Vector3(world.x, world.y, 0f));
		}

		/// <summary>Puts the pointer on the object and presses; runs one frame. An object shrunk to nothing is not hit.</summary>
		public static void Press(GameObject go)
		{
			// There is no raycast: the object is hit even where another covers it or it lies off
			// screen, and only a zero x or y scale misses; Unity finds what the pointer hits by
			// raycasting.
			PointAt(go.transform.position);
			Vector3 scale = go.transform.lossyScale;
			pressed = scale.x == 0f || scale.y == 0f ? null : go;
			pressPending = true;
			moved = false;
			Frame();
		}

		/// <summary>Moves the pressed pointer to the world point over five frames.</summary>
		public static void Move(Vector3 world)
		{
			Vector3 from = camera.ScreenToWorldPoint(Input.pointer);
			for (int i = 1; i <= 5; i++)
			{
				PointAt(Vector3.Lerp(from, world, i / 5f));
				moved = true;
				Frame();
			}
		}

		/// <summary>Releases the pointer; runs one frame.</summary>
		public static void Release()
		{
			releasePending = true;
			Frame();
		}

		public static void Tap(GameObject go)
		{
			Press(go);
			Release();
		}

		public static void Drag(GameObject go, Vector3 world)
		{
			Press(go);
			Move(world);
			Release();
		}

		/// <summary>The key is down for the next frame; runs it.</summary>
		public static void Key(KeyCode key)
		{
			Input.keyDown = key;
			Frame();
		}

		public static void Axis(string name, float value) => Input.axes[name] = value;

		/// <summary>By name, inactive objects included: for the player's commands and the tests.</summary>
		public static GameObject FindAny(string name)
		{
			return objects.FirstOrDefault(go => !go.destroyed && go.name == name && go.activeInHierarchy) ?? objects.FirstOrDefault(go => !go.destroyed && go.name == name);
		}

		static Component EnabledCollider(GameObject go)
		{
			foreach (Component c in go.components)
			{
				if (!c.destroyed && ((c is Collider col && col.enabled) || (c is Collider2D c2 && c2.enabledFlag)))
				{
					return c;
				}
			}
			return null;
		}

		static void ToScripts(GameObject go, string message)
		{
			foreach (Component c in go.components.ToArray())
			{
				Call(c, message);
			}
		}

		static void Pointer()
		{
			if (pressPending)
			{
				pressPending = false;
				Input.held = Input.down = true;
				pressedCollider = null;
				if (pressed != null && !pressed.destroyed && pressed.activeInHierarchy)
				{
					// OnPointerDown goes as a message by name to every script on the object,
					// disabled ones too, with no argument; Unity's event system calls it only
					// through IPointerDownHandler, passing event data.
					Send(pressed, "OnPointerDown", null);
					pressedCollider = EnabledCollider(pressed);
					if (pressedCollider != null)
					{
						ToScripts(pressed, "OnMouseDown");
					}
				}
				return;
			}
			if (releasePending)
			{
				releasePending = false;
				Input.held = false;
				Input.up = true;
				GameObject go = pressed;
				pressed = null;
				if (go == null || go.destroyed)
				{
					return;
				}
				if (pressedCollider != null && !pressedCollider.destroyed)
				{
					ToScripts(go, "OnMouseUp");
				}
				if (!moved && go.activeInHierarchy)
				{
					Tapped(go);
				}
				return;
			}
			if (Input.held && pressed != null && !pressed.destroyed && pressedCollider != null && !pressedCollider.destroyed)
			{
				ToScripts(pressed, "OnMouseDrag");
			}
		}

		/// <summary>A press and release on the same object: its enabled buttons fire.</summary>
		static void Tapped(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is IClickable button && !c.destroyed && ((Behaviour)c).enabledFlag)
				{
					button.Click();
				}
			}
		}

		// ---- Triggers ----------------------------------------------------------------------------

		static bool HasBody(Transform t)
		{
			for (; t != null; t = t.parentTransform)
			{
				if (t.gameObject.Existing(typeof(Rigidbody)) != null)
				{
					return true;
				}
			}
			return false;
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		static void Triggers()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject go in objects)
			{
				if (go.destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.components)
				{
					if (c is BoxCollider box && box.enabled && !box.destroyed)
					{
						boxes.Add(box);
					}
				}
			}
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			List<(BoxCollider, BoxCollider, string)> events = new List<(BoxCollider, BoxCollider, string)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					// Only enabled 3D box colliders meet here, as axis-aligned boxes with rotation
					// left out; 2D colliders and other shapes raise no trigger messages, whereas
					// Unity tests the real shapes and sends OnTriggerEnter2D and its kin for 2D
					// colliders.
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !(HasBody(a.transform) || HasBody(b.transform)) || !Overlap(a.WorldBox(), b.WorldBox()))
					{
						continue;
					}
					now.Add((a, b));
					events.Add((a, b, touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter"));
				}
			}
			foreach ((BoxCollider a, BoxCollider b) in touching)
			{
				if (!now.Contains((a, b)) && boxes.Contains(a) && boxes.Contains(b))
				{
					events.Add((a, b, "OnTriggerExit"));
				}
			}
			touching.Clear();
			touching.UnionWith(now);
			foreach ((BoxCollider a, BoxCollider b, string message) in events)
			{
				foreach (Component c in a.gameObject.components.ToArray())
				{
					Call(c, message, b, true);
				}
				foreach (Component c in b.gameObject.components.ToArray())
				{
					Call(c, message, a, true);
				}
			}
		}
	}

	/// <summary>Engine-side: a component that a tap (press and release on its object) fires.</summary>
	internal interface IClickable
	{
		void Click();
	}
}
