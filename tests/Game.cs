using System;
using System.Diagnostics;
using System.IO;

/// <summary>Runs the example program as a player would: one command a line on its input.</summary>
static class Game
{
	// Centres of the buttons on the default 768 by 1024 screen, from the rectangles `screen` prints.
	public const string Start = "click 385 829", Play301 = "click 385 783", Play501 = "click 385 587",
		PlayCricket = "click 385 389", Quit = "click 692 33", Yes = "click 296 508", No = "click 462 508",
		Ok = "click 378 492", Menu = "click 382 600";

	// Swipes (dx, dy in px) found with the program to land where they are named.
	public static readonly string Bull = Throw(0, 200), OuterBull = Throw(0, 205), Single20 = Throw(0, 250),
		Triple20 = Throw(0, 268), Border = Throw(0, 320), Triple19 = Throw(-20, 139),
		Triple18 = Throw(40, 255), Triple17 = Throw(20, 139), Triple16 = Throw(-52, 162), Triple15 = Throw(53, 161);

	/// <summary>Long enough for the computer's three darts, hits or misses.</summary>
	public const string ComputerTurn = "wait 33";

	/// <summary>A swipe by (dx, dy) px, then the time the dart takes to land, stay and be replaced.</summary>
	public static string Throw(int dx, int dy)
	{
		return "swipe 384 100 " + (384 + dx) + " " + (100 + dy) + "\nwait 7";
	}

	/// <summary>Everything the program prints for these commands.</summary>
	public static string Run(params string[] commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Example.dll") + "\"")
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		using (Process program = Process.Start(start))
		{
			program.StandardInput.Write(string.Join("\n", commands) + "\n");
			program.StandardInput.Close();
			string output = program.StandardOutput.ReadToEnd();
			program.WaitForExit();
			return output;
		}
	}

	/// <summary>What each `screen` command printed, with the lines logged before the next one.</summary>
	public static string[] Screens(params string[] commands)
	{
		return Run(commands).Split("screen 768x1024")[1..];
	}
}
