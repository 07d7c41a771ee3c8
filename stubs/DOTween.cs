// Stand-in for DOTween (Demigiant), 1.x layout with DOTween43: the tweens the game calls
// (DOLocalMove, DOScale, DORotate, DOLocalRotate, DOLocalJump on Transform, DOColor on SpriteRenderer),
// their settings (SetEase, SetDelay, SetLoops, OnComplete) and control (DOKill, DOPause, DORestart,
// DOTween.Kill). Tweens advance by Time.deltaTime once a frame from the engine's Tick; a tween starts
// on the frame after it is created and reads its start values when it first runs, after its delay.
// OnComplete fires once, after the last loop (never for endless loops, never after a kill).
// A tween whose target was destroyed stops quietly. Default ease: OutQuad.
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease { Linear, OutQuad, OutSine, OutBack, InOutBack, OutElastic, InOutElastic, OutBounce, Flash }

	public enum LoopType { Restart, Incremental }

	public enum RotateMode { Fast, LocalAxisAdd, WorldAxisAdd }

	/// <summary>A running tween: what it changes (set by the shortcut that made it) and where it is.</summary>
	public abstract class Tween
	{
		internal object target;
		internal float duration;
		internal float delay;
		internal Ease ease = Ease.OutQuad;
		internal int loops = 1;                 // -1: for ever
		internal LoopType loopType = LoopType.Restart;
		internal TweenCallback onComplete;
		internal System.Action startup;         // reads the start values
		internal System.Action<float> apply;    // sets the value at k changes from the start (1 = at the end value)

		internal float createdAt;
		internal bool killed, paused, delayDone, started;
		internal double delayElapsed, elapsed;

		internal Tween() { }
	}

	public abstract class Tweener : Tween
	{
		internal Tweener() { }
	}

	public sealed class Sequence : Tween
	{
		internal Sequence() { }
	}

	public static class DOTween
	{
		const double Eps = 1e-4;
		static readonly List<Tween> tweens = new List<Tween>();

		static DOTween()
		{
			Engine.Tick += Update;
			Engine.Cleared += tweens.Clear;
		}

		/// <summary>Kills every tween whose target is targetOrId; with complete, sends it to its end first.</summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			int n = 0;
			foreach (Tween t in Of(targetOrId))
			{
				n++;
				if (complete && t.loops > 0)
				{
					if (!t.started) { t.started = true; t.startup(); }
					Finish(t);
				}
				t.killed = true;
			}
			return n;
		}

		internal static int Pause(object target)
		{
			int n = 0;
			foreach (Tween t in Of(target)) { t.paused = true; n++; }
			return n;
		}

		internal static int Restart(object target, bool includeDelay)
		{
			int n = 0;
			foreach (Tween t in Of(target))
			{
				if (t.started) t.apply(0f);
				t.elapsed = 0;
				t.delayElapsed = 0;
				t.delayDone = !includeDelay;
				t.paused = false;
				n++;
			}
			return n;
		}

		internal static T Add<T>(T t, object target, float duration) where T : Tween
		{
			t.target = target;
			t.duration = duration;
			t.createdAt = Time.time;
			tweens.Add(t);
			return t;
		}

		static List<Tween> Of(object target)
		{
			List<Tween> found = new List<Tween>();
			foreach (Tween t in tweens)
				if (!t.killed && ReferenceEquals(t.target, target)) found.Add(t);
			return found;
		}

		static void Update()
		{
			float dt = Time.deltaTime;
			float now = Time.time;
			foreach (Tween t in tweens.ToArray())
			{
				if (t.killed) continue;
				UnityEngine.Object o = t.target as UnityEngine.Object;
				if (o == null) { t.killed = true; continue; }
				if (t.paused || t.createdAt == now) continue;
				try { Step(t, dt); }
				catch (System.Exception e) { t.killed = true; Engine.Report(e); }
			}
			tweens.RemoveAll(t => t.killed);
		}

		static void Step(Tween t, double step)
		{
			if (!t.delayDone)
			{
				t.delayElapsed += step;
				if (t.delayElapsed < t.delay - Eps) return;
				t.delayDone = true;
				step = System.Math.Max(0.0, t.delayElapsed - t.delay);
			}
			if (!t.started) { t.started = true; t.startup(); }
			t.elapsed += step;
			if (t.loops > 0 && t.elapsed >= (double)t.duration * t.loops - Eps) { Finish(t); return; }
			if (t.duration <= 0f) { t.apply(1f); return; }
			int loop = (int)System.Math.Floor(t.elapsed / t.duration);
			float pos = (float)((t.elapsed - loop * (double)t.duration) / t.duration);
			t.apply((t.loopType == LoopType.Incremental ? loop : 0) + Eases.Evaluate(t.ease, pos));
		}

		// Puts the tween at its end value and calls OnComplete once.
		static void Finish(Tween t)
		{
			t.killed = true;
			t.apply(t.loopType == LoopType.Incremental ? t.loops : 1f);
			if (t.onComplete == null) return;
			try { t.onComplete(); }
			catch (System.Exception e) { Engine.Report(e); }
		}
	}

	/// <summary>The ease curves the game names (progress 0..1 to eased 0..1, overshooting where the curve does).</summary>
	internal static class Eases
	{
		const float Overshoot = 1.70158f;   // DOTween's default overshoot / amplitude

		internal static float Evaluate(Ease ease, float t)
		{
			if (t <= 0f) return 0f;
			if (t >= 1f) return 1f;
			switch (ease)
			{
				case Ease.OutQuad: return t * (2f - t);
				case Ease.OutSine: return (float)System.Math.Sin(t * System.Math.PI / 2);
				case Ease.OutBack: { float u = t - 1f; return u * u * ((Overshoot + 1f) * u + Overshoot) + 1f; }
				case Ease.InOutBack:
				{
					float s = Overshoot * 1.525f, u = t * 2f;
					if (u < 1f) return 0.5f * (u * u * ((s + 1f) * u - s));
					u -= 2f;
					return 0.5f * (u * u * ((s + 1f) * u + s) + 2f);
				}
				case Ease.OutElastic: return Elastic(t, 0.3f, false);
				case Ease.InOutElastic: return Elastic(t, 0.45f, true);
				case Ease.OutBounce: return Bounce(t);
				default: return t;    // Linear; Flash without flashes runs straight
			}
		}

		static float Elastic(float t, float period, bool inOut)
		{
			double a = Overshoot, s = period / (2 * System.Math.PI) * System.Math.Asin(1 / a), w = 2 * System.Math.PI / period;
			if (!inOut) return (float)(a * System.Math.Pow(2, -10 * t) * System.Math.Sin((t - s) * w) + 1);
			double u = t * 2 - 1;
			if (u < 0) return (float)(-0.5 * a * System.Math.Pow(2, 10 * u) * System.Math.Sin((u - s) * w));
			return (float)(0.5 * a * System.Math.Pow(2, -10 * u) * System.Math.Sin((u - s) * w) + 1);
		}

		static float Bounce(float t)
		{
			const float k = 7.5625f, d = 2.75f;
			if (t < 1f / d) return k * t * t;
			if (t < 2f / d) { t -= 1.5f / d; return k * t * t + 0.75f; }
			if (t < 2.5f / d) { t -= 2.25f / d; return k * t * t + 0.9375f; }
			t -= 2.625f / d;
			return k * t * t + 0.984375f;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }

		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			t.loops = loops < 0 ? -1 : loops == 0 ? 1 : loops;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loopType = loopType;
			return t.SetLoops(loops);
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
	}

	public static class ShortcutExtensions
	{
		public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

		public static int DOPause(this Component target) => DOTween.Pause(target);

		public static int DORestart(this Component target, bool includeDelay = true) => DOTween.Restart(target, includeDelay);

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			TweenerCore<Vector3, Vector3, VectorOptions> t = new TweenerCore<Vector3, Vector3, VectorOptions>();
			Vector3 start = default(Vector3);
			t.startup = () => start = target.localPosition;
			t.apply = k => target.localPosition = Snap(start + (endValue - start) * k, snapping);
			return DOTween.Add(t, target, duration);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
		{
			TweenerCore<Vector3, Vector3, VectorOptions> t = new TweenerCore<Vector3, Vector3, VectorOptions>();
			Vector3 start = default(Vector3);
			t.startup = () => start = target.localScale;
			t.apply = k => target.localScale = start + (endValue - start) * k;
			return DOTween.Add(t, target, duration);
		}

		public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, endValue, duration, mode, false);
		}

		public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, endValue, duration, mode, true);
		}

		/// <summary>Moves to endValue (local) in numJumps arcs of jumpPower height; the ease runs over the whole jump.</summary>
		public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			Sequence s = new Sequence();
			Vector3 start = default(Vector3);
			int jumps = numJumps < 1 ? 1 : numJumps;
			s.startup = () => start = target.localPosition;
			s.apply = k =>
			{
				Vector3 p = start + (endValue - start) * k;
				float u = k * jumps;
				u -= (float)System.Math.Floor(u);
				p.y += jumpPower * 4f * u * (1f - u);
				target.localPosition = Snap(p, snapping);
			};
			return DOTween.Add(s, target, duration);
		}

		// Fast: from the current euler angles to endValue the short way round on each axis.
		// LocalAxisAdd / WorldAxisAdd: endValue is an amount added about the local / world axes.
		static TweenerCore<Quaternion, Vector3, QuaternionOptions> Rotate(Transform target, Vector3 endValue, float duration, RotateMode mode, bool local)
		{
			TweenerCore<Quaternion, Vector3, QuaternionOptions> t = new TweenerCore<Quaternion, Vector3, QuaternionOptions>();
			Quaternion startRot = Quaternion.identity;
			Vector3 from = default(Vector3);
			Vector3 change = endValue;
			t.startup = () =>
			{
				startRot = local ? target.localRotation : target.rotation;
				if (mode != RotateMode.Fast) return;
				from = local ? target.localEulerAngles : target.eulerAngles;
				change = new Vector3(Shortest(endValue.x - from.x), Shortest(endValue.y - from.y), Shortest(endValue.z - from.z));
			};
			t.apply = k =>
			{
				Quaternion q;
				if (mode == RotateMode.Fast) q = Quaternion.Euler(from + change * k);
				else if (mode == RotateMode.LocalAxisAdd) q = startRot * Quaternion.Euler(change * k);
				else q = Quaternion.Euler(change * k) * startRot;
				if (local) target.localRotation = q;
				else target.rotation = q;
			};
			return DOTween.Add(t, target, duration);
		}

		static float Shortest(float d)
		{
			d %= 360f;
			if (d > 180f) d -= 360f;
			else if (d < -180f) d += 360f;
			return d;
		}

		static Vector3 Snap(Vector3 v, bool snapping)
		{
			if (!snapping) return v;
			return new Vector3((float)System.Math.Round(v.x), (float)System.Math.Round(v.y), (float)System.Math.Round(v.z));
		}
	}

	public static class ShortcutExtensions43
	{
		public static TweenerCore<Color, Color, ColorOptions> DOColor(this SpriteRenderer target, Color endValue, float duration)
		{
			TweenerCore<Color, Color, ColorOptions> t = new TweenerCore<Color, Color, ColorOptions>();
			Color start = default(Color);
			t.startup = () => start = target.color;
			t.apply = k => target.color = new Color(
				start.r + (endValue.r - start.r) * k, start.g + (endValue.g - start.g) * k,
				start.b + (endValue.b - start.b) * k, start.a + (endValue.a - start.a) * k);
			return DOTween.Add(t, target, duration);
		}
	}
}

namespace DG.Tweening.Core
{
	public sealed class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
	{
		internal TweenerCore() { }
	}
}

namespace DG.Tweening.Plugins
{
	// Only named by a using directive in the game; the namespace has to exist.
	internal static class PluginsNamespace { }
}

namespace DG.Tweening.Plugins.Options
{
	public struct VectorOptions { }

	public struct QuaternionOptions { }

	public struct ColorOptions { }
}
