// Stand-in for the iTween tweening package: ScaleTo/MoveTo move the target linearly towards "x"
// (or "position") over "time" seconds of scaled time, then send "oncomplete" to
// "oncompletetarget" (else the target). Keys are read without regard to case.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	Vector3 from, to;
	bool scale;
	float duration, elapsed;
	string onComplete;
	GameObject completeTarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Begin(target, args, true); }
	public static void MoveTo(GameObject target, Hashtable args) { Begin(target, args, false); }

	static object Get(Hashtable args, string key)
	{
		object k = args.Keys.Cast<object>().FirstOrDefault(x => x is string s && s.Equals(key, StringComparison.OrdinalIgnoreCase));
		return k == null ? null : args[k];
	}

	static void Begin(GameObject target, Hashtable args, bool scale)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.from = scale ? target.transform.localScale : target.transform.position;
		tween.to = tween.from;
		if (Get(args, "x") != null) tween.to.x = Convert.ToSingle(Get(args, "x"));
		if (Get(args, "position") is Vector3 p) tween.to = p;
		tween.duration = Convert.ToSingle(Get(args, "time") ?? 1f);
		tween.onComplete = Get(args, "oncomplete") as string;
		tween.completeTarget = Get(args, "oncompletetarget") as GameObject ?? target;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Math.Min(1, duration > 0 ? elapsed / duration : 1);
		Vector3 now = from + (to - from) * t;
		if (scale) transform.localScale = now; else transform.position = now;
		if (t < 1) return;
		// A finished tween is only disabled and stays on the object, so a later ScaleTo or MoveTo
		// adds another component. iTween itself destroys its component when done.
		enabled = false;
		if (onComplete != null) completeTarget.SendMessage(onComplete);
	}
}
