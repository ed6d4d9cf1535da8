/*
 * Plays the game through the example program, one process per test, and checks what it prints: the
 * GUI controls as GUI.Record formats them, the "sound:" lines, "board shown" or "board hidden" and
 * the dart positions. Game.Run gives the whole output, and Game.Screens gives one piece per
 * "screen" command, holding that command's lines and everything logged before the next one.
 * Rectangles must match to one decimal, so a change of layout or screen size breaks these strings.
 * A "wait n" runs RoundToInt(n × 60) frames; for example, "wait 0.1" runs 6 frames.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The jobs of ../shared/JOBS.md, played through the example program.</summary>
public class PlayTests
{
	/// <summary>
	/// Rectangle, empty text, then the texture name, as GUI.Record writes a control.
	/// </summary>
	const string StartButton = "Button (127.1, 763.6, 516.2, 131.7) \"\" 3D Dart GUI/start";
	/// <summary>
	/// Prefix of the player's first dart slot; adding the slot's text and a closing quote checks
	/// what it holds, and FirstSlot + "\"" checks that it is empty.
	/// </summary>
	const string FirstSlot = "Label (149.7, 96.9, 65, 65) \"";
	const string ComputerFirstSlot = "Label (405.1, 96.9, 65, 65) \"";

	/// <summary>
	/// Score labels as Record prints them, with the newline escaped; the spacing differs between
	/// the two and must match exactly.
	/// </summary>
	static string Player(int score) { return "\"Player1 \\n " + score + "\""; }
	static string Computer(int score) { return "\"Computer  \\n" + score + "\""; }

	/// <summary>
	/// Reads the first Dart1(Clone) line. If there is none, the groups are empty, float.Parse
	/// throws, and the test fails here.
	/// </summary>
	static float[] DartPosition(string screen)
	{
		Match m = Regex.Match(screen, @"dart Dart1\(Clone\) at \((.*), (.*), (.*)\)");
		return new[] { float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value), float.Parse(m.Groups[3].Value) };
	}

	[Fact]
	public void StartShowsTheMenuWithTheBoardHidden()
	{
		// Main has already run one frame before reading input, so the menu is drawn without a
		// click.
		string screen = Game.Screens("screen")[0];
		Assert.Contains("Label (85.6, 183.6, 586, 440)", screen);
		Assert.Contains(StartButton, screen);
		Assert.Contains("board hidden", screen);
	}

	[Fact]
	public void StartButtonOpensTheGameTypes()
	{
		// A click runs a single frame with the tap; the wait lets the next frames draw the game
		// types.
		string screen = Game.Screens(Game.Start, "wait 0.1", "screen")[0];
		Assert.Contains("Button (178.7, 720.8, 413.6, 124.5) \"\" 3D Dart GUI/301 deactive", screen);
		Assert.Contains("Button (178.7, 525.1, 413.6, 124.5) \"\" 3D Dart GUI/501 deactive", screen);
		Assert.Contains("Button (178.7, 326.5, 413.6, 124.5) \"\" 3D Dart GUI/cricket deactive", screen);
	}

	[Theory]
	[InlineData(Game.Play301, 301)]
	[InlineData(Game.Play501, 501)]
	public void CountdownGameStartsBothScoresAtItsTotal(string button, int total)
	{
		// One second, or 60 frames, is enough for the board and the first dart to appear.
		string screen = Game.Screens(Game.Start, button, "wait 1", "screen")[0];
		Assert.Contains(Player(total), screen);
		Assert.Contains(Computer(total), screen);
		Assert.Contains("board shown", screen);
		Assert.Contains("dart Dart1(Clone) at (0.0, 0.0, 15.0)", screen);
	}

	[Fact]
	public void CricketGameShowsAnEmptyGrid()
	{
		string screen = Game.Screens(Game.Start, Game.PlayCricket, "wait 1", "screen")[0];
		string[] numbers = { "20", "19", "18", "17", "16", "15", "25" };
		for (int i = 0; i < 7; i++)
			Assert.Contains("Label (" + new[] { 155, 230, 300, 370, 440, 510, 580 }[i] + ", 988.3, 30, 25) \"" + numbers[i] + "\"", screen);
		// Each of the seven grid columns draws one texture of each of these names.
		Assert.Equal(7, Regex.Matches(screen, "DartBoard/005").Count);
		Assert.Equal(7, Regex.Matches(screen, "DartBoard/001").Count);
		Assert.Contains(Player(0), screen);
		Assert.Contains(Computer(0), screen);
	}

	[Fact]
	public void UpwardSwipeThrowsTheDartTowardTheBoard()
	{
		// The swipe goes up and to the right, so the dart should move in +x and be flying between
		// its spawn at z 15 and the board at z 20.
		string output = Game.Run(Game.Start, Game.Play301, "wait 1", "swipe 384 100 484 300", "wait 1", "screen");
		float[] at = DartPosition(output);
		Assert.True(at[0] > 0 && at[2] > 15 && at[2] < 19.5f, string.Join(", ", at));
		Assert.Contains("sound: DartThrough", output);
	}

	[Fact]
	public void DownwardOrShortSwipeThrowsNothing()
	{
		// A downward swipe and a 5 px swipe both leave the dart at its spawn point.
		string output = Game.Run(Game.Start, Game.Play301, "wait 1", "swipe 384 300 384 100", "swipe 384 100 384 105", "wait 5", "screen");
		Assert.DoesNotContain("sound: DartThrough", output);
		Assert.Contains("dart Dart1(Clone) at (0.0, 0.0, 15.0)", output);
	}

	/// <summary>A number's value goes into the slot and off the score; the border puts "0" there and leaves the score.</summary>
	[Theory]
	[InlineData(250, "20", 281)]
	[InlineData(320, "0", 301)]
	public void HitFillsTheNextSlotAndScoresTheNumberButNotTheBorder(int swipe, string slot, int score)
	{
		// Throw adds "wait 7" after the swipe, so the dart has landed and the slot is filled.
		// Single 20 gives 301 − 20 = 281; the border gives "0" and leaves 301.
		string output = Game.Run(Game.Start, Game.Play301, "wait 1", Game.Throw(0, swipe), "screen");
		Assert.Contains("sound: DartHit", output);
		Assert.Contains(FirstSlot + slot + "\"", output);
		Assert.Contains(Player(score), output);
		Assert.Equal(2, Regex.Matches(output, "waitForCreate method call").Count);
	}

	[Fact]
	public void DartStaysAboutTwoSecondsThenTheNextIsMadeAndThreeThrowsPassTheTurn()
	{
		// After the third throw, Dart2 waits at the spawn point and the computer's empty slot is
		// drawn in place of the player's.
		string[] screens = Game.Screens(Game.Start, Game.Play301, "wait 1", "swipe 384 100 384 350", "wait 5.5", "screen",
			"wait 1", "screen", Game.Single20, Game.Single20, "screen");
		Assert.Contains("dart Dart1(Clone) at (0.0, 1.5, 19.5)", screens[0]);
		Assert.Contains("dart Dart1(Clone) at (0.0, 0.0, 15.0)", screens[1]);
		Assert.Contains("dart Dart2(Clone) at (0.0, 0.0, 15.0)", screens[2]);
		Assert.Contains(ComputerFirstSlot + "\"", screens[2]);
		Assert.DoesNotContain(FirstSlot, screens[2]);
	}

	[Fact]
	public void ComputerThrowsItsThreeDartsThenTheTurnComesBack()
	{
		// Six whooshes: three for the player's darts and three for the computer's.
		string output = Game.Run(Game.Start, Game.Play301, "wait 1", Game.Single20, Game.Single20, Game.Single20, Game.ComputerTurn, "screen");
		Assert.Equal(6, Regex.Matches(output, "sound: DartThrough").Count);
		Assert.Contains("dart Dart1(Clone) at (0.0, 0.0, 15.0)", output);
		Assert.Contains(FirstSlot + "\"", output);
	}

	[Fact]
	public void DartStillFlyingAfterFiveSecondsIsAMissWithAPopup()
	{
		// A 700 px swipe takes the dart past the board, so the slot records "0" and the score is
		// unchanged.
		string[] screens = Game.Screens(Game.Start, Game.Play301, "wait 1", Game.Throw(300, 700), "screen", Game.Ok, "wait 0.1", "screen");
		Assert.Contains("Window (150.4, 350.5, 458, 165) \"\" 3D Dart GUI/PopUp/DartMissed1", screens[0]);
		Assert.Contains(FirstSlot + "0\"", screens[0]);
		Assert.Contains(Player(301), screens[0]);
		Assert.DoesNotContain("DartMissed1", screens[1]);
	}

	[Fact]
	public void BustIn301PutsBackTheScoreAndEndsTheTurn()
	{
		// 301 − 180 = 121, then 121 − 120 = 1, and the border scores 0. The Bull's 50 then goes
		// past zero, so the score returns to 1 and Dart2 shows the turn has passed.
		string output = Game.Run(Game.Start, Game.Play301, "wait 1", Game.Triple20, Game.Triple20, Game.Triple20, Game.ComputerTurn,
			Game.Triple20, Game.Triple20, Game.Border, Game.ComputerTurn, Game.Bull, "screen");
		Assert.Contains(Player(1), output);
		Assert.Contains("dart Dart2(Clone) at (0.0, 0.0, 15.0)", output);
	}

	[Fact]
	public void BustIn501PutsBackTheScoreFromBeforeTheThrow()
	{
		// 501 − 180 − 180 = 141, then 141 − 120 = 21. The Bull's 50 would go past zero, so the
		// score returns to 21, its value before that dart.
		string output = Game.Run(Game.Start, Game.Play501, "wait 1", Game.Triple20, Game.Triple20, Game.Triple20, Game.ComputerTurn,
			Game.Triple20, Game.Triple20, Game.Triple20, Game.ComputerTurn, Game.Triple20, Game.Triple20, Game.Bull, "screen");
		Assert.Contains(Player(21), output);
	}

	[Fact]
	public void ExactlyZeroEndsThe301GameAndANewOneCanStart()
	{
		// Two Triple20 throws take 121 down to 1, so this swipe, a little right of a single 20,
		// must score exactly 1 to reach zero.
		string[] screens = Game.Screens(Game.Start, Game.Play301, "wait 1", Game.Triple20, Game.Triple20, Game.Triple20, Game.ComputerTurn,
			Game.Triple20, Game.Triple20, "swipe 384 100 404 350", "wait 4", "screen", "wait 1", "screen",
			Game.Menu, "wait 0.1", "screen", Game.Start, Game.Play301, "wait 1", "screen");
		Assert.Contains(Player(0), screens[0]);
		Assert.Contains("board shown", screens[0]);
		Assert.Contains("Label (150.4, 250.5, 458, 165) \"\" playerWon", screens[1]);
		Assert.DoesNotContain("computerWon", screens[1]);
		Assert.Contains("board hidden", screens[1]);
		Assert.Contains(StartButton, screens[2]);
		Assert.Contains(Player(301), screens[3]);
		Assert.Contains("board shown", screens[3]);
	}

	[Fact]
	public void CricketHitsAddMarksAndMarksPastThreeScore()
	{
		// A single 20 gives one mark and no points. A Triple20 then brings 20 to four marks, and
		// the one mark past three scores 20.
		string[] screens = Game.Screens(Game.Start, Game.PlayCricket, "wait 1", Game.Single20, "screen", Game.Triple20, "screen");
		Assert.Contains("Texture (155, 893.3, 30, 25) \"\" DartBoard/006", screens[0]);
		Assert.Contains(Player(0), screens[0]);
		Assert.Contains("Texture (155, 893.3, 30, 25) \"\" DartBoard/008", screens[1]);
		Assert.Contains(Player(20), screens[1]);
	}

	[Fact]
	public void CricketSideThatClosesEverythingWithMorePointsWins()
	{
		// These throws close 20 through 15 and then the bull, Bull and OuterBull together, ending
		// the game.
		string[] screens = Game.Screens(Game.Start, Game.PlayCricket, "wait 1", Game.Triple20, Game.Triple20, Game.Triple19, Game.ComputerTurn,
			Game.Triple18, Game.Triple17, Game.Triple16, Game.ComputerTurn, Game.Triple15, Game.Bull, Game.OuterBull, "screen",
			Game.Menu, "wait 0.1", "screen");
		Assert.Contains("Label (150.4, 150.5, 458, 165) \"\" playerWon", screens[0]);
		Assert.Contains("board hidden", screens[0]);
		Assert.Contains(StartButton, screens[1]);
	}

	[Fact]
	public void QuitPopupNoResumesAndYesReturnsToTheMenu()
	{
		// After No, a swipe still throws (z > 15). Yes removes every dart, and a new 301 game
		// starts with an empty first slot.
		string[] screens = Game.Screens(Game.Start, Game.Play301, "wait 1", Game.Single20, Game.Quit, "wait 0.1", "screen", Game.No, "wait 0.1", "screen",
			"swipe 384 100 384 350", "wait 1", "screen", "wait 7", Game.Quit, Game.Yes, "wait 0.1", "screen",
			Game.Start, Game.Play301, "wait 1", "screen");
		Assert.Contains("Window (150.4, 350.5, 458, 186) \"\" 3D Dart GUI/PopUP/Quitgame1", screens[0]);
		Assert.Contains("Button (222.4, 482.2, 148.2, 51.6) \"\" 3D Dart GUI/PopUP/YesButton", screens[0]);
		Assert.Contains("Button (388.5, 482.2, 148.2, 51.6) \"\" 3D Dart GUI/PopUP/NoButton", screens[0]);
		Assert.DoesNotContain("Quitgame1", screens[1]);
		Assert.True(DartPosition(screens[2])[2] > 15);
		Assert.Contains(StartButton, screens[3]);
		Assert.Contains("board hidden", screens[3]);
		Assert.DoesNotContain("dart Dart", screens[3]);
		Assert.Contains(FirstSlot + "\"", screens[4]);
	}
}
