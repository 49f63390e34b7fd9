/*
 * The stand-in engine's frame loop, and a small driver for the start program and the tests. Unity is
 * not here: this runs the game's scripts as Unity does (Awake, Start, FixedUpdate every 0.02 s with
 * contacts, Update, coroutines, Invoke, OnGUI, scene loads at the end of the frame), with the scenes
 * and prefabs that the driver registers and the touches and keys it sets for the next frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Each frame lasts this long, so one physics step runs per frame at timeScale 1.</summary>
		public const float frameTime = 0.02f;
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static List<Drawn> drawn = new List<Drawn>();
		/// <summary>Every line the game logged since the last Reset.</summary>
		public static List<string> logs = new List<string>();
		public static Action<string> onLog = Console.WriteLine;
		public static Action<string> onSceneLoaded;
		/// <summary>Unity's Script Execution Order setting: scripts of a listed class run before
		/// (below 0) or after (above 0) the others, which run in the order they were made.</summary>
		public static Dictionary<Type, int> executionOrder = new Dictionary<Type, int>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static string pendingLoad;
		static List<string> sceneNames = new List<string>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static bool building, prefabMode;
		static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static double clock, fixedClock;
		static long frameCount;
		static GameObject mouseTarget;
		static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		class Finger { public int id; public Vector2 pos, last; public bool began, ended; }
		static List<Finger> fingers = new List<Finger>();
		static HashSet<string> keys = new HashSet<string>();

		// ---- the driver ----

		/// <summary>Registers a scene builder; the order of registration gives the scene indices.</summary>
		public static void AddScene(string name, Action build) { sceneNames.Add(name); scenes[name] = build; }

		/// <summary>Registers a prefab for Resources.Load; it is built on first use and belongs to no scene.</summary>
		public static void AddPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; }

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		/// <summary>Empties the scene, PlayerPrefs, the clock, input and logs, as on a fresh start.</summary>
		public static void Reset()
		{
			Unload();
			PlayerPrefs.values.Clear();
			clock = fixedClock = 0;
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			fingers.Clear();
			keys.Clear();
			pendingLoad = null;
			logs.Clear();
			drawn.Clear();
			SetScreen(1280, 720);
		}

		/// <summary>Destroys the loaded scene's objects and builds the named scene, as a level load does.</summary>
		public static void LoadScene(string name)
		{
			if (name == null || !scenes.ContainsKey(name))
			{
				Log("Level '" + name + "' couldn't be loaded");
				return;
			}
			Unload();
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneNames.IndexOf(name);
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray()) Wake(go);
			if (onSceneLoaded != null) onSceneLoaded(name);
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
		public static void Wait(float seconds) { Frames((int)Math.Round(seconds / frameTime)); }

		/// <summary>A finger touches the screen from the next frame on; returns its id.</summary>
		public static int Press(Vector2 position)
		{
			int id = 0;
			while (fingers.Any(f => f.id == id)) id++;
			fingers.Add(new Finger { id = id, pos = position, last = position, began = true });
			return id;
		}

		public static void Drag(int finger, Vector2 position) { foreach (Finger f in fingers) if (f.id == finger) f.pos = position; }
		public static void Release(int finger) { foreach (Finger f in fingers) if (f.id == finger) f.ended = true; }

		/// <summary>A press for one frame and a release the next.</summary>
		public static void Tap(Vector2 position)
		{
			int id = Press(position);
			Frame();
			Release(id);
			Frame();
		}

		/// <summary>One press of a key, by Unity's key name, seen in the next frame.</summary>
		public static void Key(string name) { keys.Add(name); }

		/// <summary>Any object of the loaded scene by name, active or not.</summary>
		public static GameObject Named(string name) { return objects.FirstOrDefault(go => go.name == name); }

		public static IEnumerable<GameObject> Objects() { return objects.ToArray(); }

		/// <summary>Where an object shows on the screen: a GUITexture's centre, else its box (or its
		/// position) seen through the main camera.</summary>
		public static Vector2 ScreenPoint(GameObject go)
		{
			if (go.guiTexture != null) return go.guiTexture.GetScreenRect().center;
			Camera cam = Camera.main;
			Vector3 p = go.collider != null ? go.transform.TransformPoint(go.collider.center) : go.transform.position;
			Vector3 local = Quaternion.Inverse(cam.transform.rotation) * (p - cam.transform.position);
			float tan = Mathf.Tan(cam.fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
			return new Vector2((local.x / (local.z * tan * aspect) + 1) / 2 * Screen.width, (local.y / (local.z * tan) + 1) / 2 * Screen.height);
		}

		// ---- the frame loop ----

		static void Frame()
		{
			frameCount++;
			BeginInput();
			float dt = frameTime * Time.timeScale;
			clock += dt;
			Time.time = (float)clock;
			Time.deltaTime = dt;
			foreach (MonoBehaviour b in Scripts())
				if (Runs(b) && !b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			while (clock - fixedClock >= frameTime - 1e-6)
			{
				fixedClock += frameTime;
				Time.deltaTime = frameTime;
				Broadcast("FixedUpdate");
				Contacts();
			}
			Time.deltaTime = dt;
			MouseMessages();
			Broadcast("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!coroutines.Contains(c)) continue;
				if (c.owner.Gone || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (frameCount > c.frame && Time.time >= c.resumeAt - 1e-4f)
				{
					if (c.method == null) Step(c);
					else
					{
						coroutines.Remove(c);
						Send(c.owner, c.method);
					}
				}
			}
			drawn.Clear();
			GUI.matrix = Matrix4x4.identity;
			Broadcast("OnGUI");
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				LoadScene(name);
			}
			foreach (Finger f in fingers) { f.began = false; f.last = f.pos; }
			fingers.RemoveAll(f => f.ended);
			Input.keysDown = new HashSet<string>();
		}

		static void BeginInput()
		{
			Input.current = fingers.Select(f => new Touch
			{
				fingerId = f.id,
				position = f.pos,
				phase = f.began ? TouchPhase.Began : f.ended ? TouchPhase.Ended : f.pos != f.last ? TouchPhase.Moved : TouchPhase.Stationary
			}).ToArray();
			Finger first = fingers.FirstOrDefault();
			Input.down = first != null && first.began;
			Input.up = first != null && first.ended;
			Input.held = first != null && !first.ended;
			if (first != null) Input.mouse = first.pos;
			Input.keysDown = keys;
			keys = new HashSet<string>();
		}

		/// <summary>OnMouseDown goes to the GUITexture or box under the pressed mouse, OnMouseUp to
		/// the same object when it is released.</summary>
		static void MouseMessages()
		{
			if (Input.down)
			{
				mouseTarget = objects.LastOrDefault(go => go.guiTexture != null && go.guiTexture.HitTest(Input.mousePosition));
				RaycastHit hit;
				if (mouseTarget == null && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
					mouseTarget = hit.collider.gameObject;
				if (mouseTarget != null) SendAll(mouseTarget, "OnMouseDown");
			}
			if (Input.up && mouseTarget != null)
			{
				SendAll(mouseTarget, "OnMouseUp");
				mouseTarget = null;
			}
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			int order;
			return objects.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>())
				.OrderBy(b => executionOrder.TryGetValue(b.GetType(), out order) ? order : 0).ToArray();
		}

		static bool Runs(MonoBehaviour b) { return !b.Gone && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Scripts()) if (Runs(b) && b.started) Send(b, message);
		}

		static void SendAll(GameObject go, string message, params object[] args)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
				if (b.awoken && !b.Gone) Send(b, message, args);
		}

		/// <summary>Calls a message method found by name on the most derived class that declares it,
		/// whatever its access.</summary>
		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			Tuple<Type, string> key = Tuple.Create(b.GetType(), message);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = m;
			}
			if (m == null) return;
			object result;
			try { result = m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result);
		}

		// ---- lifetimes ----

		internal static void Log(string line)
		{
			logs.Add(line);
			if (onLog != null) onLog(line);
		}

		internal static string SceneName(int index) { return index >= 0 && index < sceneNames.Count ? sceneNames[index] : null; }

		internal static GameObject Prefab(string path)
		{
			GameObject prefab;
			if (prefabs.TryGetValue(path, out prefab)) return prefab;
			Func<GameObject> build;
			if (!prefabBuilders.TryGetValue(path, out build)) return null;
			prefabMode = true;
			try { prefab = build(); }
			finally { prefabMode = false; }
			return prefabs[path] = prefab;
		}

		internal static void Register(GameObject go)
		{
			go.isPrefab = prefabMode;
			if (!prefabMode) objects.Add(go);
		}

		static void Unload()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Destroy(go);
			objects.Clear();
			coroutines.Clear();
			touching.Clear();
			mouseTarget = null;
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		/// <summary>The scripts under go that run now, so that Switched can tell which stopped.</summary>
		internal static List<MonoBehaviour> Running(GameObject go)
		{
			return Tree(go).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(Runs).ToList();
		}

		internal static void Switched(GameObject go, List<MonoBehaviour> before)
		{
			foreach (MonoBehaviour b in before) if (!Runs(b)) Send(b, "OnDisable");
			Wake(go);
		}

		/// <summary>Awake for the scripts under go that are active and not yet awake, unless a scene
		/// is being built (then the load wakes them) or go is a prefab.</summary>
		internal static void Wake(GameObject go)
		{
			if (building || go.isPrefab || !go.activeInHierarchy) return;
			foreach (GameObject g in Tree(go).ToArray())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					if (!b.awoken && !b.Gone && g.activeInHierarchy)
					{
						b.awoken = true;
						Send(b, "Awake");
					}
		}

		internal static void Destroy(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			if (obj is GameObject)
			{
				GameObject go = (GameObject)obj;
				List<MonoBehaviour> before = Running(go);
				List<GameObject> tree = Tree(go).ToList();
				foreach (GameObject g in tree) g.destroyed = true;
				foreach (MonoBehaviour b in before) Send(b, "OnDisable");
				go.transform.SetParent(null);
				objects.RemoveAll(tree.Contains);
			}
			else if (obj is Component)
			{
				Component c = (Component)obj;
				if (c is MonoBehaviour && Runs((MonoBehaviour)c)) Send((MonoBehaviour)c, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay)
		{
			coroutines.Add(new Coroutine { owner = owner, method = method, resumeAt = Time.time + delay, frame = frameCount });
		}

		/// <summary>Runs a coroutine to its next yield: WaitForSeconds counts scaled time, anything
		/// else waits one frame.</summary>
		static void Step(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				coroutines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
			c.frame = frameCount;
		}

		// ---- contacts ----

		/// <summary>Tells the scripts when two boxes, one of them on a rigidbody, start or stop
		/// overlapping: triggers get OnTriggerEnter and OnTriggerExit, solid boxes OnCollisionEnter.</summary>
		static void Contacts()
		{
			List<Collider> boxes = Physics.Boxes();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Collider a = boxes[i], b = boxes[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb || !Overlap(a, b)) continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Deliver(a, "OnTriggerEnter", b);
						Deliver(b, "OnTriggerEnter", a);
					}
					else
					{
						Deliver(a, "OnCollisionEnter", new Collision { collider = b, contacts = new[] { new ContactPoint { thisCollider = a } } });
						Deliver(b, "OnCollisionEnter", new Collision { collider = a, contacts = new[] { new ContactPoint { thisCollider = b } } });
					}
				}
			foreach (Tuple<Collider, Collider> pair in touching)
				if (!now.Contains(pair) && boxes.Contains(pair.Item1) && boxes.Contains(pair.Item2) && (pair.Item1.isTrigger || pair.Item2.isTrigger))
				{
					Deliver(pair.Item1, "OnTriggerExit", pair.Item2);
					Deliver(pair.Item2, "OnTriggerExit", pair.Item1);
				}
			touching = now;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3[] ca = a.Corners(), cb = b.Corners();
			return ca.Max(p => p.x) >= cb.Min(p => p.x) && cb.Max(p => p.x) >= ca.Min(p => p.x)
				&& ca.Max(p => p.y) >= cb.Min(p => p.y) && cb.Max(p => p.y) >= ca.Min(p => p.y)
				&& ca.Max(p => p.z) >= cb.Min(p => p.z) && cb.Max(p => p.z) >= ca.Min(p => p.z);
		}

		/// <summary>To the scripts of the collider's object, and of the object above that holds its rigidbody.</summary>
		static void Deliver(Collider c, string message, object arg)
		{
			SendAll(c.gameObject, message, arg);
			Rigidbody body = c.attachedRigidbody;
			if (body != null && body.gameObject != c.gameObject) SendAll(body.gameObject, message, arg);
		}

		// ---- Instantiate ----

		/// <summary>Clones an object with its children and components, named "name(Clone)"; fields
		/// that point inside the cloned hierarchy point at the clones, in arrays and serializable
		/// classes too. A script keeps only its public fields, as Unity serializes them.</summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(source, null, map);
			root.name = source.name + "(Clone)";
			root.transform.localPosition = source.transform.position;
			root.transform.localRotation = source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			Wake(root);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.activeSelf = source.activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.SetParent(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components.Skip(1))
			{
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				copy.owner = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children.ToArray()) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(object source, object copy, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
				if (t != typeof(MonoBehaviour))
					foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						if (f.IsPublic || t.Assembly == typeof(Engine).Assembly)
							f.SetValue(copy, Remap(f.GetValue(source), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			if (value is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}
			if (value is Array)
			{
				Array copy = (Array)((Array)value).Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			Type t = value.GetType();
			if (t.IsClass && t.IsSerializable && t.Assembly != typeof(object).Assembly)
			{
				object copy = Activator.CreateInstance(t);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public)) f.SetValue(copy, Remap(f.GetValue(value), map));
				return copy;
			}
			return value;
		}
	}
}
