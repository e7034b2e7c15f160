// Stand-in for the Unity 4 engine (UnityEngine): camera, audio, particles, textures, colliders, physics and the Android bridge, recording what they are asked to do.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
		// The first active camera tagged "MainCamera".
		public static Camera main { get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
	}

	public class AudioClip : Object
	{
		public float length = 1f;
		public AudioClip(string name = "") { this.name = name; }
	}

	// Records what it plays: Played (every source, in order) and lastPlayed (this source).
	public class AudioSource : Behaviour
	{
		public static List<string> Played = new List<string>();
		public string lastPlayed;
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;
		bool playing;
		double start;

		void OnEnable() { if (playOnAwake && clip != null) Play(); }
		public bool isPlaying { get { return playing && clip != null && (loop || Time.t - start < clip.length); } }
		public void Play() { playing = true; start = Time.t; if (clip != null) Record(clip); }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { Record(clip); }
		void Record(AudioClip c) { lastPlayed = c.name; Played.Add(c.name); Console.Error.WriteLine("AudioSource: " + c.name); }
	}

	public class ParticleSystem : Component
	{
		public bool loop = true;
		public bool isPlaying = true;
		public void Play(bool withChildren = true) { foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }) p.isPlaying = true; }
		public void Stop(bool withChildren = true) { foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }) p.isPlaying = false; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		// A force over one physics step of 0.02 s on a mass of 1.
		public void AddForce(Vector3 force) { velocity += force * 0.02f; }
	}

	public class NavMeshAgent : Behaviour { }

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		// The segment against the world-space boxes of enabled BoxColliders on the masked layers (rotation
		// ignored); a box that holds the start point is not hit, as in Unity.
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			Vector3 d = end - start;
			float best = 2f;
			foreach (GameObject g in Host.Objects())
			{
				if (!g.activeInHierarchy || (layerMask >> g.layer & 1) == 0) continue;
				foreach (BoxCollider c in g.GetComponents<BoxCollider>())
				{
					if (!c.enabled) continue;
					Vector3 mid = c.transform.TransformPoint(c.center), half = Vector3.Scale(c.transform.lossyScale, c.size) * 0.5f;
					float t0 = 0f, t1 = 1f;
					for (int i = 0; i < 3 && t0 <= t1; i++)
					{
						float lo = mid[i] - Mathf.Abs(half[i]), hi = mid[i] + Mathf.Abs(half[i]);
						if (Mathf.Abs(d[i]) < 1e-7f) { if (start[i] < lo || start[i] > hi) t0 = 2f; continue; }
						float a = (lo - start[i]) / d[i], b = (hi - start[i]) / d[i];
						t0 = Mathf.Max(t0, Mathf.Min(a, b));
						t1 = Mathf.Min(t1, Mathf.Max(a, b));
					}
					if (t0 > 0f && t0 <= t1 && t0 < best)
					{
						best = t0;
						hitInfo = new RaycastHit { point = start + d * t0, distance = d.magnitude * t0, collider = c };
					}
				}
			}
			return best <= 1f;
		}
	}

	public static class StaticBatchingUtility
	{
		public static void Combine(GameObject staticBatchRoot) { }
	}

	// The Android side is a device: each call is recorded in Calls ("class.method(args)") and logged.
	public class AndroidJavaClass
	{
		public static List<string> Calls = new List<string>();
		string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public void CallStatic(string methodName, params object[] args)
		{
			string call = className + "." + methodName + "(" + string.Join(", ", args) + ")";
			Calls.Add(call);
			Console.Error.WriteLine("AndroidJavaClass: " + call);
		}
	}
}
