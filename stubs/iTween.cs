// Stands in for iTween, the tweening plug-in: Hash and the ScaleFrom/ScaleTo/MoveFrom/MoveTo calls the
// game makes. Each call adds an iTween component to the target that moves the value in a straight line
// (ease types are not modelled) over "time" seconds after "delay", leaves the end value in place and
// then sends "oncomplete". Keys are matched in any case ("Time", "isLocal", "LoopType").
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	bool scale, local, fromGiven, unscaled, loop, running;
	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// Scales from the given x/y/z to the current local scale.
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, true, true); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true, false); }

	/// Moves from the given x/y/z to the current position ("islocal": local position).
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, false, true); }

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false, false); }

	static void Launch(GameObject target, Hashtable args, bool scale, bool fromGiven)
	{
		iTween t = target.AddComponent<iTween>();
		t.args = args;
		t.scale = scale;
		t.local = args["islocal"] is bool b && b;
		t.fromGiven = fromGiven;
		t.unscaled = args["ignoretimescale"] is bool u && u;
		// Only "loop" repeats; any other loop type ("none", "once") plays once.
		t.loop = "loop".Equals(args["looptype"] as string, StringComparison.OrdinalIgnoreCase);
		t.time = Number(args, "time", 1f);
		t.elapsed = -Number(args, "delay", 0f);
		Vector3 now = t.Value;
		Vector3 given = new Vector3(Number(args, "x", now.x), Number(args, "y", now.y), Number(args, "z", now.z));
		if (fromGiven) {
			// A From tween shows its start value at once, also during the delay.
			t.from = given;
			t.to = now;
			t.Value = given;
		} else {
			t.to = given;
		}
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Value
	{
		get { return scale ? transform.localScale : local ? transform.localPosition : transform.position; }
		set {
			if (scale)
				transform.localScale = value;
			else if (local)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Update()
	{
		elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed < 0f)
			return;
		if (!running) {
			// A To tween starts from wherever the value is when its delay is over.
			running = true;
			if (!fromGiven)
				from = Value;
		}
		if (elapsed < time) {
			Value = Vector3.Lerp(from, to, elapsed / time);
			return;
		}
		if (loop) {
			elapsed %= time;
			Value = Vector3.Lerp(from, to, elapsed / time);
			return;
		}
		Value = to;
		Destroy(this);
		string complete = args["oncomplete"] as string;
		if (complete == null)
			return;
		GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
		if (args.ContainsKey("oncompleteparams"))
			receiver.SendMessage(complete, args["oncompleteparams"]);
		else
			receiver.SendMessage(complete);
	}
}
