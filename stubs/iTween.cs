/*
 * Stand-in for the iTween animation plug-in, written from the game's calls only. MoveTo, MoveFrom,
 * FadeTo and FadeFrom add an iTween component to the target that, after "delay" seconds, moves
 * the transform's x, y and/or z or fades the alpha over "time" seconds (scaled time), ends exactly
 * on the target value and then removes itself. The alpha is the GUITexture's color.a when the
 * object has a GUITexture, else its renderer's material.color.a. Keys are case-insensitive.
 * The ease type is ignored: every tween is linear.
 */
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Fade }

	Kind kind;
	Hashtable args;
	bool from;
	float delay;
	float time;
	float elapsed;
	bool running;

	Vector3 startPos;
	Vector3 endPos;
	float startAlpha;
	float endAlpha;

	/// <summary>
	/// Builds a table from key, value pairs.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>
	/// Moves from where the object is when the tween starts to the x, y and/or z given.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Add(target, args, Kind.Move, false);
	}

	/// <summary>
	/// Jumps at once to the x, y and/or z given and moves back to where the object was.
	/// </summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		iTween tween = Add(target, args, Kind.Move, true);
		tween.endPos = target.transform.position;
		tween.startPos = tween.WithAxes(tween.endPos);
		target.transform.position = tween.startPos;
	}

	/// <summary>
	/// Fades from the alpha the object has when the tween starts to "alpha".
	/// </summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		Add(target, args, Kind.Fade, false);
	}

	/// <summary>
	/// Sets "alpha" at once and fades back to the alpha the object had.
	/// </summary>
	public static void FadeFrom(GameObject target, Hashtable args)
	{
		iTween tween = Add(target, args, Kind.Fade, true);
		tween.endAlpha = tween.GetAlpha();
		tween.startAlpha = tween.GetFloat("alpha", tween.endAlpha);
		tween.SetAlpha(tween.startAlpha);
	}

	static iTween Add(GameObject target, Hashtable args, Kind kind, bool from)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.from = from;
		tween.delay = tween.GetFloat("delay", 0f);
		tween.time = tween.GetFloat("time", 1f);
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) {
			return;
		}
		if (!running) {
			running = true;
			if (!from) {
				if (kind == Kind.Move) {
					startPos = transform.position;
					endPos = WithAxes(startPos);
				} else {
					startAlpha = GetAlpha();
					endAlpha = GetFloat("alpha", startAlpha);
				}
			}
		}
		float t = time > 0f ? (elapsed - delay) / time : 1f;
		if (t >= 1f) {
			if (kind == Kind.Move) {
				transform.position = endPos;
			} else {
				SetAlpha(endAlpha);
			}
			Destroy(this);
			return;
		}
		if (kind == Kind.Move) {
			transform.position = Vector3.Lerp(startPos, endPos, t);
		} else {
			SetAlpha(Mathf.Lerp(startAlpha, endAlpha, t));
		}
	}

	Vector3 WithAxes(Vector3 pos)
	{
		pos.x = GetFloat("x", pos.x);
		pos.y = GetFloat("y", pos.y);
		pos.z = GetFloat("z", pos.z);
		return pos;
	}

	float GetFloat(string key, float fallback)
	{
		foreach (DictionaryEntry entry in args) {
			string name = entry.Key as string;
			if (name != null && string.Equals(name, key, StringComparison.OrdinalIgnoreCase)) {
				return Convert.ToSingle(entry.Value);
			}
		}
		return fallback;
	}

	float GetAlpha()
	{
		GUITexture gt = GetComponent<GUITexture>();
		if (gt != null) {
			return gt.color.a;
		}
		if (renderer != null) {
			return renderer.material.color.a;
		}
		return 1f;
	}

	void SetAlpha(float a)
	{
		GUITexture gt = GetComponent<GUITexture>();
		if (gt != null) {
			Color c = gt.color;
			c.a = a;
			gt.color = c;
		} else if (renderer != null) {
			Color c = renderer.material.color;
			c.a = a;
			renderer.material.color = c;
		}
	}
}
