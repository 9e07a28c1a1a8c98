// Stand-in for the Unity engine's player loop, as the host (example/) drives it: the scene table,
// the prefabs, one fixed frame step at a time. A frame starts new scripts, sends trigger contacts,
// runs Update, resumes coroutines, then destroys and loads levels. An exception in a script is
// printed and the frame goes on, as in Unity.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const float FrameStep = 1f / 60;

		/// <summary>Builds the objects of each scene, by the name Application.LoadLevel is given.</summary>
		public static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		public static bool quitRequested;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static readonly List<KeyValuePair<GameObject, float>> destroyAt = new List<KeyValuePair<GameObject, float>>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static string pendingLevel;
		static HashSet<long> touching = new HashSet<long>();
		static readonly Dictionary<System.Tuple<System.Type, string, int>, MethodInfo> methods = new Dictionary<System.Tuple<System.Type, string, int>, MethodInfo>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float time;
		}

		/// <summary>Clears the world: every object, prefab, timer and input, as at a new start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			prefabs.Clear();
			destroyAt.Clear();
			routines.Clear();
			touching.Clear();
			pendingLevel = null;
			quitRequested = false;
			Time.Reset();
			Input.Reset();
		}

		/// <summary>Takes the object and its children out of the scene and keeps it for Resources.Load.</summary>
		public static void AddPrefab(GameObject prefab)
		{
			prefabs[prefab.name] = prefab;
			foreach (GameObject go in Tree(prefab)) objects.Remove(go);
		}

		/// <summary>Destroys every object that DontDestroyOnLoad does not keep and builds the scene.</summary>
		public static void Load(string level)
		{
			if (!scenes.ContainsKey(level))
			{
				System.Console.Error.WriteLine("Level '" + level + "' couldn't be loaded: it is not in the scene table");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept) DestroyNow(go);
			Application.loadedLevelName = level;
			Time.timeSinceLevelLoad = 0;
			scenes[level]();
		}

		/// <summary>Runs one frame.</summary>
		public static void Step()
		{
			Time.Advance(FrameStep);
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour m in Scripts())
				{
					if (m.started || m.destroyed || !m.enabled || !m.gameObject.activeInHierarchy) continue;
					m.started = any = true;
					Call(m, "Start");
				}
			}
			Triggers();
			DestroyDue();
			foreach (MonoBehaviour m in Scripts())
				if (m.started && !m.destroyed && m.enabled && m.gameObject.activeInHierarchy) Call(m, "Update");
			foreach (Routine r in routines.ToArray())
				if (Time.frameCount >= r.frame && Time.time >= r.time && routines.Remove(r) && !r.owner.destroyed) Resume(r);
			DestroyDue();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		/// <summary>Destroys what is due, after each phase of the frame as Unity does.</summary>
		static void DestroyDue()
		{
			foreach (KeyValuePair<GameObject, float> d in destroyAt.ToArray())
			{
				if (d.Value > Time.time) continue;
				destroyAt.Remove(d);
				DestroyNow(d.Key);
			}
		}

		/// <summary>Every live object in the scene that is active with its parents.</summary>
		internal static List<GameObject> Live()
		{
			return objects.FindAll(go => !go.destroyed && go.activeInHierarchy);
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Live())
				foreach (Component c in go.components)
					if (c is MonoBehaviour m && m.enabled) list.Add(m);
			return list;
		}

		static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToArray())
				foreach (GameObject go in Tree(child.gameObject)) yield return go;
		}

		static void DestroyNow(GameObject root)
		{
			if (root.destroyed) return;
			foreach (GameObject go in Tree(root))
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
				objects.Remove(go);
			}
			root.transform.parent = null;
			routines.RemoveAll(r => r.owner.destroyed);
		}

		internal static void Resume(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return;
			}
			catch (System.Exception e)
			{
				Report(e);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = Time.frameCount + 1;
			r.time = wait == null ? 0 : Time.time + wait.seconds;
			routines.Add(r);
		}

		/// <summary>Calls a script's method of that name, public or private, if it has one.</summary>
		internal static void Call(object target, string method, params object[] args)
		{
			System.Tuple<System.Type, string, int> key = System.Tuple.Create(target.GetType(), method, args.Length);
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (System.Type t = key.Item1; t != null && found == null; t = t.BaseType)
					found = System.Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						m => m.Name == method && m.GetParameters().Length <= args.Length);
				methods[key] = found;
			}
			if (found == null) return;
			try
			{
				found.Invoke(target, found.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		static void Report(System.Exception e)
		{
			System.Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		/// <summary>OnTriggerEnter goes to both objects when two boxes, one a trigger, begin to overlap.</summary>
		static void Triggers()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject go in Live())
				boxes.AddRange(go.components.FindAll(c => c is BoxCollider).ConvertAll(c => (BoxCollider)c));
			List<Vector3[]> bounds = boxes.ConvertAll(b => b.Bounds());
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if (!(a.isTrigger || b.isTrigger) || !Overlap(bounds[i], bounds[j])) continue;
					long key = (long)System.Math.Min(a.id, b.id) << 32 | (long)System.Math.Max(a.id, b.id);
					now.Add(key);
					if (touching.Contains(key)) continue;
					a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
					b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
				}
			}
			touching = now;
		}

		static bool Overlap(Vector3[] a, Vector3[] b)
		{
			return Mathf.Abs(a[0].x - b[0].x) * 2 < a[1].x + b[1].x
				&& Mathf.Abs(a[0].y - b[0].y) * 2 < a[1].y + b[1].y
				&& Mathf.Abs(a[0].z - b[0].z) * 2 < a[1].z + b[1].z;
		}

		/// <summary>Copies the object with its children and components; references inside the copy point into it.</summary>
		internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				for (System.Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
				{
					if (t == typeof(MonoBehaviour)) continue;
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(pair.Key);
						if (value is Object o && map.ContainsKey(o)) value = map[o];
						if (value is Material m) value = new Material { color = m.color };
						f.SetValue(pair.Value, value);
					}
				}
			}
			foreach (Object c in new List<Object>(map.Values))
				if (c is MonoBehaviour) Call(c, "Awake");
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.activeSelf = source.activeSelf;
			Transform from = source.transform, to = go.transform;
			to.parent = parent;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			map[source] = go;
			map[from] = to;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = go.Add(c.GetType());
			foreach (Transform child in from.children) Copy(child.gameObject, to, map);
			return go;
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeSinceLevelLoad, timeScale = 1;
		internal static int frameCount;
		/// <summary>Frame time unaffected by timeScale.</summary>
		internal static float realtimeSinceStartup;

		internal static void Advance(float step)
		{
			frameCount++;
			deltaTime = step * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			realtimeSinceStartup += step;
		}

		internal static void Reset()
		{
			deltaTime = time = timeSinceLevelLoad = realtimeSinceStartup = 0;
			timeScale = 1;
			frameCount = 0;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		/// <summary>Unity writes the prefs on quitting.</summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.quitRequested = true;
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject prefab;
			return Engine.prefabs.TryGetValue(path, out prefab) ? prefab : null;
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
}
