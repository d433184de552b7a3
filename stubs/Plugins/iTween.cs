// Stand-in for the iTween tweening plug-in (not the real library): Hash, ScaleTo, MoveTo and the two ease types the
// game passes, really scaling or moving the object over scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeInOutBack, linear }

	bool scale;
	Vector3 from, to;
	float time, speed, delay, elapsed;
	EaseType ease;
	bool running;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		// An odd argument count drops the last key in this stub. iTween's Hash logs an error and
		// returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

	static void Launch(GameObject target, Hashtable args, bool scale) {
		Hashtable a = new Hashtable();
		foreach (DictionaryEntry e in args) a[e.Key.ToString().ToLowerInvariant()] = e.Value;
		iTween tween = target.AddComponent<iTween>();
		tween.scale = scale;
		Vector3 now = scale ? target.transform.localScale : target.transform.position;
		tween.to = a.Contains("position") ? (Vector3)a["position"] : new Vector3(Get(a, "x", now.x), Get(a, "y", now.y), Get(a, "z", now.z));
		tween.time = Get(a, "time", 1);
		tween.speed = Get(a, "speed", 0);
		tween.delay = Get(a, "delay", 0);
		object ease = a["easetype"];
		// With no easetype this stub uses easeInOutBack, while iTween defaults to easeOutExpo.
		// Ease names other than the two listed throw here.
		tween.ease = ease is EaseType ? (EaseType)ease : ease == null ? EaseType.easeInOutBack : (EaseType)Enum.Parse(typeof(EaseType), ease.ToString());
	}
	static float Get(Hashtable a, string key, float otherwise) { return a.Contains(key) ? Convert.ToSingle(a[key]) : otherwise; }

	Vector3 Value { get { return scale ? transform.localScale : transform.position; } set { if (scale) transform.localScale = value; else transform.position = value; } }

	void Update() {
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!running) {
			running = true;
			from = Value;
			if (speed > 0) time = Vector3.Distance(from, to) / speed;
		}
		float t = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
		Value = from + (to - from) * Ease(t);
		if (t >= 1) Destroy(this);
	}

	float Ease(float t) {
		if (ease == EaseType.linear) return t;
		const float s = 1.70158f * 1.525f;
		t *= 2;
		if (t < 1) return t * t * ((s + 1) * t - s) / 2;
		t -= 2;
		return (t * t * ((s + 1) * t + s) + 2) / 2;
	}
}
