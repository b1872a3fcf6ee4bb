// Stand-in for the Unity engine's values and built-in components (UnityEngine), with only the members the game calls.
// Sound is not played: an AudioSource keeps what it was asked to play.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public record struct Vector2(float x, float y);

	public record struct Vector3(float x, float y, float z)
	{
		public float magnitude
		{
			get { return MathF.Sqrt(x * x + y * y + z * z); }
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public record struct Color(float r, float g, float b, float a = 1f)
	{
		public static Color red
		{
			get { return new Color(1f, 0f, 0f); }
		}
	}

	public struct LayerMask
	{
		private int mask;

		public static implicit operator int(LayerMask layerMask)
		{
			return layerMask.mask;
		}

		public static implicit operator LayerMask(int mask)
		{
			return new LayerMask { mask = mask };
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime
		{
			// Fixed at 1/60 s in this stub, unlike Unity, where deltaTime is the measured time of
			// the last frame.
			get { return 1f / 60f; }
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept only in memory for the run, unlike Unity's PlayerPrefs, which are saved to disk.
		/// </summary>
		private static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return prefs.TryGetValue(key, out object value) ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return prefs.TryGetValue(key, out object value) ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public class Transform : Component
	{
		private Transform up;

		internal List<Transform> children = new List<Transform>();

		public Vector3 position;

		public Vector3 forward = new Vector3(0f, 0f, 1f);

		public Transform parent
		{
			get { return up; }
			set
			{
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void LookAt(Transform target)
		{
			Vector3 way = target.position - position;
			// Only forward is set here, unlike Unity's LookAt, which rotates the transform.
			forward = way * (1f / way.magnitude);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Camera : Behaviour
	{
		public int cullingMask = -1;
	}

	public class Material : Object
	{
		public Color color;
	}

	public class Renderer : Component
	{
		private Material own;

		public Material material
		{
			get { return own ??= new Material(); }
			set { own = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static bool pause;

		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool loop;

		public bool isPlaying { get; private set; }

		/// <summary>
		/// Every clip this source was asked to play, in order.
		/// </summary>
		public List<AudioClip> played = new List<AudioClip>();

		public void Play()
		{
			isPlaying = true;
			played.Add(clip);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			// volumeScale is ignored here; Unity scales the clip's volume by it.
			played.Add(clip);
		}
	}
}
