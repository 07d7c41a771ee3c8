// Stand-in for iTween (Bob Berkebile / Pixelplacement): Hash, MoveTo, ScaleTo and RotateTo with a Hashtable of
// arguments, keys in any case: x, y, z, position, time, speed, delay, easetype, looptype, islocal, oncomplete,
// oncompletetarget. Unset axes keep their value; defaults are 1 s and easeOutExpo. The tween reads its start
// values when it first runs (the frame after the call, after its delay); a new move/scale/rotate on an object
// replaces the one of the same kind that is running there, as iTween does. oncomplete is sent by name with
// SendMessage to oncompletetarget (default: the tweened object) once at the end, or, for loops, at the end of
// every loop (each way for pingPong), as iTween does.
// A tween on an inactive object waits; one on a destroyed object stops quietly.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class iTween
{
	public enum EaseType { easeOutExpo, linear, easeOutSine, easeOutElastic }

	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Rotate }

	sealed class Run
	{
		public GameObject go;
		public Kind kind;
		public Dictionary<string, object> args;
		public float time = 1f, delay, speed;
		public EaseType ease = EaseType.easeOutExpo;
		public LoopType loop = LoopType.none;
		public bool local;
		public string oncomplete;
		public GameObject oncompleteTarget;
		public Vector3 from, to;
		public float createdAt;
		public bool killed, started, delayDone, back;
		public double delayElapsed, elapsed;
	}

	const double Eps = 1e-4;
	static readonly List<Run> runs = new List<Run>();

	static iTween()
	{
		Engine.Tick += Update;
		Engine.Cleared += runs.Clear;
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		if (args.Length % 2 != 0)
		{
			Debug.Log("Tween Error: Hash requires an even number of arguments!");
			return null;
		}
		for (int i = 0; i < args.Length - 1; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Add(target, Kind.Move, args);

	public static void ScaleTo(GameObject target, Hashtable args) => Add(target, Kind.Scale, args);

	public static void RotateTo(GameObject target, Hashtable args) => Add(target, Kind.Rotate, args);

	static void Add(GameObject target, Kind kind, Hashtable args)
	{
		if (target == null) throw new System.NullReferenceException("iTween: the target GameObject is null or destroyed");
		Run r = new Run { go = target, kind = kind, args = new Dictionary<string, object>(), createdAt = Time.time };
		if (args != null)
			foreach (DictionaryEntry e in args) r.args[e.Key.ToString().ToLowerInvariant()] = e.Value;
		if (r.args.ContainsKey("time")) r.time = Number(r.args["time"]);
		if (r.args.ContainsKey("delay")) r.delay = Number(r.args["delay"]);
		if (r.args.ContainsKey("speed")) r.speed = Number(r.args["speed"]);
		if (r.args.TryGetValue("easetype", out object ease)) r.ease = Parse(ease, EaseType.easeOutExpo);
		if (r.args.TryGetValue("looptype", out object loop)) r.loop = Parse(loop, LoopType.none);
		if (r.args.TryGetValue("islocal", out object isLocal)) r.local = isLocal is bool b && b;
		if (r.args.TryGetValue("oncomplete", out object message)) r.oncomplete = message as string;
		r.oncompleteTarget = r.args.TryGetValue("oncompletetarget", out object t) && t is GameObject g ? g : target;
		runs.Add(r);
	}

	static float Number(object v)
	{
		if (v is float f) return f;
		if (v is double d) return (float)d;
		if (v is int i) return i;
		return System.Convert.ToSingle(v, System.Globalization.CultureInfo.InvariantCulture);
	}

	static T Parse<T>(object v, T fallback) where T : struct
	{
		if (v is T value) return value;
		if (v is string s && System.Enum.TryParse(s, true, out T named)) return named;
		return fallback;
	}

	static void Update()
	{
		float dt = Time.deltaTime;
		float now = Time.time;
		foreach (Run r in runs.ToArray())
		{
			if (r.killed) continue;
			if (r.go == null) { r.killed = true; continue; }
			if (!r.go.activeInHierarchy || r.createdAt == now) continue;
			try { Step(r, dt); }
			catch (System.Exception e) { r.killed = true; Engine.Report(e); }
		}
		runs.RemoveAll(r => r.killed);
	}

	static void Step(Run r, double step)
	{
		if (!r.delayDone)
		{
			r.delayElapsed += step;
			if (r.delayElapsed < r.delay - Eps) return;
			r.delayDone = true;
			step = System.Math.Max(0.0, r.delayElapsed - r.delay);
		}
		if (!r.started) Begin(r);
		r.elapsed += step;
		while (r.elapsed >= r.time - Eps)
		{
			if (r.loop == LoopType.none || r.time <= Eps)
			{
				Set(r, r.to);
				r.killed = true;
				if (r.loop == LoopType.none) Complete(r);
				return;
			}
			r.elapsed = System.Math.Max(0.0, r.elapsed - r.time);
			if (r.loop == LoopType.pingPong) r.back = !r.back;
			Complete(r);
		}
		float u = (float)(r.elapsed / r.time);
		float k = Ease(r.ease, r.back ? 1f - u : u);
		Set(r, r.from + (r.to - r.from) * k);
	}

	// Reads the start values, works out the target and the time, and replaces the running tween of the same kind.
	static void Begin(Run r)
	{
		r.started = true;
		foreach (Run other in runs)
			if (other != r && !other.killed && other.started && other.go == r.go && other.kind == r.kind) other.killed = true;

		Transform tr = r.go.transform;
		if (r.kind == Kind.Move) r.from = r.local ? tr.localPosition : tr.position;
		else if (r.kind == Kind.Scale) r.from = tr.localScale;
		else
		{
			Vector3 e = r.local ? tr.localEulerAngles : tr.eulerAngles;
			r.from = new Vector3(Half(e.x), Half(e.y), Half(e.z));
		}

		Vector3 to = r.from;
		if (r.kind == Kind.Move && r.args.TryGetValue("position", out object p))
		{
			if (p is Vector3 v) to = v;
			else if (p is Transform pt) to = r.local ? pt.localPosition : pt.position;
		}
		if (r.args.TryGetValue("x", out object x)) to.x = Number(x);
		if (r.args.TryGetValue("y", out object y)) to.y = Number(y);
		if (r.args.TryGetValue("z", out object z)) to.z = Number(z);
		r.to = to;

		if (r.speed > 0f) r.time = (r.to - r.from).magnitude / r.speed;
	}

	static void Set(Run r, Vector3 v)
	{
		Transform tr = r.go.transform;
		if (r.kind == Kind.Move)
		{
			if (r.local) tr.localPosition = v;
			else tr.position = v;
		}
		else if (r.kind == Kind.Scale) tr.localScale = v;
		else if (r.local) tr.localRotation = Quaternion.Euler(v);
		else tr.rotation = Quaternion.Euler(v);
	}

	static void Complete(Run r)
	{
		if (string.IsNullOrEmpty(r.oncomplete) || r.oncompleteTarget == null) return;
		try { r.oncompleteTarget.SendMessage(r.oncomplete); }
		catch (System.Exception e) { Engine.Report(e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e); }
	}

	// An angle read back as 0..360 is taken in -180..180, so a swing to -5 from 5 goes the short way.
	static float Half(float a)
	{
		a %= 360f;
		if (a > 180f) a -= 360f;
		else if (a <= -180f) a += 360f;
		return a;
	}

	static float Ease(EaseType ease, float t)
	{
		if (t <= 0f) return 0f;
		if (t >= 1f) return 1f;
		switch (ease)
		{
			case EaseType.linear: return t;
			case EaseType.easeOutSine: return (float)System.Math.Sin(t * System.Math.PI / 2);
			case EaseType.easeOutElastic:
				return (float)(System.Math.Pow(2, -10 * t) * System.Math.Sin((t - 0.075) * 2 * System.Math.PI / 0.3) + 1);
			default: return (float)(1 - System.Math.Pow(2, -10 * t));    // easeOutExpo
		}
	}
}
