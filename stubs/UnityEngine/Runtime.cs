/*
 * Stand-in for the Unity engine's runtime services: Time, Screen, Application, PlayerPrefs (kept in
 * memory), Debug, Input (set by the driver in Engine.cs for each frame), Resources, audio, assets
 * and the editor-only Gizmos.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static bool isEditor { get { return false; } }
		public static void LoadLevel(string name) { Engine.pendingLoad = name; }
		public static void LoadLevel(int index) { Engine.pendingLoad = Engine.SceneName(index); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Touch[] current = new Touch[0];
		internal static HashSet<string> keysDown = new HashSet<string>();
		internal static bool down, held, up;
		internal static Vector3 mouse;

		public static bool multiTouchEnabled = true;
		public static Vector3 mousePosition { get { return mouse; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
		/// <summary>No joystick or arrow keys are held here, so every axis rests at 0.</summary>
		public static float GetAxis(string axisName) { return 0; }
	}

	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>A prefab the driver registered under path, else a file under the Resources
		/// folder beside the program (a font for .ttf, else a texture), else null.</summary>
		public static Object Load(string path)
		{
			GameObject prefab = Engine.Prefab(path);
			if (prefab != null) return prefab;
			Object asset;
			if (assets.TryGetValue(path, out asset)) return asset;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir, file + ".*"))
			{
				asset = f.EndsWith(".ttf") ? (Object)new Font() : new Texture2D();
				asset.name = file;
				assets[path] = asset;
				return asset;
			}
			return null;
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class Shader : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		Material shared;
		public Material material { get { return shared ?? (shared = new Material()); } set { shared = value; } }
	}

	/// <summary>Plays no sound: it records when it was told to play.</summary>
	public class AudioSource : Behaviour
	{
		float startsAt = -1;
		public bool isPlaying { get { return startsAt >= 0 && Time.time >= startsAt; } }
		public void Play() { startsAt = Time.time; }
		public void PlayDelayed(float delay) { startsAt = Time.time + delay; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
	}

	/// <summary>Editor drawing; there is no editor view here, so nothing is drawn.</summary>
	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
