// Stand-in for the iTween tweening library: a small working replacement (linear easing for all types).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeInOutBack, easeOutBack, easeOutExpo, easeInExpo }

	enum Kind { Move, Scale, Rotate, Fade }

	static readonly List<iTween> tweens = new List<iTween> ();

	GameObject target;
	Hashtable args;
	Kind kind;
	bool by, started;
	float delay, time, elapsed;
	Vector3 start, end;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Move, false); }
	public static void MoveFrom (GameObject target, Hashtable args) { Launch (target, args, Kind.Move, true); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Scale, false); }
	public static void ScaleFrom (GameObject target, Hashtable args) { Launch (target, args, Kind.Scale, true); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Rotate, false); }
	public static void FadeTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Fade, false); }
	public static void FadeFrom (GameObject target, Hashtable args) { Launch (target, args, Kind.Fade, true); }

	public static void RotateBy (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Rotate, false).by = true;
	}

	public static void Stop (GameObject target)
	{
		foreach (iTween tween in tweens.FindAll (t => t.target == target))
			tween.End ();
	}

	static iTween Launch (GameObject target, Hashtable args, Kind kind, bool from)
	{
		iTween tween = target.AddComponent<iTween> ();
		tweens.RemoveAll (t => t == null);
		tweens.Add (tween);
		tween.target = target;
		tween.args = args;
		tween.kind = kind;
		tween.delay = args.ContainsKey ("delay") ? Convert.ToSingle (args ["delay"]) : 0f;
		tween.time = args.ContainsKey ("time") ? Convert.ToSingle (args ["time"]) : 1f;
		if (from)
			tween.Begin (true);
		return tween;
	}

	void Begin (bool from)
	{
		started = true;
		Vector3 now = Value, to = now;
		object given = args ["position"] ?? args ["scale"] ?? args ["rotation"];
		if (given != null)
			to = (Vector3)given;
		// Jumps straight to the path's last point, where iTween moves along the whole path.
		if (args ["path"] is Vector3[] path)
			to = path [path.Length - 1];
		if (kind == Kind.Fade)
			to.x = Convert.ToSingle (args ["alpha"] ?? args ["a"] ?? now.x);
		to = new Vector3 (Axis ("x", now.x, to.x), Axis ("y", now.y, to.y), Axis ("z", now.z, to.z));
		if (kind == Kind.Rotate && !by)
			to = new Vector3 (Near (now.x, to.x), Near (now.y, to.y), Near (now.z, to.z));
		if (from) {
			Value = to;
			start = to;
			end = now;
		} else {
			start = now;
			end = to;
		}
	}

	float Axis (string key, float now, float to)
	{
		if (kind == Kind.Fade || !args.ContainsKey (key))
			return to;
		float value = Convert.ToSingle (args [key]);
		return by ? now + value * 360f : value;
	}

	static float Near (float from, float to)
	{
		return from + ((to - from) % 360f + 540f) % 360f - 180f;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!started)
			Begin (false);
		float t = time > 0f ? Math.Min ((elapsed - delay) / time, 1f) : 1f;
		Value = Vector3.Lerp (start, end, t);
		if (t < 1f)
			return;
		End ();
		// Only the message name is used, sent to the tweened object, where iTween also reads
		// oncompletetarget and oncompleteparams.
		if (args ["oncomplete"] is string message)
			target.SendMessage (message);
	}

	void End ()
	{
		tweens.Remove (this);
		enabled = false;
		Destroy (this);
	}

	Vector3 Value {
		get {
			switch (kind) {
			case Kind.Move:
				return Local ? transform.localPosition : transform.position;
			case Kind.Scale:
				return transform.localScale;
			case Kind.Rotate:
				return transform.rotation.eulerAngles;
			}
			SpriteRenderer sprite = GetComponent<SpriteRenderer> ();
			GUITexture texture = GetComponent<GUITexture> ();
			Graphic graphic = GetComponent<Graphic> ();
			return new Vector3 (sprite ? sprite.color.a : texture ? texture.color.a : graphic ? graphic.color.a : 1f, 0f, 0f);
		}
		set {
			switch (kind) {
			case Kind.Move:
				if (Local)
					transform.localPosition = value;
				else
					transform.position = value;
				return;
			case Kind.Scale:
				transform.localScale = value;
				return;
			case Kind.Rotate:
				transform.rotation = Quaternion.Euler (value);
				return;
			}
			SpriteRenderer sprite = GetComponent<SpriteRenderer> ();
			if (sprite)
				sprite.color = WithAlpha (sprite.color, value.x);
			GUITexture texture = GetComponent<GUITexture> ();
			if (texture)
				texture.color = WithAlpha (texture.color, value.x);
			Graphic graphic = GetComponent<Graphic> ();
			if (graphic)
				graphic.color = WithAlpha (graphic.color, value.x);
		}
	}

	/// <summary>
	/// Only move tweens read islocal here, and rotations always use world angles, unlike iTween,
	/// whose rotation tweens honour islocal too.
	/// </summary>
	bool Local {
		get { return args ["islocal"] is bool local && local; }
	}

	static Color WithAlpha (Color color, float alpha)
	{
		color.a = alpha;
		return color;
	}
}
