// Stand-in for the iTween tweening library: a small working replacement with the calls that src/
// makes. A tween waits "delay" seconds, then moves its values from where they stand to the target
// at a steady pace over "time" seconds; keys that a call leaves out keep their value. A tween that
// starts stops one of the same kind still running on that object. Ease types are not followed.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	static readonly string[] keys = { "x", "y", "z", "alpha" };
	string kind;
	Hashtable args;
	float launched;
	float[] from;
	bool running;

	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, "move", args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, "scale", args);
	}

	public static void FadeTo (GameObject target, Hashtable args)
	{
		Launch (target, "fade", args);
	}

	static void Launch (GameObject target, string kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.launched = Time.time;
	}

	float Number (string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	void Update ()
	{
		float elapsed = Time.time - launched - Number ("delay", 0f);
		if (elapsed < 0f)
			return;
		if (!running) {
			running = true;
			foreach (var other in gameObject.components.OfType<iTween> ().Where (t => t != this && t.running && t.kind == kind)) {
				other.enabled = false;
				Destroy (other);
			}
			from = keys.Select (Read).ToArray ();
		}
		float time = Number ("time", 1f);
		float done = time <= 0f ? 1f : Math.Min (1f, elapsed / time);
		for (int i = 0; i < keys.Length; i++)
			if (args.ContainsKey (keys [i]))
				Write (keys [i], from [i] + (Number (keys [i], 0f) - from [i]) * done);
		if (done >= 1f) {
			running = false;
			Destroy (this);
		}
	}

	float Read (string key)
	{
		if (kind == "fade")
			return GetComponent<GUITexture> ().color.a;
		var v = kind == "move" ? transform.position : transform.localScale;
		return key == "x" ? v.x : key == "y" ? v.y : v.z;
	}

	void Write (string key, float value)
	{
		if (kind == "fade") {
			var guiTexture = GetComponent<GUITexture> ();
			guiTexture.color = new Color (guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, value);
			return;
		}
		var v = kind == "move" ? transform.position : transform.localScale;
		if (key == "x")
			v.x = value;
		else if (key == "y")
			v.y = value;
		else
			v.z = value;
		if (kind == "move")
			transform.position = v;
		else
			transform.localScale = v;
	}
}
