// Replacement for iTween, the Unity asset store's tweening plug-in, written from this game's calls:
// MoveTo, MoveBy, RotateTo, RotateBy, ScaleTo, ShakePosition and Stop, over the engine stand-in's
// simulated time. A tween is a behaviour on the tweened object. After its delay it starts from the
// object's current value and stops a running tween of the same kind there; it follows its ease curve,
// loops, or ends exactly on its target and then sends its oncomplete message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only these eight of iTween's ease curves exist here, so any other curve name cannot be
	/// parsed.
	/// </summary>
	public enum EaseType { linear, easeOutSine, easeOutBack, easeInOutBack, easeOutElastic, easeInOutElastic, easeInOutBounce, easeInOutExpo }

	public enum LoopType { none, loop, pingPong }

	string kind;
	bool by;
	Hashtable args;
	float delay;
	float time;
	double elapsed;
	bool running;
	Vector3[] points;

	// Keys are case-free; numbers may be int, float or double, enum values their names.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", false, args);
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		Launch(target, "move", true, args);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", false, args);
	}

	// In whole turns: 0.25 is 90 degrees.
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", true, args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", false, args);
	}

	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Launch(target, "shake", true, args);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.Remove();
	}

	static void Launch(GameObject target, string kind, bool by, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.by = by;
		tween.args = args;
		tween.delay = tween.Number("delay", 0);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (!running)
		{
			if (elapsed + 1e-6 < delay)
				return;
			elapsed -= delay;
			Begin();
		}
		double progress = time > 0 ? (elapsed + 1e-6) / time : 1;
		LoopType loop = (LoopType)Choice("looptype", LoopType.none);
		if (progress >= 1 && loop != LoopType.none)
		{
			elapsed -= time;
			progress -= 1;
			if (loop == LoopType.pingPong)
				Array.Reverse(points);
		}
		if (progress < 1)
		{
			Apply(Ease((float)progress));
			return;
		}
		Write(points[points.Length - 1]);
		Remove();
		if (args["oncomplete"] is string message)
			(args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
	}

	void Begin()
	{
		running = true;
		foreach (iTween other in gameObject.GetComponents<iTween>())
			if (other != this && other.running && other.kind == kind)
				other.Remove();
		Vector3 from = Read();
		if (kind == "shake")
			points = new[] { from };
		else if (args["path"] is Vector3[] path)
		{
			points = new Vector3[path.Length + 1];
			points[0] = from;
			path.CopyTo(points, 1);
		}
		else
			points = new[] { from, Target(from) };
		float length = 0;
		for (int i = 0; i + 1 < points.Length; i++)
			length += Vector3.Distance(points[i], points[i + 1]);
		time = args.ContainsKey("speed") ? length / Number("speed", 1) : Number("time", 1);
	}

	Vector3 Target(Vector3 from)
	{
		if (by)
			return from + Amount() * (kind == "rotate" ? 360 : 1);
		if (args["position"] is Vector3 position)
			return position;
		return new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
	}

	Vector3 Amount()
	{
		if (args["amount"] is Vector3 amount)
			return amount;
		return new Vector3(Number("x", 0), Number("y", 0), Number("z", 0));
	}

	// Along the points in turn; a shake is a random offset within its amount.
	void Apply(float eased)
	{
		// The random offset keeps its full size until the tween ends, unlike iTween's shake, which
		// shrinks as it runs.
		if (kind == "shake")
		{
			Vector3 amount = Amount();
			Write(points[0] + new Vector3(UnityEngine.Random.Range(-amount.x, amount.x), UnityEngine.Random.Range(-amount.y, amount.y), UnityEngine.Random.Range(-amount.z, amount.z)));
			return;
		}
		float place = eased * (points.Length - 1);
		int segment = Math.Max(0, Math.Min((int)Math.Floor(place), points.Length - 2));
		Write(points[segment] + (points[segment + 1] - points[segment]) * (place - segment));
	}

	Vector3 Read()
	{
		if (kind == "rotate")
			return transform.eulerAngles;
		if (kind == "scale")
			return transform.localScale;
		return Local() ? transform.localPosition : transform.position;
	}

	void Write(Vector3 value)
	{
		if (kind == "rotate")
			transform.eulerAngles = value;
		else if (kind == "scale")
			transform.localScale = value;
		else if (Local())
			transform.localPosition = value;
		else
			transform.position = value;
	}

	bool Local()
	{
		return args["islocal"] is bool local && local;
	}

	float Ease(float p)
	{
		const float back = 1.70158f;
		// With no easetype given, the stub moves linearly, where iTween's default curve is
		// easeOutExpo.
		switch ((EaseType)Choice("easetype", EaseType.linear))
		{
			case EaseType.easeOutSine:
				return (float)Math.Sin(p * Math.PI / 2);
			case EaseType.easeOutBack:
				p -= 1;
				return p * p * ((back + 1) * p + back) + 1;
			case EaseType.easeInOutBack:
				const float s = back * 1.525f;
				p *= 2;
				if (p < 1)
					return p * p * ((s + 1) * p - s) / 2;
				p -= 2;
				return (p * p * ((s + 1) * p + s) + 2) / 2;
			case EaseType.easeOutElastic:
				return (float)(Math.Pow(2, -10 * p) * Math.Sin((p - 0.075) * 2 * Math.PI / 0.3) + 1);
			case EaseType.easeInOutElastic:
				double q = 2 * p - 1, wave = Math.Sin((q - 0.1125) * 2 * Math.PI / 0.45);
				return (float)(q < 0 ? -0.5 * Math.Pow(2, 10 * q) * wave : 0.5 * Math.Pow(2, -10 * q) * wave + 1);
			case EaseType.easeInOutBounce:
				return p < 0.5f ? (1 - Bounce(1 - 2 * p)) / 2 : (1 + Bounce(2 * p - 1)) / 2;
			case EaseType.easeInOutExpo:
				return (float)(p < 0.5f ? Math.Pow(2, 20 * p - 10) / 2 : (2 - Math.Pow(2, 10 - 20 * p)) / 2);
		}
		return p;
	}

	static float Bounce(float p)
	{
		const float k = 7.5625f, d = 2.75f;
		if (p < 1 / d)
			return k * p * p;
		if (p < 2 / d)
		{
			p -= 1.5f / d;
			return k * p * p + 0.75f;
		}
		if (p < 2.5f / d)
		{
			p -= 2.25f / d;
			return k * p * p + 0.9375f;
		}
		p -= 2.625f / d;
		return k * p * p + 0.984375f;
	}

	float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	object Choice(string key, Enum otherwise)
	{
		object value = args[key] ?? otherwise;
		return value is string name ? Enum.Parse(otherwise.GetType(), name, true) : value;
	}

	void Remove()
	{
		running = false;
		enabled = false;
		Destroy(this);
	}
}
