// Does Unity's part for the game: builds in code the objects its scene would hold, runs the
// frames, and takes the player's taps and swipes from standard input, one command a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	static readonly int[] Sectors = { 20, 1, 18, 4, 13, 6, 10, 15, 2, 17, 3, 19, 7, 16, 8, 11, 14, 9, 12, 5 };

	public static void Main()
	{
		BuildScene();
		Engine.Frame(null);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			float[] n = Array.ConvertAll(words[1..], w => float.Parse(w, CultureInfo.InvariantCulture));
			switch (words[0])
			{
				case "click":
					Engine.Frame(new Vector3(n[0], n[1], 0));
					break;
				case "swipe":
					Touch(TouchPhase.Began, n[0], n[1]);
					Touch(TouchPhase.Moved, (n[0] + n[2]) / 2, (n[1] + n[3]) / 2);
					Touch(TouchPhase.Ended, n[2], n[3]);
					Input.touchCount = 0;
					break;
				case "wait":
					for (int i = Mathf.RoundToInt(n[0] / Time.deltaTime); i > 0; i--) Engine.Frame(null);
					break;
				case "screen":
					PrintScreen();
					break;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
		}
	}

	/// <summary>The scene: camera, managers, the board and its face, sounds, background and the dart prefabs.</summary>
	public static void BuildScene()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		GameObject board = new GameObject("Dartboard");
		board.transform.position = new Vector3(0, 0, 20);
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.dartBoard = board;
		// Set in the scene's inspector: the images that tell the winner on the game-over screen.
		manager.playerWon.normal.background = new Texture2D { name = "playerWon" };
		manager.computerWon.normal.background = new Texture2D { name = "computerWon" };
		new GameObject("GameObject").AddComponent<DartPhysics>();
		new GameObject("DartHit").AddComponent<AudioSource>();
		new GameObject("DartThrough").AddComponent<AudioSource>();
		GameObject background = new GameObject("Background");
		background.AddComponent<GUITexture>();
		background.AddComponent<Scaling>();
		for (int i = 0; i < 90; i++)
			for (int j = 0; j < 90; j++)
				Cell(-4.45f + i * 0.1f, -4.45f + j * 0.1f);
		Prefab("Dart1");
		Prefab("Dart2");
	}

	/// <summary>A 0.1 m square of the board's face, 1 m deep, holding the value at its centre.</summary>
	static void Cell(float x, float y)
	{
		GameObject cell = new GameObject("Cell");
		cell.transform.position = new Vector3(x, y, 20);
		cell.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 1);
		int value = Value(x, y);
		if (value == 0)
		{
			cell.tag = "Border_Darboard";
			return;
		}
		cell.tag = "DartPosition";
		cell.AddComponent<TextMesh>().text = value.ToString();
		cell.AddComponent<Cricket>();
	}

	/// <summary>A real dartboard's value at (x, y) metres, scaled 20 times; 0 outside the double ring.</summary>
	static int Value(float x, float y)
	{
		double r = Math.Sqrt(x * x + y * y) * 1000 / 20;
		if (r <= 6.35) return 50;
		if (r <= 15.9) return 25;
		if (r > 170) return 0;
		int value = Sectors[(int)((Math.Atan2(x, y) * 180 / Math.PI + 369) % 360 / 18)];
		if (r >= 162) return value * 2;
		return r >= 99 && r <= 107 ? value * 3 : value;
	}

	static void Prefab(string name)
	{
		GameObject dart = new GameObject(name) { tag = "DartSwipe" };
		dart.transform.position = new Vector3(0, 0, 15);
		dart.AddComponent<Rigidbody>();
		dart.AddComponent<BoxCollider>();
		dart.AddComponent<DestroyARDart>();
		Resources.Register(dart);
	}

	/// <summary>One frame of a touch at a screen point (origin bottom left).</summary>
	static void Touch(TouchPhase phase, float x, float y)
	{
		Input.touchCount = 1;
		Input.touch.phase = phase;
		Input.mousePosition = new Vector3(x, y, 0);
		Engine.Frame(null);
	}

	static void PrintScreen()
	{
		Console.WriteLine("screen " + Screen.width + "x" + Screen.height);
		foreach (string control in Engine.Drawn) Console.WriteLine(control);
		Console.WriteLine(GameObject.Find("Dartboard") != null ? "board shown" : "board hidden");
		foreach (GameObject o in Engine.Objects)
			if (o.tag == "DartSwipe") Console.WriteLine("dart " + o.name + " at " + o.transform.position);
	}
}
