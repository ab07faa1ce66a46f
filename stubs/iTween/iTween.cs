// Stand-in for the iTween tweening asset: each tween is an iTween component added to the target
// GameObject that runs in Update over frames. Arguments come as a Hashtable from Hash(name, value, ...),
// names case-insensitive. Callbacks (onupdate, oncomplete) are method names sent with SendMessage to
// their *target GameObject or else to the tweened object. Only the members the game calls.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs each tween as a component added to the target that advances in Update. Launch reads the
/// argument table, and From variants set start and end at once and jump to the given value; other
/// tweens capture them on the first Update after the delay. Apply then eases between them and sends
/// onupdate, and a tween that does not loop sends oncomplete at its end and removes itself. Move,
/// Scale and Rotate write the transform, while Value only reports the number, color or vector.
/// </summary>
public class iTween : MonoBehaviour
{
	/// <summary>
	/// This stub knows only these five ease types, unlike iTween, which offers many more such as
	/// spring and easeInOutSine; here any other name falls back to easeOutExpo.
	/// </summary>
	public enum EaseType { linear, easeOutBack, easeInBack, easeOutExpo, easeOutQuart }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Rotate, Value }

	Kind kind;
	Hashtable args;
	bool local, realtime, begun, stopped, backwards;
	float time, delay, elapsed;
	EaseType ease;
	LoopType loop;
	object from, to; // Vector3 for Move/Scale/Rotate (euler angles); int, float, Color or Vector3 for Value

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, true); }
	public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, true); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value, false); }

	/// <summary>Stops and removes every tween running on the object.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tw in target.GetComponents<iTween>()) { tw.stopped = true; Destroy(tw); }
	}

	static void Launch(GameObject target, Hashtable args, Kind kind, bool isFrom)
	{
		iTween tw = target.AddComponent<iTween>();
		tw.args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		tw.kind = kind;
		tw.local = kind == Kind.Scale || tw.args["islocal"] is bool l && l;
		tw.realtime = tw.args["ignoretimescale"] is bool r && r;
		tw.time = tw.Num("time", 1f);
		tw.delay = tw.Num("delay", 0f);
		tw.ease = EnumArg(tw.args["easetype"], EaseType.easeOutExpo);
		tw.loop = EnumArg(tw.args["looptype"], LoopType.none);
		if (isFrom)
		{
			// From-variants jump to the given value now and tween back to where the object was.
			Vector3 here = tw.Current();
			tw.Begin(tw.Target(here), here);
			tw.Set((Vector3)tw.from);
		}
	}

	static T EnumArg<T>(object o, T fallback) where T : struct
	{
		if (o is T t) return t;
		return o is string s && Enum.TryParse(s, true, out T parsed) ? parsed : fallback;
	}

	float Num(string key, float fallback) { return args[key] == null ? fallback : Convert.ToSingle(args[key]); }

	void Begin(object a, object b)
	{
		from = a; to = b; begun = true;
		if (args["speed"] != null && a is Vector3 va && b is Vector3 vb) time = Vector3.Distance(va, vb) / Num("speed", 1f);
	}

	Vector3 Current()
	{
		Transform t = transform;
		if (kind == Kind.Scale) return t.localScale;
		if (kind == Kind.Rotate) return local ? t.localEulerAngles : t.eulerAngles;
		return local ? t.localPosition : t.position;
	}

	void Set(Vector3 v)
	{
		Transform t = transform;
		if (kind == Kind.Scale) t.localScale = v;
		else if (kind == Kind.Rotate) { if (local) t.localEulerAngles = v; else t.eulerAngles = v; }
		else if (local) t.localPosition = v;
		else t.position = v;
	}

	/// <summary>The end value: the whole-vector key (position/scale/rotation) or else x, y, z over the current value.</summary>
	Vector3 Target(Vector3 current)
	{
		object whole = args[kind == Kind.Move ? "position" : kind == Kind.Scale ? "scale" : "rotation"];
		if (whole is Vector3 v) return v;
		if (whole is Transform tr)
			return kind == Kind.Scale ? tr.localScale : kind == Kind.Rotate ? (local ? tr.localEulerAngles : tr.eulerAngles) : (local ? tr.localPosition : tr.position);
		return new Vector3(Num("x", current.x), Num("y", current.y), Num("z", current.z));
	}

	void Update()
	{
		if (stopped) return;
		float dt = realtime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delay > 0f)
		{
			delay -= dt;
			if (delay > 0f) return;
			dt = -delay;
		}
		if (!begun)
		{
			if (kind == Kind.Value) Begin(args["from"], args["to"]);
			else { Vector3 here = Current(); Begin(here, Target(here)); }
		}
		elapsed += dt;
		if (time <= 0f || loop == LoopType.none && elapsed >= time)
		{
			Apply(1f);
			stopped = true;
			Callback("oncomplete", args["oncompleteparams"]);
			Destroy(this);
			return;
		}
		if (elapsed >= time)
		{
			elapsed %= time;
			if (loop == LoopType.pingPong) backwards = !backwards;
		}
		float p = elapsed / time;
		Apply(backwards ? 1f - p : p);
	}

	void Apply(float p)
	{
		bool end = p >= 1f;
		float e = end ? 1f : Ease(p);
		object value = null;
		if (kind != Kind.Value)
		{
			Vector3 a = (Vector3)from, b = (Vector3)to;
			if (end) Set(b);
			else if (kind == Kind.Rotate) Set(new Vector3(a.x + Mathf.DeltaAngle(a.x, b.x) * e, a.y + Mathf.DeltaAngle(a.y, b.y) * e, a.z + Mathf.DeltaAngle(a.z, b.z) * e));
			else Set(Vector3.LerpUnclamped(a, b, e));
		}
		else if (from is Color ca) value = end ? to : Color.LerpUnclamped(ca, (Color)to, e);
		else if (from is Vector3 va) value = end ? to : Vector3.LerpUnclamped(va, (Vector3)to, e);
		else
		{
			// Numbers: ints stay ints (rounded), otherwise floats.
			float a = Convert.ToSingle(from), b = Convert.ToSingle(to), f = end ? b : a + (b - a) * e;
			value = from is int && to is int ? (object)(end ? (int)to : (int)Math.Round(f)) : f;
		}
		Callback("onupdate", kind == Kind.Value ? value : args["onupdateparams"]);
	}

	float Ease(float t)
	{
		const float s = 1.70158f;
		switch (ease)
		{
			case EaseType.easeOutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
			case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
			case EaseType.easeOutExpo: return 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeOutQuart: t = 1f - t; return 1f - t * t * t * t;
			default: return t;
		}
	}

	void Callback(string key, object value)
	{
		string method = args[key] as string;
		if (method == null) return;
		GameObject target = args[key + "target"] as GameObject ?? gameObject;
		if (target) target.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
	}
}
