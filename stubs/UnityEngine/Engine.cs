// Stand-in for the Unity engine (UnityEngine): the frame loop, messages, coroutines, time, input and the application.
// Engine, Input.Set* and Prefab are the host's: the start and the tests build a scene and run it through them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal const float step = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> all = new List<Component>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, double>> pending = new List<KeyValuePair<Object, double>>();
		internal static int frameCount, fixedTicks, endTicks;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Run (int frames) { for (int i = 0; i < frames; i++) Frame(); }
		public static void RunSeconds (float seconds) { Run((int)Math.Round(seconds / step)); }

		public static void Frame () {
			frameCount++;
			// Each frame runs exactly one FixedUpdate, with the scaled frame step as
			// Time.deltaTime, unlike Unity, which runs as many fixed steps of Time.fixedDeltaTime
			// as game time has advanced.
			Time.deltaTime = step * Time.timeScale;
			Time.t += Time.deltaTime;
			bool starting = true;
			while (starting) {
				starting = false;
				foreach (MonoBehaviour b in all.OfType<MonoBehaviour>().ToArray())
					if (!b.started && b.Live) { b.started = true; starting = true; Send(b, "Start", null); }
			}
			if (Time.deltaTime > 0) {
				Each("FixedUpdate");
				foreach (Component c in all.ToArray()) if (c.Live) c.FixedTick();
				Physics.Triggers();
				fixedTicks++;
				Resume(2);
			}
			Each("Update");
			Resume(1);
			foreach (Component c in all.ToArray()) if (c.Live) c.Tick();
			Each("LateUpdate");
			Each("OnGUI");
			endTicks++;
			Resume(3);
			foreach (KeyValuePair<Object, double> p in pending.ToArray())
				if (p.Value <= Time.t + 1e-6) { pending.Remove(p); DestroyNow(p.Key); }
			routines.RemoveAll(r => r.dead || r.done);
		}

		// Destroys every object and clears input, time, the application and the random seed.
		public static void Reset () {
			foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null) g.SetActive(false);
			objects.Clear(); all.Clear(); routines.Clear(); pending.Clear();
			Physics.contacts.Clear();
			Input.Clear();
			Time.t = 0; Time.deltaTime = 0; Time.timeScale = 1;
			Application.loadedLevel = 0; Application.levelCount = 1; Application.hasQuit = false;
			Screen.width = 1024; Screen.height = 768;
			Random.seed = 0;
			frameCount = fixedTicks = endTicks = 0;
		}

		// A template for Instantiate: it runs nothing and is found by nothing; its copies start active.
		public static GameObject Prefab (string name) {
			GameObject g = new GameObject(name);
			g.prefab = true;
			return g;
		}

		static void Each (string message) {
			foreach (Component c in all.ToArray())
				if (c is MonoBehaviour && c.started && c.Live) Send(c, message, null);
		}

		internal static object Call (Component c, string name, object value) {
			if (!(c is MonoBehaviour) || c.destroyed) return null;
			Type type = c.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m)) {
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			if (m == null) return null;
			// An exception thrown by a message or coroutine step escapes into the frame loop and
			// stops it, unlike Unity, which logs it and goes on with the other scripts.
			return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		// A message: a method that returns IEnumerator starts as a coroutine.
		internal static void Send (Component c, string name, object value) {
			IEnumerator steps = Call(c, name, value) as IEnumerator;
			if (steps != null) StartRoutine((MonoBehaviour)c, steps, null);
		}

		internal static Coroutine StartRoutine (MonoBehaviour owner, IEnumerator steps, string name) {
			Coroutine r = new Coroutine { owner = owner, steps = steps, name = name };
			routines.Add(r);
			Step(r);
			return r;
		}

		static void Step (Coroutine r) {
			while (!r.dead) {
				if (!r.steps.MoveNext() || r.dead) {
					r.done = true;
					if (r.parent != null) Step(r.parent);
					return;
				}
				object y = r.steps.Current;
				if (y is Coroutine) {
					Coroutine child = (Coroutine)y;
					if (child.done || child.dead) continue;
					child.parent = r;
					r.wait = 4;
				} else if (y is WaitForSeconds) {
					r.wait = 1; r.tick = frameCount; r.until = Time.t + ((WaitForSeconds)y).seconds;
				} else if (y is WaitForFixedUpdate) {
					r.wait = 2; r.tick = fixedTicks;
				} else if (y is WaitForEndOfFrame) {
					r.wait = 3; r.tick = endTicks;
				} else {
					r.wait = 1; r.tick = frameCount; r.until = 0;
				}
				return;
			}
		}

		// 1: next frame's Update (null, WaitForSeconds when its time has come), 2: after the physics step, 3: end of frame.
		static void Resume (int wait) {
			foreach (Coroutine r in routines.ToArray()) {
				if (r.dead || r.done || r.wait != wait) continue;
				bool ready = wait == 1 ? frameCount > r.tick && Time.t >= r.until - 1e-6
					: wait == 2 ? fixedTicks > r.tick : endTicks > r.tick;
				if (ready) Step(r);
			}
		}

		internal static void ChangeActivity (GameObject g, Action change) {
			List<Transform> tree = new List<Transform>();
			Collect(g.transform, tree);
			bool[] before = tree.Select(t => t.gameObject.activeInHierarchy).ToArray();
			change();
			for (int i = 0; i < tree.Count; i++)
				if (tree[i].gameObject.activeInHierarchy != before[i])
					foreach (Component c in tree[i].gameObject.components.ToArray()) c.Sync();
		}

		static void Collect (Transform t, List<Transform> tree) {
			tree.Add(t);
			foreach (Transform c in t.children) Collect(c, tree);
		}

		static void DestroyNow (Object o) {
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g != null) {
				foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
				g.destroyed = true;
				foreach (Component c in g.components.ToArray()) { if (c.awoken) Call(c, "OnDestroy", null); c.destroyed = true; c.Sync(); all.Remove(c); }
				g.transform.Reparent(null);
				objects.Remove(g);
			} else if (o is Component) {
				Component c = (Component)o;
				if (c.awoken) Call(c, "OnDestroy", null);
				c.destroyed = true;
				c.Sync();
				all.Remove(c);
				c.gameObject.components.Remove(c);
			}
		}

		// Copies the whole hierarchy; references inside it point at the copies.
		internal static Object Clone (Object original, Vector3? position, Quaternion? rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			// Only fields that hold an Object directly are pointed at the copies. Lists and arrays
			// of references keep the originals, unlike Unity, which remaps those too.
			foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object value = f.GetValue(c) as Object;
						if ((object)value != null && map.ContainsKey(value)) f.SetValue(c, map[value]);
					}
			copy.SetActive(source.active);
			return map[original];
		}

		static GameObject Copy (GameObject source, Dictionary<Object, Object> map) {
			GameObject g = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = false };
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component copy = c.Clone();
				copy.awoken = copy.live = copy.started = false;
				g.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) {
				GameObject g2 = Copy(child.gameObject, map);
				g2.transform.Reparent(g.transform);
				g2.active = child.gameObject.active;
			}
			return g;
		}
	}

	public static class Time {
		internal static double t;
		static float scale = 1;
		public static float time { get { return (float)t; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get { return scale; } set { scale = value; } }
	}

	public enum KeyCode { Tab }

	public static class Input {
		// The frame in which each button or key went down; a missing name is up.
		static Dictionary<string, int> down = new Dictionary<string, int>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void SetButton (string name, bool isDown) { Set(name, isDown); }
		public static void SetKey (string name, bool isDown) { Set("key " + name, isDown); }
		public static void SetKey (KeyCode key, bool isDown) { SetKey(key.ToString(), isDown); }
		public static void SetAxis (string name, float value) { axes[name] = value; }
		internal static void Clear () { down.Clear(); axes.Clear(); }

		static void Set (string name, bool isDown) {
			if (!isDown) down.Remove(name);
			else if (!down.ContainsKey(name)) down[name] = Engine.frameCount + 1;
		}
		static bool Pressed (string name) { int f; return down.TryGetValue(name, out f) && f == Engine.frameCount; }

		public static bool GetButton (string name) { return down.ContainsKey(name); }
		public static bool GetButtonDown (string name) { return Pressed(name); }
		public static bool GetKeyDown (string name) { return Pressed("key " + name); }
		public static bool GetKeyDown (KeyCode key) { return GetKeyDown(key.ToString()); }
		/// <summary>
		/// Axes give exactly the value set, with no smoothing, and an unknown button or axis gives
		/// false or 0. Unity, by contrast, smooths keyboard axes in GetAxis and throws for a name
		/// not set up in the input manager.
		/// </summary>
		public static float GetAxis (string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		public static float GetAxisRaw (string name) { return GetAxis(name); }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static int levelCount { get; set; } = 1;
		public static bool hasQuit { get; internal set; }
		/// <summary>
		/// Only the index is kept and logged, and nothing is unloaded or loaded, unlike Unity,
		/// which replaces the scene's objects.
		/// </summary>
		public static void LoadLevel (int index) { loadedLevel = index; Debug.Log("LoadLevel " + index); }
		public static void Quit () { hasQuit = true; Debug.Log("Quit"); }
	}

	public static class Screen {
		public static int width = 1024, height = 768;
		public static bool showCursor = true;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogWarning (object message) { Console.WriteLine("Warning: " + message); }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay (Vector3 start, Vector3 dir) { }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Gizmos {
		public static Color color;
		public static void DrawSphere (Vector3 center, float radius) { }
		public static void DrawWireCube (Vector3 center, Vector3 size) { }
	}

	public static class Random {
		static int seedValue;
		static System.Random numbers = new System.Random(0);
		public static int seed { get { return seedValue; } set { seedValue = value; numbers = new System.Random(value); } }
		// The int form leaves max out; the float form may give max.
		public static int Range (int min, int max) { return max <= min ? min : numbers.Next(min, max); }
		public static float Range (float min, float max) { return min + (float)(numbers.Next(0, (1 << 24) + 1) / (double)(1 << 24)) * (max - min); }
		public static Vector3 insideUnitSphere {
			get {
				while (true) {
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.magnitude <= 1) return v;
				}
			}
		}
	}
}
