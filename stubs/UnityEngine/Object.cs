// Stands in for Unity: objects, game objects, components, behaviours and their coroutines,
// with only the members the game's scripts and the example host call.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

		// A destroyed object compares equal to null and converts to false, as in Unity.
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (Alive(obj)) Engine.destroyQueue.Add(obj);
		}

		/// <summary>Copies a prefab into the scene as "NAME(Clone)", with copies of its components.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject prefab = (GameObject)original;
			GameObject copy = new GameObject(prefab.name + "(Clone)");
			copy.tag = prefab.tag;
			copy.components.Clear();
			foreach (Component c in prefab.components)
			{
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				Engine.Add(clone);
			}
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, inScene = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value) { active = value; }
		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type) return c;
			return null;
		}

		/// <summary>Public GUIStyle fields left null get a new style, as Unity's serializer gives them.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null) f.SetValue(c, new GUIStyle());
			components.Add(c);
			Engine.Add(c);
			return c;
		}

		/// <summary>Calls the named method, whatever its access, on every behaviour of this object.</summary>
		public void SendMessage(string methodName) { Send(methodName); }

		internal void Send(string methodName, params object[] args)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Call(c, methodName, args);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.objects)
				if (g.active && g.name == name) return g;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in Engine.objects)
				if (g.active && g.tag == tag) return g;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine at once up to its first yield; it stops when this behaviour is destroyed.</summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Call(this, methodName)); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
