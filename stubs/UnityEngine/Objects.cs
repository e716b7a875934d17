// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and scripts, with the engine's life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object equals null, as in the engine.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return base.GetHashCode(); }
		public override string ToString () { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate (Object original) { return Engine.Clone(original, null, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static void Destroy (Object obj) { Destroy(obj, 0f); }
		public static void Destroy (Object obj, float t) { if (obj != null) Engine.pending.Add(new KeyValuePair<Object, double>(obj, Time.t + t)); }
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true, prefab;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			if (active == value) return;
			Engine.ChangeActivity(this, () => active = value);
		}

		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// A tag that no object carries gives null in this stub, while Unity throws when the tag is
		/// not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }

		internal void Attach (Component c) {
			c.gameObject = this;
			components.Add(c);
			Engine.all.Add(c);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent (Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			c.Sync();
			return c;
		}

		public T GetComponent<T> () { foreach (Component c in components) if (c is T) return (T)(object)c; return default(T); }
		public Component GetComponent (Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public Component GetComponent (string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T[] GetComponents<T> () { return components.OfType<T>().ToArray(); }
		public T[] GetComponentsInChildren<T> () {
			List<T> found = new List<T>();
			if (activeInHierarchy) found.AddRange(components.OfType<T>());
			for (int i = 0; i < transform.childCount; i++) found.AddRange(transform.GetChild(i).gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		// Reaches every script of this object that has the method, private ones too.
		public void SendMessage (string methodName) { SendMessage(methodName, null); }
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray()) Engine.Send(c, methodName, value);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object {
		internal bool awoken, live, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		internal virtual bool Live { get { return !destroyed && gameObject.activeInHierarchy; } }
		// Brings Awake, OnEnable and OnDisable up to date with the object's state.
		internal virtual void Sync () { }
		internal virtual void Tick () { }
		internal virtual void FixedTick () { }
		internal virtual Component Clone () { return (Component)MemberwiseClone(); }

		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage (string methodName) { gameObject.SendMessage(methodName, null); }
		public void SendMessage (string methodName, object value) { gameObject.SendMessage(methodName, value); }

		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Camera camera { get { return gameObject.camera; } }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { if (isEnabled != value) { isEnabled = value; Sync(); } } }

		internal override bool Live { get { return isEnabled && base.Live; } }

		internal override void Sync () {
			if (!awoken && !destroyed && gameObject.activeInHierarchy) {
				awoken = true;
				Engine.Call(this, "Awake", null);
			}
			if (Live != live) {
				live = !live;
				Engine.Call(this, live ? "OnEnable" : "OnDisable", null);
			}
			if (destroyed || !gameObject.activeInHierarchy) Engine.routines.ForEach(r => { if (r.owner == this) r.dead = true; });
		}
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine (string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine (string methodName, object value) {
			return Engine.StartRoutine(this, (IEnumerator)Engine.Call(this, methodName, value), methodName);
		}
		// Stops the coroutines of this script that were started by that name.
		public void StopCoroutine (string methodName) {
			Engine.routines.ForEach(r => { if (r.owner == this && r.name == methodName) r.dead = true; });
		}
		public static void print (object message) { Debug.Log(message); }
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator steps;
		internal Coroutine parent;
		internal bool dead, done;
		internal int wait, tick;
		internal double until;
	}

	public sealed class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForFixedUpdate { }
	public sealed class WaitForEndOfFrame { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		internal Type type;
		public RequireComponent (Type type) { this.type = type; }
	}
	public sealed class HideInInspector : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class AddComponentMenu : Attribute {
		/// <summary>
		/// The menu name is dropped here; in Unity it only places the script in the editor's
		/// component menu, so play is the same.
		/// </summary>
		public AddComponentMenu (string menuName) { }
	}
}
