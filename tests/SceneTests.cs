/*
 * xUnit tests that run the example scene inside this process. They set Screen sizes, static game
 * fields and PlayerPrefs, step it with Engine.Frame, and then check rectangles, drawn controls,
 * scores and the winner. The tests share this static state, so each test sets every value it reads
 * before it steps a frame.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs and rules checked inside this process, on the scene the example program builds.</summary>
public class SceneTests
{
	/// <summary>
	/// Runs once before the first test, so objects such as "Background" and "GameManager" already
	/// exist for GameObject.Find.
	/// </summary>
	static SceneTests()
	{
		Program.BuildScene();
		Engine.Frame(null);
	}

	static void AssertRect(float x, float y, float width, float height, Rect r)
	{
		// The 0.05 tolerance lets repeating fractions such as 133.33 match.
		Assert.Equal(new[] { x, y, width, height }, new[] { r.x, r.y, r.width, r.height }, (a, b) => System.Math.Abs(a - b) < 0.05f);
	}

	[Fact]
	public void ControlRectanglesFollowTheScreenSize()
	{
		Screen.width = 768;
		Screen.height = 1024;
		// At 768x1024, ScaleRect_ is expected to scale x by 0.75 and y by 4/3: 100 becomes 75 and
		// 133.33, 200 becomes 150, and 50 becomes 66.67.
		AssertRect(75, 133.33f, 150, 66.67f, ScaleRect_.scaledRect(100, 100, 200, 50));
		// scalRect_cs is expected to return the rectangle unchanged at this size and to double it
		// at twice the size.
		AssertRect(100, 100, 200, 50, scalRect_cs.scaledRect(100, 100, 200, 50));
		Screen.width = 1536;
		Screen.height = 2048;
		AssertRect(150, 266.67f, 300, 133.33f, ScaleRect_.scaledRect(100, 100, 200, 50));
		AssertRect(200, 200, 400, 100, scalRect_cs.scaledRect(100, 100, 200, 50));
	}

	[Fact]
	public void BackgroundCoversTheWholeScreenEveryFrame()
	{
		GUITexture background = GameObject.Find("Background").GetComponent<GUITexture>();
		Screen.width = 1024;
		Screen.height = 768;
		// The inset is checked only after a frame, so it must follow each resize.
		Engine.Frame(null);
		AssertRect(0, 0, 1024, 768, background.pixelInset);
		Screen.width = 768;
		Screen.height = 1024;
		Engine.Frame(null);
		AssertRect(0, 0, 768, 1024, background.pixelInset);
	}

	[Fact]
	public void GameOverShowsTheComputerAsWinnerWhenItFinished()
	{
		GameManager manager = GameObject.Find("GameManager").GetComponent<GameManager>();
		GameManager.GAMETYPE = "301";
		DartPhysics.PlayerName = "secondPlayer";
		manager.GAMESTAGE = "GAMEOVER";
		// With the second player current in a 301 game, the GAMEOVER frame must draw a control
		// ending in "computerWon" and none ending in "playerWon".
		Engine.Frame(null);
		Assert.Contains(Engine.Drawn, control => control.EndsWith("computerWon"));
		Assert.DoesNotContain(Engine.Drawn, control => control.EndsWith("playerWon"));
	}

	[Fact]
	public void HitOnANumberWithoutALabelScoresZero()
	{
		// This cell carries the DartPosition tag and a collider, and the dart is placed on top of
		// it so that they overlap.
		GameObject cell = new GameObject("Cell") { tag = "DartPosition" };
		cell.transform.position = new Vector3(0, 0, -60);
		cell.AddComponent<BoxCollider>();
		GameObject thrown = new GameObject("Dart1(Clone)");
		thrown.transform.position = cell.transform.position;
		thrown.AddComponent<Rigidbody>();
		thrown.AddComponent<BoxCollider>();
		thrown.AddComponent<DestroyARDart>();
		GameManager.GAMETYPE = "301";
		DartPhysics.PlayerName = "firstPlayer";
		GameManager.plyr1 = 301;
		GameManager.str1 = null;
		DestroyARDart.int_col = 20;
		Engine.Frame(null);
		Object.Destroy(cell);
		Object.Destroy(thrown);
		// The extra frame after Destroy keeps the objects from reaching later tests.
		Engine.Frame(null);
		Assert.Equal("0", GameManager.str1);
		Assert.Equal(301, GameManager.plyr1);
	}

	[Fact]
	public void CricketComputerWinsWhenItClosesAfterThePlayerWithMorePoints()
	{
		GameManager manager = GameObject.Find("GameManager").GetComponent<GameManager>();
		// Marks every Cricket number closed for both sides, with the second player ahead on
		// points, 20 to 0.
		foreach (string number in new[] { "20", "19", "18", "17", "16", "15", "25" })
		{
			PlayerPrefs.SetInt(number + " count", 3);
			PlayerPrefs.SetInt(number + " count_player2", 3);
		}
		GameManager.gamecricketSelected = true;
		GameManager.GAMETYPE = "801";
		GameManager.plyr1 = 0;
		GameManager.plyr2 = 20;
		manager.GAMESTAGE = "STAGE2";
		Engine.Frame(null);
		Assert.Equal("GAMEOVER", manager.GAMESTAGE);
		Assert.Equal("SecndPlayer", PlayerPrefs.GetString("player Winner"));
	}

	/// <summary>A dart of that name lands on a cell with a Cricket, the hit's value read as DestroyARDart leaves it.</summary>
	static void Hit(string dart, int value)
	{
		GameObject cell = new GameObject("Cell");
		cell.transform.position = new Vector3(0, 0, -50);
		cell.AddComponent<BoxCollider>();
		cell.AddComponent<Cricket>();
		GameObject thrown = new GameObject(dart);
		thrown.transform.position = cell.transform.position;
		thrown.AddComponent<Rigidbody>();
		thrown.AddComponent<BoxCollider>();
		// Resets collisionCount so that this hit is counted as a new one.
		DestroyARDart.collisionCount = 0;
		DestroyARDart.int_col = value;
		// Ten frames are stepped before the cell and dart are removed.
		for (int i = 0; i < 10; i++) Engine.Frame(null);
		Object.Destroy(cell);
		Object.Destroy(thrown);
		Engine.Frame(null);
	}

	[Fact]
	public void CricketMarksPastThreeScoreOnlyWhileTheOtherSideHasTheNumberOpen()
	{
		GameManager.gamecricketSelected = true;
		PlayerPrefs.SetInt("Player1 Score", 0);
		PlayerPrefs.SetInt("Player2 Score", 0);
		PlayerPrefs.SetInt("20 count", 3);
		PlayerPrefs.SetInt("20 count_player2", 0);
		// Player 1 has 20 closed and player 2 has no marks on it, so the full 60 is added.
		Hit("Dart1(Clone)", 60);
		Assert.Equal(60, PlayerPrefs.GetInt("Player1 Score"));

		PlayerPrefs.SetInt("20 count_player2", 3);
		// Both sides have 20 closed, so the score stays at 60.
		Hit("Dart1(Clone)", 60);
		Assert.Equal(60, PlayerPrefs.GetInt("Player1 Score"));

		PlayerPrefs.SetInt("20 count_player2", 2);
		// Player 2 starts with 2 marks, and a hit worth 40 leaves 4 marks, 20 points for player 2,
		// and player 1 unchanged.
		Hit("Dart2(Clone)", 40);
		Assert.Equal(20, PlayerPrefs.GetInt("Player2 Score"));
		Assert.Equal(4, PlayerPrefs.GetInt("20 count_player2"));
		Assert.Equal(60, PlayerPrefs.GetInt("Player1 Score"));
	}
}
