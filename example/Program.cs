/*
 * The start program: builds the scene named on the command line (Menu by default), then reads
 * commands from standard input, one a line, and runs the frames they call for.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Printed after any command that Do rejects.
	/// </summary>
	const string usage = "commands: tap NAME | tap X Y, press NAME | press X Y, drag X Y, release, key NAME, wait SECONDS, put NAME X Y Z, look";
	/// <summary>
	/// The log line being held back, and how many times in a row it has come so far.
	/// </summary>
	static string last;
	static int count;
	/// <summary>
	/// Finger ids returned by press, used as a stack: drag and release act on the most recent one,
	/// and release pops it.
	/// </summary>
	static List<int> held = new List<int>();

	static void Main(string[] args)
	{
		// Makes float.TryParse read "1.5" and printed numbers use a dot, whatever the machine's
		// locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.onLog = Log;
		Engine.onSceneLoaded = name => Print("scene " + name);
		Scenes.Register();
		Engine.Reset();
		// The first load also goes through Run, so an exception while the scene is built or woken
		// is printed instead of ending the program; the lambda returns true so that no usage line
		// follows.
		Run(() => { Engine.LoadScene(args.Length > 0 ? args[0] : "Menu"); return true; });
		while (true)
		{
			// Shows any repeated log line still held back from the last command before the next
			// prompt.
			Flush();
			if (!Console.IsInputRedirected) Console.Write("> ");
			string line = Console.ReadLine();
			if (line == null) break;
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank lines are skipped; usage is shown only when Do rejects a command, not when it
			// threw.
			if (w.Length > 0 && !Run(() => Do(w))) Print(usage);
		}
	}

	// A line repeated frame after frame is kept back and shown once with its count.
	static void Log(string line)
	{
		// For example, "a" logged three times and then "b" prints "a (x3)" when "b" arrives.
		if (line == last) { count++; return; }
		Flush();
		last = line;
		count = 1;
	}

	static void Flush()
	{
		if (last != null) Console.WriteLine(count > 1 ? last + " (x" + count + ")" : last);
		last = null;
	}

	static void Print(string line)
	{
		Flush();
		Console.WriteLine(line);
	}

	static bool Run(Func<bool> command)
	{
		// An exception prints its type and message and counts as handled, so usage is not printed
		// as well.
		try { return command(); }
		catch (Exception e) { Print(e.GetType().Name + ": " + e.Message); return true; }
	}

	static bool Do(string[] w)
	{
		// All words after the command, so that an object name may contain spaces.
		string rest = string.Join(" ", w.Skip(1));
		float x, y, z;
		Vector2 p;
		switch (w[0])
		{
			case "tap":
				// Tap, Wait and Look return at once: Tap and Wait run their own frames, and Look
				// runs none.
				if (!Point(w, rest, out p)) return false;
				Engine.Tap(p);
				return true;
			case "press":
				if (!Point(w, rest, out p)) return false;
				held.Add(Engine.Press(p));
				break;
			case "drag":
				if (held.Count == 0 || w.Length != 3 || !float.TryParse(w[1], out x) || !float.TryParse(w[2], out y)) return false;
				Engine.Drag(held.Last(), new Vector2(x, y));
				break;
			case "release":
				if (held.Count == 0) return false;
				Engine.Release(held.Last());
				held.RemoveAt(held.Count - 1);
				break;
			case "key":
				if (w.Length < 2) return false;
				Engine.Key(rest);
				break;
			case "wait":
				if (w.Length != 2 || !float.TryParse(w[1], out x)) return false;
				Engine.Wait(x);
				return true;
			case "put":
				// The name is every word between the command and the last three numbers: "put Main
				// Camera 1 2 3" has six words, and Skip(1).Take(2) gives "Main Camera".
				GameObject go = w.Length < 5 ? null : Find(string.Join(" ", w.Skip(1).Take(w.Length - 4)));
				if (go == null || !float.TryParse(w[^3], out x) || !float.TryParse(w[^2], out y) || !float.TryParse(w[^1], out z)) return false;
				go.transform.position = new Vector3(x, y, z);
				break;
			case "look":
				Look();
				return true;
			default:
				return false;
		}
		// Press, drag, release, key and put then run one frame, so the game sees the change.
		Engine.Frames(1);
		return true;
	}

	/// <summary>
	/// Falls back to Engine.Named, which searches the loaded scene's objects whether they are
	/// active or not.
	/// </summary>
	static GameObject Find(string name) { return GameObject.Find(name) ?? Engine.Named(name); }

	static bool Point(string[] w, string name, out Vector2 p)
	{
		float x, y;
		GameObject go = Find(name);
		p = Vector2.zero;
		// Two numbers win over a name: "tap 640 360" presses at (640, 360) even when an object has
		// that name.
		if (w.Length == 3 && float.TryParse(w[1], out x) && float.TryParse(w[2], out y)) p = new Vector2(x, y);
		else if (go != null) p = Engine.ScreenPoint(go);
		else return false;
		return true;
	}

	static void Look()
	{
		Flush();
		foreach (GameObject go in Engine.Objects().Where(g => g.activeInHierarchy))
		{
			GUITexture g = go.guiTexture;
			// A GUITexture shows its screen rect; a box shows its point through the main camera,
			// but only when a main camera exists.
			string at = g != null ? " " + g.GetScreenRect() : go.collider != null && Camera.main != null ? " " + Engine.ScreenPoint(go) : "";
			Console.WriteLine(go.name + at + Name(g != null ? g.texture : go.renderer != null ? go.renderer.material.mainTexture : null));
		}
		// Then lists what OnGUI drew in the last frame, with text quoted; the leading space that
		// Name adds is trimmed, and the angle is printed only when it is not zero.
		foreach (Drawn d in Engine.drawn)
			Console.WriteLine("gui " + (d.text != null ? "\"" + d.text + "\"" : Name(d.texture).Trim()) + " " + d.rect + (d.angle != 0 ? " angle " + d.angle.ToString("F0") : ""));
	}

	/// <summary>
	/// The leading space lets the result be appended straight after a name.
	/// </summary>
	static string Name(Texture t) { return t == null ? "" : " " + t.name; }
}
