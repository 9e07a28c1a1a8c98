// Stand-in for the Unity engine's components and services that the game's scripts use: sound
// sources that only keep time (no output), an animator that keeps its parameters, renderers and
// cameras that draw nothing, box colliders for trigger contacts, PlayerPrefs kept in a file, and
// Input as the host sets it.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop;
		bool playing;
		float playedAt;

		/// <summary>From Play until Stop, or until the clip's length has passed when it does not loop.</summary>
		public bool isPlaying
		{
			get { return playing && (loop || clip == null || Time.realtimeSinceStartup - playedAt < clip.length); }
		}

		public void Play()
		{
			playing = true;
			playedAt = Time.realtimeSinceStartup;
		}

		public void Stop() { playing = false; }
	}

	/// <summary>Keeps the parameters it is given; plays no animation.</summary>
	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetInteger(string name, int value) { values[name] = value; }
		public void SetBool(string name, bool value) { values[name] = value; }
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public enum TransparencySortMode { Default, Perspective, Orthographic }

	public class Camera : Behaviour
	{
		public TransparencySortMode transparencySortMode;

		/// <summary>The first enabled camera in the scene.</summary>
		public static Camera main
		{
			get
			{
				foreach (Object c in FindObjectsOfType(typeof(Camera)))
					if (((Camera)c).enabled) return (Camera)c;
				return null;
			}
		}
	}

	public class GUITexture : Behaviour
	{
	}

	public class GUIContent
	{
		public string text = string.Empty;
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		/// <summary>The box's middle in the world, and its size from its scale, turned only by mirroring.</summary>
		internal Vector3[] Bounds()
		{
			Vector3 s = Vector3.Scale(size, transform.lossyScale);
			return new[] { transform.TransformPoint(center), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) };
		}
	}

	public class HideInInspector : System.Attribute
	{
	}

	public class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class UnityException : System.Exception
	{
	}

	/// <summary>Kept in memory and written to the host's file by Save.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		/// <summary>For the host: reads the prefs that Save wrote to this file, or none if there is no file.</summary>
		public static void Load(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] f = line.Split('\t');
				if (f[1] == "int") values[f[0]] = int.Parse(f[2], CultureInfo.InvariantCulture);
				else if (f[1] == "float") values[f[0]] = float.Parse(f[2], CultureInfo.InvariantCulture);
				else values[f[0]] = f[2];
			}
		}

		public static void Save()
		{
			if (file == null) return;
			if (Path.GetDirectoryName(Path.GetFullPath(file)) is string folder) Directory.CreateDirectory(folder);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> p in values)
				lines.Add(p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + System.Convert.ToString(p.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(file, lines);
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public enum KeyCode { RightArrow = 275, LeftArrow = 276 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>Input as the host sets it between frames.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly Dictionary<KeyCode, int> released = new Dictionary<KeyCode, int>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>The fingers on the screen in the coming frame.</summary>
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		/// <summary>True in the frame the key is released.</summary>
		public static bool GetKeyUp(KeyCode key)
		{
			int frame;
			return released.TryGetValue(key, out frame) && frame == Time.frameCount;
		}

		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0;
		}

		/// <summary>For the host: a key goes down, or comes up in the coming frame.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (down) held.Add(key);
			else if (held.Remove(key)) released[key] = Time.frameCount + 1;
		}

		/// <summary>For the host: the mouse's movement, "Mouse X" or "Mouse Y".</summary>
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void Reset()
		{
			held.Clear();
			released.Clear();
			axes.Clear();
			touches = new Touch[0];
		}
	}
}
