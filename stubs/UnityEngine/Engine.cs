// Stands in for Unity's player loop: the scene's objects, and one frame at a time, called by
// the host (the example program) in place of the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<MonoBehaviour> fresh = new List<MonoBehaviour>(), behaviours = new List<MonoBehaviour>();
		static readonly List<BoxCollider> colliders = new List<BoxCollider>();
		static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static readonly List<(MonoBehaviour owner, IEnumerator body, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static double time;

		/// <summary>The scene's objects, for the host to show.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects; } }

		/// <summary>The controls the last OnGUI drew: kind, rectangle on screen, text, texture name.</summary>
		public static readonly List<string> Drawn = new List<string>();

		internal static void Add(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				fresh.Add(b);
				if (Method(b.GetType(), "Update") != null || Method(b.GetType(), "OnGUI") != null) behaviours.Add(b);
			}
			if (c is BoxCollider) colliders.Add((BoxCollider)c);
			if (c is Rigidbody) bodies.Add((Rigidbody)c);
		}

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		/// <summary>Calls the named method whatever its access; nothing when the type has none.</summary>
		internal static object Call(Component target, string name, params object[] args)
		{
			MethodInfo m = Method(target.GetType(), name);
			return m == null ? null : m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		/// <summary>Runs a coroutine to its next yield, and keeps it until its wait is over.</summary>
		internal static void Resume(MonoBehaviour owner, IEnumerator body)
		{
			if (!body.MoveNext()) return;
			WaitForSeconds wait = body.Current as WaitForSeconds;
			routines.Add((owner, body, time + (wait == null ? 0 : wait.seconds)));
		}

		static bool Live(Component c)
		{
			return !c.destroyed && c.gameObject.inScene && c.gameObject.active;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 p = a.transform.position, q = b.transform.position;
			return Math.Abs(p.x + a.center.x - q.x - b.center.x) < (a.size.x + b.size.x) / 2
				&& Math.Abs(p.y + a.center.y - q.y - b.center.y) < (a.size.y + b.size.y) / 2
				&& Math.Abs(p.z + a.center.z - q.z - b.center.z) < (a.size.z + b.size.z) / 2;
		}

		/// <summary>One frame: Awake and Start for new behaviours, physics and collisions, Update,
		/// coroutines whose wait is over, OnGUI with the frame's tap (null for none), then the
		/// deferred Destroys.</summary>
		public static void Frame(Vector3? tap)
		{
			time += Time.deltaTime;
			MonoBehaviour[] starting = fresh.FindAll(Live).ToArray();
			fresh.Clear();
			foreach (MonoBehaviour b in starting) Call(b, "Awake");
			foreach (MonoBehaviour b in starting) { b.started = true; Call(b, "Start"); }

			List<(BoxCollider, BoxCollider)> hits = new List<(BoxCollider, BoxCollider)>();
			foreach (Rigidbody body in bodies.FindAll(Live))
			{
				Transform t = body.transform;
				t.position = new Vector3(t.position.x + body.velocity.x * Time.deltaTime, t.position.y + body.velocity.y * Time.deltaTime, t.position.z + body.velocity.z * Time.deltaTime);
				BoxCollider a = body.gameObject.GetComponent<BoxCollider>();
				if (!Object.Alive(a) || !a.enabled) continue;
				foreach (BoxCollider b in colliders)
				{
					if (b == a || !b.enabled || !Live(b)) continue;
					if (!Overlap(a, b)) touching.Remove((a, b));
					else if (touching.Add((a, b))) hits.Add((a, b));
				}
			}
			foreach ((BoxCollider a, BoxCollider b) in hits)
			{
				if (!a.enabled || !b.enabled) continue;
				a.gameObject.Send("OnCollisionEnter", new Collision(b.gameObject));
				b.gameObject.Send("OnCollisionEnter", new Collision(a.gameObject));
			}

			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && b.enabled && Live(b)) Call(b, "Update");

			foreach (var r in routines.ToArray())
			{
				if (r.owner.destroyed) routines.Remove(r);
				else if (time >= r.at) { routines.Remove(r); Resume(r.owner, r.body); }
			}

			Drawn.Clear();
			GUI.tap = tap;
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && b.enabled && Live(b))
				{
					Call(b, "OnGUI");
					GUI.EndWindows();
				}
			GUI.tap = null;

			foreach (Object o in destroyQueue.ToArray())
			{
				o.destroyed = true;
				GameObject g = o as GameObject;
				if ((object)g != null)
				{
					objects.Remove(g);
					g.inScene = false;
					foreach (Component c in g.components) c.destroyed = true;
				}
				else ((Component)o).gameObject.components.Remove((Component)o);
			}
			destroyQueue.Clear();
			behaviours.RemoveAll(b => b.destroyed);
			colliders.RemoveAll(c => c.destroyed);
			bodies.RemoveAll(c => c.destroyed);
		}
	}
}
