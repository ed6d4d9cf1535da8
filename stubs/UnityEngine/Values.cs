// Stands in for Unity: vectors, math, random numbers, logging, time, screen, touch input,
// PlayerPrefs and Resources, with only the members the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		/// <summary>Turns a's direction toward b's by the fraction t of the angle between them, and
		/// interpolates the length.</summary>
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			float la = a.magnitude, lb = b.magnitude, length = la + (lb - la) * t;
			if (la == 0 || lb == 0) return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
			Vector3 u = new Vector3(a.x / la, a.y / la, a.z / la), v = new Vector3(b.x / lb, b.y / lb, b.z / lb);
			double dot = Math.Clamp(u.x * v.x + u.y * v.y + u.z * v.z, -1f, 1f), angle = Math.Acos(dot) * t;
			// w: the unit vector in the plane of u and v, at right angles to u, toward v.
			Vector3 w = new Vector3((float)(v.x - u.x * dot), (float)(v.y - u.y * dot), (float)(v.z - u.z * dot));
			float lw = w.magnitude;
			if (lw < 1e-6f) return new Vector3(u.x * length, u.y * length, u.z * length);
			float c = (float)Math.Cos(angle) * length, s = (float)Math.Sin(angle) * length / lw;
			return new Vector3(u.x * c + w.x * s, u.y * c + w.y * s, u.z * c + w.z * s);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();
		/// <summary>min inclusive, max exclusive.</summary>
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float deltaTime { get { return 1 / 60f; } }
	}

	/// <summary>Set by the host.</summary>
	public static class Screen
	{
		public static int width = 768, height = 1024;
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
	}

	/// <summary>Set by the host each frame.</summary>
	public static class Input
	{
		public static int touchCount;
		public static Touch touch;
		public static Vector3 mousePosition;
		public static Touch GetTouch(int index) { return touch; }
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static void SetInt(string key, int value) { ints[key] = value; }
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetString(string key, string value) { strings[key] = value; }
		public static string GetString(string key) { string v; return strings.TryGetValue(key, out v) ? v : ""; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>Called by the host: keeps the prefab out of the scene, loadable by its name.</summary>
		public static void Register(GameObject prefab)
		{
			prefabs[prefab.name] = prefab;
			prefab.inScene = false;
			Engine.objects.Remove(prefab);
		}

		/// <summary>A registered prefab, else the art file Resources/PATH.png or .ttf beside the program, else null.</summary>
		public static Object Load(string path)
		{
			GameObject prefab;
			if (prefabs.TryGetValue(path, out prefab)) return prefab;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".png")) return new Texture2D { name = path };
			if (File.Exists(file + ".ttf")) return new Font { name = path };
			return null;
		}
	}
}
