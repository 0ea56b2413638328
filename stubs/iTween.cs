// Stand-in for iTween: a small working replacement for the calls and keys the game's scripts use.
// A tween goes from the current value to the target over "time" after "delay", in scaled time
// unless "ignoretimescale"; time 0 applies at once. Ease types are accepted and run linear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs tweens as plain objects held in one static list and advanced only when Tick is called each
/// frame, unlike iTween, which adds a component to the target GameObject that updates itself.
/// </summary>
public class iTween
{
	public enum LoopType { none, loop, pingPong }

	static readonly List<iTween> tweens = new List<iTween>();

	readonly GameObject target;
	readonly string kind;
	readonly Hashtable args;
	readonly float time;
	float wait, elapsed;
	bool started, backward;
	Action<float> apply;

	iTween(GameObject target, string kind, Hashtable args)
	{
		this.target = target;
		this.kind = kind;
		this.args = args;
		time = Number("time", 1);
		wait = Number("delay", 0);
	}

	/// <summary>Keys are read in any case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Add(target, "rotate", args); }
	public static void RotateAdd(GameObject target, Hashtable args) { Add(target, "rotateadd", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "scale", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Add(target, "value", args); }
	public static void AudioTo(GameObject target, Hashtable args) { Add(target, "audio", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Add(target, "fade", args); }

	public static void Stop(GameObject target) { tweens.RemoveAll(t => t.target == target); }

	internal static void Clear() { tweens.Clear(); }

	static void Add(GameObject target, string kind, Hashtable args)
	{
		var tween = new iTween(target, kind, args);
		if (tween.wait <= 0)
		{
			tween.Begin();
			if (tween.time <= 0)
			{
				tween.apply(1);
				return;
			}
		}
		tweens.Add(tween);
	}

	internal static void Tick(float scaledDelta)
	{
		foreach (iTween t in tweens.ToArray())
		{
			if (!t.target || !tweens.Contains(t))
			{
				tweens.Remove(t);
				continue;
			}
			float dt = t.args.ContainsKey("ignoretimescale") && (bool)t.args["ignoretimescale"] ? Engine.Frame : scaledDelta;
			if (!t.started)
			{
				t.wait -= dt;
				if (t.wait > 1e-5f)
					continue;
				t.Begin();
				t.elapsed = -t.wait;
			}
			else
				t.elapsed += dt;
			float p = t.time <= 0 ? 1 : Mathf.Clamp01(t.elapsed / t.time);
			t.apply(t.backward ? 1 - p : p);
			if (t.elapsed < t.time - 1e-5f)
				continue;
			// Only pingPong repeats here; a tween with looptype loop ends after one run, unlike
			// iTween, which restarts it.
			if (t.args["looptype"] is LoopType loop && loop == LoopType.pingPong)
			{
				t.backward = !t.backward;
				t.elapsed = 0;
			}
			else
				tweens.Remove(t);
		}
	}

	float Number(string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	/// <summary>The target vector: the key's vector (or transform, or rotation), else x, y, z over the current value.</summary>
	Vector3 Goal(string key, Vector3 current, bool local)
	{
		object v = args[key];
		if (v is Vector3 vector)
			return vector;
		if (v is Transform tf)
			return key == "position" ? (local ? tf.localPosition : tf.position) : (local ? tf.localEulerAngles : tf.eulerAngles);
		if (v is Quaternion q)
			return q.eulerAngles;
		return new Vector3(Number("x", current.x), Number("y", current.y), Number("z", current.z));
	}

	/// <summary>Starts after the delay: the current value is taken, and a running tween of the same kind on the object stops.</summary>
	void Begin()
	{
		started = true;
		tweens.RemoveAll(t => t != this && t.started && t.target == target && t.kind == kind);
		Transform tf = target.transform;
		bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
		switch (kind)
		{
		case "move":
			Vector3 from = local ? tf.localPosition : tf.position;
			Action<Vector3> set = v => { if (local) tf.localPosition = v; else tf.position = v; };
			if (args["path"] is Vector3[] path)
			{
				Vector3[] points = new[] { from }.Concat(path).ToArray();
				float length = 0;
				for (int i = 1; i < points.Length; i++)
					length += Vector3.Distance(points[i - 1], points[i]);
				// The path is followed along straight segments at constant speed, where iTween
				// moves along a curve through the points.
				apply = p => set(Along(points, length * p));
			}
			else
			{
				Vector3 to = Goal("position", from, local);
				apply = p => set(Vector3.Lerp(from, to, p));
			}
			break;
		case "rotate":
		case "rotateadd":
			Vector3 start = local ? tf.localEulerAngles : tf.eulerAngles;
			Vector3 delta = kind == "rotateadd" ? new Vector3(Number("x", 0), Number("y", 0), Number("z", 0)) : Goal("rotation", start, local);
			if (kind == "rotate")
				delta = new Vector3(Mathf.DeltaAngle(start.x, delta.x), Mathf.DeltaAngle(start.y, delta.y), Mathf.DeltaAngle(start.z, delta.z));
			if (kind == "rotateadd")
				local = true;
			apply = p => { Vector3 e = start + delta * p; if (local) tf.localEulerAngles = e; else tf.eulerAngles = e; };
			break;
		case "scale":
			Vector3 scale = tf.localScale, goal = Goal("scale", scale, true);
			apply = p => tf.localScale = Vector3.Lerp(scale, goal, p);
			break;
		case "value":
			float a = Number("from", 0), b = Number("to", 0);
			GameObject receiver = args["onupdatetarget"] as GameObject ?? target;
			string method = args["onupdate"] as string;
			apply = p => { if (method != null) receiver.SendMessage(method, Mathf.Lerp(a, b, p)); };
			break;
		case "audio":
			AudioSource source = target.GetComponent<AudioSource>();
			float volume = source ? source.volume : 0, loud = Number("volume", volume);
			apply = p => { if (source) source.volume = Mathf.Lerp(volume, loud, p); };
			break;
		case "fade":
			Graphic graphic = target.GetComponent<Graphic>();
			float alpha = graphic ? graphic.color.a : 0, clear = Number("alpha", alpha);
			apply = p => { if (graphic) { Color c = graphic.color; c.a = Mathf.Lerp(alpha, clear, p); graphic.color = c; } };
			break;
		}
	}

	static Vector3 Along(Vector3[] points, float distance)
	{
		for (int i = 1; i < points.Length; i++)
		{
			float leg = Vector3.Distance(points[i - 1], points[i]);
			if (distance <= leg && leg > 0)
				return Vector3.Lerp(points[i - 1], points[i], distance / leg);
			distance -= leg;
		}
		return points[points.Length - 1];
	}
}
