// Stand-in for the Unity engine (not Unity itself): camera, animation, sound and text components.
// Nothing is rendered or heard: a sound is written as one line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.camera).FirstOrDefault(c => c != null && c.enabled); }
		}

		float TanHalfFov { get { return Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		// Screen pixels, y up; z is the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float x = local.x / (local.z * TanHalfFov * aspect), y = local.y / (local.z * TanHalfFov);
			return new Vector3((x + 1f) * 0.5f * Screen.width, (y + 1f) * 0.5f * Screen.height, local.z);
		}

		public Ray ViewportPointToRay(Vector3 position)
		{
			var local = new Vector3((position.x * 2f - 1f) * TanHalfFov * aspect, (position.y * 2f - 1f) * TanHalfFov, 1f);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		public string name;
		public int layer;
		public float speed = 1f;
		public float length = 1f;
		public WrapMode wrapMode;
		internal bool playing;
		internal float startTime;

		// A clip runs for its length on scaled time, unless it loops or clamps forever.
		internal bool Running
		{
			get
			{
				if (!playing) return false;
				if (wrapMode == WrapMode.Loop || wrapMode == WrapMode.ClampForever || speed == 0f) return true;
				return (Time.time - startTime) * Math.Abs(speed) < length;
			}
		}
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				// An unknown name creates a new state here, where Unity's indexer returns null, so
				// Play on an unknown clip returns true instead of Unity's false.
				if (!states.TryGetValue(name, out state)) states[name] = state = new AnimationState { name = name };
				return state;
			}
		}

		public void AddClip(AnimationClip clip, string newName) { this[newName].length = clip.length; }
		public bool isPlaying { get { return states.Values.Any(s => s.Running); } }
		public bool IsPlaying(string name) { AnimationState s; return states.TryGetValue(name, out s) && s.Running; }

		// Stops the clips on the same layer; a clip that is already running is not rewound.
		public bool Play(string animation)
		{
			var state = this[animation];
			foreach (var other in states.Values)
				if (other != state && other.layer == state.layer) other.playing = false;
			if (!state.Running) { state.playing = true; state.startTime = Time.time; }
			return true;
		}

		public void Stop() { foreach (var s in states.Values) s.playing = false; }
		public void Stop(string name) { AnimationState s; if (states.TryGetValue(name, out s)) s.playing = false; }

		internal override Object CloneShallow()
		{
			var clone = (Animation)base.CloneShallow();
			clone.states = states.ToDictionary(s => s.Key, s => new AnimationState { name = s.Value.name, layer = s.Value.layer, speed = s.Value.speed, length = s.Value.length, wrapMode = s.Value.wrapMode });
			return clone;
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float minDistance = 1f;

		/// <summary>
		/// Clip, volume, volumeScale and position give no sound: each call only writes one line
		/// while the listener volume is above zero, whereas Unity plays the clip with those
		/// settings.
		/// </summary>
		internal static void Sound(AudioClip clip)
		{
			if (AudioListener.volume > 0f) Host.Event("sound: " + (clip == null ? "(no clip)" : clip.name));
		}

		public void PlayOneShot(AudioClip clip) { Sound(clip); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Sound(clip); }
		public void Play() { Sound(clip); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Sound(clip); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Sound(clip); }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}
}
