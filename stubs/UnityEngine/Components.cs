// Stands in for Unity: the built-in components the game's scripts use (physics, camera, sound,
// text, GUI texture), with only the members they call.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		internal Vector3 velocity;

		/// <summary>One fixed step (0.02 s) of Unity's default force mode, on a mass of 1; no gravity.</summary>
		public void AddForce(float x, float y, float z)
		{
			velocity = new Vector3(velocity.x + x * 0.02f, velocity.y + y * 0.02f, velocity.z + z * 0.02f);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>Its box in the world is position + center +- size / 2; rotation is not modelled.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;
	}

	public class Collision
	{
		internal Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct RaycastHit { }

	public struct Ray { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The camera on the object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return (object)g == null ? null : g.GetComponent<Camera>();
			}
		}
	}

	/// <summary>Writes a line naming the object whose sound plays.</summary>
	public class AudioSource : Behaviour
	{
		public void Play() { Console.WriteLine("sound: " + gameObject.name); }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public RectOffset border;
	}
}
