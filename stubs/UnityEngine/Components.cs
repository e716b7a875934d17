// Stand-in for the Unity engine (UnityEngine): animation, animator, audio, rendering, lights, particles and cameras.
// Nothing is drawn or heard: each keeps the state that the game sets and reads, and time moves it on.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class AnimationState {
		public string name;
		public float speed = 1, length = 1, time;
		internal bool playing;
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	// Clips by name; one asked for and never added is made with a length of one second.
	public class Animation : Behaviour {
		List<AnimationState> states = new List<AnimationState>();

		/// <summary>
		/// A clip never added is created on first lookup, unlike Unity, which gives null. So Play
		/// always finds a clip and returns true, where Unity returns false for an unknown one.
		/// </summary>
		public AnimationState this[string name] {
			get {
				AnimationState s = states.FirstOrDefault(x => x.name == name);
				if (s == null) states.Add(s = new AnimationState { name = name });
				return s;
			}
		}
		public bool isPlaying { get { return states.Any(s => s.playing); } }
		public bool IsPlaying (string name) { return states.Any(s => s.name == name && s.playing); }

		public bool Play () { return Play(states.Count > 0 ? states[0].name : ""); }
		// Plays from the clip's current time and stops the others.
		public bool Play (string name) {
			AnimationState played = this[name];
			foreach (AnimationState s in states) s.playing = s == played;
			return true;
		}

		// Past the end, or below zero backward, a clip stops and its time goes back to zero.
		internal override void Tick () {
			foreach (AnimationState s in states.Where(x => x.playing)) {
				s.time += s.speed * Time.deltaTime;
				if (s.speed >= 0 ? s.time >= s.length : s.time <= 0) { s.playing = false; s.time = 0; }
			}
		}

		internal override Component Clone () {
			Animation a = (Animation)base.Clone();
			a.states = states.Select(s => new AnimationState { name = s.name, speed = s.speed, length = s.length, time = s.time, playing = s.playing }).ToList();
			return a;
		}
	}

	public struct AnimatorStateInfo {
		public int nameHash;
	}

	public class Animator : Behaviour {
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool (string name, bool value) { parameters[name] = value; }
		public void SetFloat (string name, float value) { parameters[name] = value; }
		public bool GetBool (string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public float GetFloat (string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0; }
		/// <summary>
		/// This always gives the default state info, with nameHash 0, unlike Unity, which reports
		/// the state the layer is in.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo(); }

		public static int StringToHash (string name) {
			int h = unchecked((int)2166136261);
			foreach (char c in name) h = unchecked((h ^ c) * 16777619);
			return h;
		}

		internal override Component Clone () {
			Animator a = (Animator)base.Clone();
			a.parameters = new Dictionary<string, object>(parameters);
			return a;
		}
	}

	public class AudioClip : Object {
		public float length;
		public AudioClip (string name, float length) { this.name = name; this.length = length; }
	}

	// Plays its clip for the clip's length; a looping source plays until stopped.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		float left;

		public bool isPlaying { get { return left > 0; } }
		public void Play () { left = clip == null ? 0 : clip.length; }
		public void Stop () { left = 0; }
		public void PlayOneShot (AudioClip oneShot) { left = Math.Max(left, oneShot.length); }

		internal override void Tick () { if (!loop) left -= Engine.step; }
	}

	public class Texture : Object { }

	public class MovieTexture : Texture {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset (string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset (string propertyName) { Vector2 v; offsets.TryGetValue(propertyName, out v); return v; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
	}

	public class ParticleEmitter : Component {
		public int particleCount { get; private set; }
		public void Emit () { particleCount++; }
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class Halo : Behaviour { }

	public class TextMesh : Component {
		public string text = "";
	}

	public class GUITexture : Behaviour {
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);

		// The first enabled camera tagged MainCamera.
		public static Camera main { get { return Engine.all.OfType<Camera>().FirstOrDefault(c => c.Live && c.tag == "MainCamera"); } }

		/// <summary>
		/// The camera's rect is ignored and the whole screen is used, unlike Unity, which maps the
		/// point into the camera's viewport rectangle.
		/// </summary>
		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float k = (float)Math.Tan(fieldOfView * Math.PI / 360), w = Screen.width, h = Screen.height;
			return new Vector3((1 + p.x / (p.z * k * w / h)) * w / 2, (1 + p.y / (p.z * k)) * h / 2, p.z);
		}
	}
}
