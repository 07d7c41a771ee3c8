// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform — objects by name, components (auto-added engine ones, RequireComponent), messages by
// name, Invoke, coroutines, the parent/child hierarchy with local and world pose.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal string objectName = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;

		public static bool operator ==(Object x, Object y) => Dead(x) ? Dead(y) : !Dead(y) && ReferenceEquals(x, y);
		public static bool operator !=(Object x, Object y) => !(x == y);
		public static implicit operator bool(Object exists) => !Dead(exists);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (!Dead(obj))
			{
				Engine.destroyQueue.Add(obj);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
			{
				go.transform.root.gameObject.keep = true;
			}
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject go = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = go.Clone(null);
			copy.name = go.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy as T ?? copy.GetComponent(original.GetType()) as T;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool keep;
		string tagName = "Untagged";

		public GameObject(string name)
		{
			objectName = name;
			Engine.objects.Add(this);
			Engine.knownNames.Add(name);
			Add(typeof(Transform));
		}

		public override string name
		{
			get { return objectName; }
			set { objectName = value; Engine.knownNames.Add(value); }
		}

		public string tag
		{
			get { return tagName; }
			// Any string is accepted here; Unity throws when the tag is not defined in the
			// project's tag list.
			set { tagName = value; }
		}

		public Transform transform => (Transform)components[0];

		public bool activeInHierarchy => activeSelf && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy);

		/// <summary>Sees only active objects. A name that no object of this scene ever had is made, at the origin.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (!go.destroyed && go.objectName == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			if (Engine.knownNames.Contains(name))
			{
				return null;
			}
			// Unity's Find returns null for any name it cannot find among active objects; this
			// stub returns null only for names it has seen and otherwise creates the object.
			return new GameObject(name);
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf)
			{
				return;
			}
			bool was = activeInHierarchy;
			if (!value)
			{
				Engine.Deactivating(this);
			}
			activeSelf = value;
			if (!was && activeInHierarchy)
			{
				Engine.Activated(this);
			}
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		internal Component GetComponent(Type type)
		{
			Component found = Existing(type);
			// Unity's GetComponent never adds anything and returns null when the component is
			// missing; here the types Engine.AutoAdded picks are added on demand, with Renderer
			// added as a SpriteRenderer.
			if (found == null && Engine.AutoAdded(type))
			{
				found = Add(type == typeof(Renderer) ? typeof(SpriteRenderer) : type);
			}
			return found;
		}

		internal Component Existing(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public bool TryGetComponent<T>(out T component)
		{
			component = (T)(object)Existing(typeof(T));
			return component != null;
		}

		public T[] GetComponents<T>()
		{
			return components.Where(c => !c.destroyed).OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)Add(typeof(T));
		}

		internal Component Add(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (Existing(req.type) == null)
				{
					Add(req.type);
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectRef = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		/// <summary>Sends to every script on this active object the method of that name, private ones too.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.Send(this, methodName, value))
			{
				Engine.Report(new Exception("SendMessage " + methodName + " has no receiver!"));
			}
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(objectName);
			copy.tagName = tagName;
			copy.activeSelf = activeSelf;
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Skip(1))
			{
				// Only components from this stub's assembly are copied, so game scripts on the
				// original are missing from the copy; Unity's Instantiate copies every component.
				if (!c.destroyed && c.GetType().Assembly == typeof(GameObject).Assembly)
				{
					Component cc = c.Copy();
					cc.gameObjectRef = copy;
					copy.components.Add(cc);
					Engine.Added(cc);
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Clone(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject gameObjectRef;

		public GameObject gameObject => gameObjectRef;

		public Transform transform => gameObjectRef.transform;

		public string tag => gameObjectRef.tag;

		public override string name
		{
			get { return gameObjectRef.name; }
			set { gameObjectRef.name = value; }
		}

		public T GetComponent<T>() => gameObjectRef.GetComponent<T>();

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;
		internal bool started;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (value == enabledFlag)
				{
					return;
				}
				// Only disabling calls anything here: setting enabled to true never calls
				// OnEnable, unlike Unity, which calls it when the object is active.
				if (!value && gameObject.activeInHierarchy)
				{
					Engine.Call(this, "OnDisable");
				}
				enabledFlag = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		public static void print(object message)
		{
			Engine.Print(message == null ? "Null" : message.ToString());
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Time.time + time });
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Pending p = new Engine.Pending { owner = this, routine = routine };
			Engine.StepRoutine(p);
			if (!p.done)
			{
				Engine.routines.Add(p);
			}
			return new Coroutine();
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position, scl = lossyScale;
			Quaternion rot = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				localScl = Divide(scl, p == null ? Vector3.one : p.lossyScale);
			}
		}

		public Vector3 lossyScale => parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl);

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRot.eulerAngles; }
			set { localRot = Quaternion.Euler(value); }
		}

		public Vector3 right => rotation * Vector3.right;

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

		public Vector3 InverseTransformPoint(Vector3 p) => Divide(Quaternion.Inverse(rotation) * (p - position), lossyScale);

		static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

		public void Translate(Vector3 translation) => position += rotation * translation;

		internal override Component Copy() => throw new InvalidOperationException();
	}
}
