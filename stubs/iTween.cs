// Small working replacement of the iTween tween library (not the library): Hash, MoveTo, ScaleTo and
// FadeTo with the keys x, y, alpha, time and delay. easetype is accepted; the curve is plain.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	string kind;
	Hashtable args;
	float elapsed;
	Vector3 from;
	bool begun;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch(target, "position", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch(target, "scale", args); }
	/// <summary>Fades the object's GUITexture colour alpha.</summary>
	public static void FadeTo (GameObject target, Hashtable args) { Launch(target, "alpha", args); }

	static void Launch (GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Number (string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Value {
		get {
			if (kind == "alpha")
				return new Vector3(guiTexture.color.a, 0, 0);
			return kind == "position" ? transform.position : transform.localScale;
		}
		set {
			if (kind == "alpha")
				guiTexture.color.a = value.x;
			else if (kind == "position")
				transform.position = value;
			else
				transform.localScale = value;
		}
	}

	/// <summary>After the delay, goes from where the value is then to the target in time seconds, and ends on it.</summary>
	void Update () {
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0), time = Number("time", 1);
		if (elapsed < delay)
			return;
		if (!begun) {
			from = Value;
			begun = true;
		}
		Vector3 to = kind == "alpha" ? new Vector3(Number("alpha", from.x), 0, 0) : new Vector3(Number("x", from.x), Number("y", from.y), from.z);
		if (elapsed - delay < time) {
			Value = Vector3.Lerp(from, to, (elapsed - delay) / time);
		} else {
			Value = to;
			gameObject.components.Remove(this);
		}
	}
}
