// Stand-in for iTween (the tweening asset): Hash, MoveTo, MoveAdd, ScaleTo, RotateTo, Stop and the
// EaseType and LoopType enums. Each call adds an iTween component to the target, which tweens the
// transform frame by frame in Update with Time.deltaTime.
// Keys (matched without case, numbers taken as floats): x, y, z, position, rotation, path (world
// points, followed as a Catmull-Rom curve, from the current position when it is not the first
// point), time (default 1 s), speed (units a second; gives the time from the distance), delay,
// easetype (an EaseType or its name; default easeOutExpo), looptype (none, loop, pingPong),
// onstart/oncomplete with onstarttarget/oncompletetarget (default: the tweened object) and
// onstartparams/oncompleteparams: called by SendMessage(name, params, DontRequireReceiver).
// MoveTo and RotateTo work in world space, MoveAdd adds an offset to the world position, ScaleTo sets
// the local scale. RotateTo takes the target angles one turn nearer when they are more than half a
// turn from the current ones, as iTween does.
// As in iTween, a tween starting (after its delay) on an object that runs one of the same kind (move,
// scale or rotate) and call (to or add) stops the running one, or is dropped itself when both were
// given the same arguments. Stop(GameObject) removes every tween of the object.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutSine,
		easeInOutSine,
		easeOutQuint,
		easeOutExpo,
		easeInBack,
		easeOutBack,
		easeInOutBack,
		easeOutElastic
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong
	}

	private const float DEFAULT_TIME = 1f;
	private const EaseType DEFAULT_EASE = EaseType.easeOutExpo;
	private const int LENGTH_SAMPLES = 100;

	private Hashtable args;
	private string type;		// "move", "scale" or "rotate"
	private string method;		// "to" or "add"
	private float time;
	private float delay;
	private EaseType easeType;
	private LoopType loopType;

	private bool isRunning;
	private bool isDisposed;
	private bool isLooping;
	private bool reverse;
	private float delayLeft;
	private float runningTime;

	private Vector3 from;
	private Vector3 to;
	private Vector3[] path;		// the points with a control point added at each end
	private Vector3 lastValue;	// MoveAdd: the part of the offset already applied

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2)
		{
			table.Add(args[i], args[i + 1]);
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "move", "to");
	}

	public static void MoveAdd(GameObject target, Hashtable args)
	{
		Launch(target, args, "move", "add");
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "scale", "to");
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "rotate", "to");
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.Dispose();
		}
	}

	private static void Launch(GameObject target, Hashtable args, string type, string method)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.Setup(CleanArgs(args), type, method);
	}

	// Lower-case keys, and whole or double numbers as floats.
	private static Hashtable CleanArgs(Hashtable args)
	{
		Hashtable clean = new Hashtable(args.Count);
		foreach (DictionaryEntry entry in args)
		{
			object value = entry.Value;
			if (value is int || value is long || value is double)
			{
				value = Convert.ToSingle(value);
			}
			clean[entry.Key.ToString().ToLower()] = value;
		}
		return clean;
	}

	private void Setup(Hashtable args, string type, string method)
	{
		this.args = args;
		this.type = type;
		this.method = method;
		this.time = args.Contains("time") ? (float)args["time"] : DEFAULT_TIME;
		this.delay = args.Contains("delay") ? (float)args["delay"] : 0f;
		this.delayLeft = this.delay;
		this.easeType = DEFAULT_EASE;
		if (args.Contains("easetype"))
		{
			object ease = args["easetype"];
			this.easeType = ease is string ? (EaseType)Enum.Parse(typeof(EaseType), (string)ease) : (EaseType)ease;
		}
		this.loopType = args.Contains("looptype") ? (LoopType)args["looptype"] : LoopType.none;
	}

	private void Update()
	{
		if (this.isDisposed)
		{
			return;
		}
		if (!this.isRunning)
		{
			this.delayLeft -= Time.deltaTime;
			if (this.delayLeft > 0f)
			{
				return;
			}
			this.TweenStart();
			if (this.isDisposed)
			{
				return;
			}
		}
		this.runningTime += Time.deltaTime;
		float percentage = this.time > 0f ? Mathf.Clamp01(this.runningTime / this.time) : 1f;
		this.Apply(this.reverse ? 1f - percentage : percentage);
		if (percentage >= 1f)
		{
			this.TweenComplete();
		}
	}

	private void TweenStart()
	{
		this.CallBack("onstart");
		if (!this.isLooping)
		{
			this.ConflictCheck();
			if (this.isDisposed)
			{
				return;
			}
			this.GenerateTargets();
		}
		this.isRunning = true;
	}

	private void TweenComplete()
	{
		this.isRunning = false;
		if (this.loopType == LoopType.none)
		{
			this.Dispose();
		}
		else
		{
			// The next round waits for the delay again and keeps its targets.
			this.isLooping = true;
			this.runningTime = 0f;
			this.delayLeft = this.delay;
			if (this.loopType == LoopType.loop)
			{
				this.Apply(0f);
			}
			else
			{
				this.reverse = !this.reverse;
			}
		}
		this.CallBack("oncomplete");
	}

	private void ConflictCheck()
	{
		foreach (iTween other in this.GetComponents<iTween>())
		{
			if (other == this || other.isDisposed || !other.isRunning || other.type != this.type)
			{
				continue;
			}
			if (other.method != this.method)
			{
				return;
			}
			if (SameArgs(other.args, this.args))
			{
				this.Dispose();
			}
			else
			{
				other.Dispose();
			}
			return;
		}
	}

	private static bool SameArgs(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
		{
			return false;
		}
		foreach (DictionaryEntry entry in a)
		{
			if (!b.Contains(entry.Key) || !Equals(entry.Value, b[entry.Key]))
			{
				return false;
			}
		}
		return true;
	}

	private void GenerateTargets()
	{
		switch (this.type)
		{
		case "move":
			if (this.method == "add")
			{
				this.from = Vector3.zero;
				this.to = this.Axes(Vector3.zero);
			}
			else if (this.args.Contains("path"))
			{
				this.path = this.PathWithControlPoints((Vector3[])this.args["path"]);
			}
			else
			{
				this.from = this.transform.position;
				this.to = this.Axes(this.args.Contains("position") ? (Vector3)this.args["position"] : this.from);
			}
			break;
		case "scale":
			this.from = this.transform.localScale;
			this.to = this.Axes(this.from);
			break;
		case "rotate":
			this.from = this.transform.eulerAngles;
			Vector3 angles = this.Axes(this.args.Contains("rotation") ? (Vector3)this.args["rotation"] : this.from);
			this.to = new Vector3(Nearer(this.from.x, angles.x), Nearer(this.from.y, angles.y), Nearer(this.from.z, angles.z));
			break;
		}
		this.lastValue = this.from;
		if (this.args.Contains("speed"))
		{
			this.time = this.Length() / (float)this.args["speed"];
		}
	}

	// The components named by the x, y and z keys replace those of v.
	private Vector3 Axes(Vector3 v)
	{
		if (this.args.Contains("x"))
		{
			v.x = (float)this.args["x"];
		}
		if (this.args.Contains("y"))
		{
			v.y = (float)this.args["y"];
		}
		if (this.args.Contains("z"))
		{
			v.z = (float)this.args["z"];
		}
		return v;
	}

	// A target angle more than half a turn away is taken one turn nearer.
	private static float Nearer(float start, float end)
	{
		if (end - start < -180f)
		{
			return end + 360f;
		}
		if (end - start > 180f)
		{
			return end - 360f;
		}
		return end;
	}

	private Vector3[] PathWithControlPoints(Vector3[] points)
	{
		List<Vector3> list = new List<Vector3>();
		if (this.transform.position != points[0])
		{
			list.Add(this.transform.position);
		}
		list.AddRange(points);
		Vector3 first = list[0];
		Vector3 last = list[list.Count - 1];
		list.Insert(0, first + (first - list[1]));
		list.Add(last + (last - list[list.Count - 2]));
		return list.ToArray();
	}

	// The tweened value at t (0 start, 1 end).
	private Vector3 Value(float t)
	{
		if (this.path != null)
		{
			return PathPoint(this.path, t);
		}
		return this.from + (this.to - this.from) * t;
	}

	private float Length()
	{
		float length = 0f;
		Vector3 previous = this.Value(0f);
		for (int i = 1; i <= LENGTH_SAMPLES; i++)
		{
			Vector3 current = this.Value(i / (float)LENGTH_SAMPLES);
			length += Vector3.Distance(previous, current);
			previous = current;
		}
		return length;
	}

	// Catmull-Rom: points[0] and the last point only shape the ends.
	private static Vector3 PathPoint(Vector3[] points, float t)
	{
		int sections = points.Length - 3;
		int current = Mathf.Clamp(Mathf.FloorToInt(t * sections), 0, sections - 1);
		float u = t * sections - current;
		Vector3 a = points[current];
		Vector3 b = points[current + 1];
		Vector3 c = points[current + 2];
		Vector3 d = points[current + 3];
		return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (c - a) * u + 2f * b);
	}

	private void Apply(float percentage)
	{
		Vector3 value = this.Value(Ease(this.easeType, percentage));
		switch (this.type)
		{
		case "move":
			if (this.method == "add")
			{
				this.transform.Translate(value - this.lastValue);
				this.lastValue = value;
			}
			else
			{
				this.transform.position = value;
			}
			break;
		case "scale":
			this.transform.localScale = value;
			break;
		case "rotate":
			this.transform.eulerAngles = value;
			break;
		}
	}

	// Robert Penner's easing equations, from 0 at t = 0 to 1 at t = 1.
	private static float Ease(EaseType ease, float t)
	{
		const float s = 1.70158f;
		switch (ease)
		{
		case EaseType.easeOutSine:
			return Mathf.Sin(t * Mathf.PI / 2f);
		case EaseType.easeInOutSine:
			return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
		case EaseType.easeOutQuint:
			t -= 1f;
			return t * t * t * t * t + 1f;
		case EaseType.easeOutExpo:
			return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
		case EaseType.easeInBack:
			return t * t * ((s + 1f) * t - s);
		case EaseType.easeOutBack:
			t -= 1f;
			return t * t * ((s + 1f) * t + s) + 1f;
		case EaseType.easeInOutBack:
			const float s2 = s * 1.525f;
			t *= 2f;
			if (t < 1f)
			{
				return 0.5f * (t * t * ((s2 + 1f) * t - s2));
			}
			t -= 2f;
			return 0.5f * (t * t * ((s2 + 1f) * t + s2) + 2f);
		case EaseType.easeOutElastic:
			if (t <= 0f || t >= 1f)
			{
				return t;
			}
			return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * 2f * Mathf.PI / 0.3f) + 1f;
		default:
			return t;
		}
	}

	private void CallBack(string name)
	{
		if (!this.args.Contains(name))
		{
			return;
		}
		GameObject target = this.args.Contains(name + "target") ? (GameObject)this.args[name + "target"] : this.gameObject;
		target.SendMessage((string)this.args[name], this.args[name + "params"], SendMessageOptions.DontRequireReceiver);
	}

	private void Dispose()
	{
		this.isDisposed = true;
		this.isRunning = false;
		Destroy(this);
	}
}
