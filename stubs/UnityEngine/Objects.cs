// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. No drawing; it lets the game's scripts run as Unity runs them:
// a destroyed object compares equal to null, Awake runs when a component is added, and
// Instantiate copies an object with its children and components.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return !(o is null) && !o.destroyed; }

		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return id; }

		public static Object Instantiate(Object original)
		{
			// Copies only GameObjects, because a component gives a null source and throws here,
			// while Unity clones that component's object and returns the matching component of the
			// copy.
			GameObject source = original as GameObject;
			return Engine.Clone(source, source.transform.localPosition, source.transform.localRotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone((GameObject)original, position, rotation);
		}

		/// <summary>Takes effect at the end of the frame, or once the delay has passed in game time.</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			// The cast throws on a component, so only whole objects can be destroyed here, while
			// Unity's Destroy can also remove a single component.
			Engine.destroyAt.Add(new KeyValuePair<GameObject, float>((GameObject)obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Transform t = ((GameObject)target).transform;
			while (t.parent != null) t = t.parent;
			// Keeps the root even when a child is passed, while Unity ignores the call on a child
			// object and logs a warning.
			t.gameObject.kept = true;
		}

		/// <summary>Every active GameObject, or every component of the type on one, in an array of that type.</summary>
		public static Object[] FindObjectsOfType(System.Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.Live())
			{
				if (type == typeof(GameObject)) found.Add(go);
				else found.AddRange(go.components.FindAll(c => type.IsInstanceOfType(c)));
			}
			Object[] array = (Object[])System.Array.CreateInstance(type, found.Count);
			found.CopyTo(array);
			return array;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			Add(typeof(Transform));
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool active { get { return activeSelf; } set { SetActive(value); } }
		/// <summary>
		/// Only sets the flag, while Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		internal bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal Component Add(System.Type type)
		{
			Component c = (Component)System.Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(System.Type type)
		{
			Component c = Add(type);
			Engine.Call(c, "Awake");
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return null;
		}

		internal T[] GetComponents<T>() where T : class
		{
			return components.FindAll(c => c is T).ConvertAll(c => c as T).ToArray();
		}

		/// <summary>Calls the method of that name on every script of this object.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			// The options argument is ignored, while Unity logs an error under RequireReceiver
			// when no script has the method.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Call(c, methodName, value);
		}

		/// <summary>An active object of that name, else null.</summary>
		public static GameObject Find(string name)
		{
			// Matches the whole name only, while Unity's Find also walks a slash-separated path.
			foreach (GameObject go in Engine.Live())
				if (go.name == name) return go;
			return null;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Routine { owner = this, body = routine });
		}

		public void StopAllCoroutines()
		{
			Engine.routines.RemoveAll(r => r.owner == this);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			// Keeps the local position, rotation and scale, so the world pose changes, while
			// Unity's parent setter keeps the world pose.
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		internal Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			return position + rotation * Vector3.Scale(lossyScale, p);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, local = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
		}

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		/// <summary>Moves along the object's own axes, or the world's with Space.World.</summary>
		public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			Vector3 v = new Vector3(x, y, z);
			position = position + (relativeTo == Space.Self ? rotation * v : v);
		}
	}
}
