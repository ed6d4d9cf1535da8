/*
 * Runs the menus and scoreboard of a darts game through Unity's immediate-mode GUI, as a small
 * state machine keyed by the GAMESTAGE string. The stages are STAGE1 (start screen), GAMETYPE
 * (choose 301, 501 or cricket), STAGE2 (playing) and GAMEOVER. Start loads the style art and the
 * cricket mark images, then OnGUI redraws the current stage on each GUI event and moves between
 * stages when buttons are pressed. Game state is kept in public static fields (gameType, GAMETYPE,
 * plyr1, plyr2, str1 to str3), in DartPhysics statics, and in PlayerPrefs keys such as the
 * per-number cricket counts, "finalScore", "player Winner" and "QuitDartGame". Starting a game
 * shows the board and sends "CreateDart" to the object named "GameObject". Leaving a game destroys
 * the object tagged "DartSwipe" and clears the shared turn state.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Set to "player1" or "player2" when that side has three or more hits on all seven cricket
	/// numbers; ResetCricketGamePlay clears it.
	/// </summary>
	public string playerCricketGameComplete = string.Empty;
	public static string rotateString = "Rotate";
	RaycastHit hit;
	Ray ray;
	GameObject rotateObject;

	public GUIStyle cricketScoreStyle;
	public GUIStyle quitButton;
	public GUIStyle DartMissedPopup;
	public Rect DartMissedWindow;
	public GUIStyle okayButtonStyle;
	public string moveDartString = "Move Dart";
	public GUIStyle AgePopUp;
	public GUIStyle DistancePopUp;
	public GUIStyle QuitPopUP;
	public GUIStyle left;
	public GUIStyle right;
	public GUIStyle playButtonStyle;
	public bool optionSelect = true;
	public float x = 100, y = 100, w = 100, h = 100;
	public Rect AgePopUpWindow = new Rect();
	public Rect DistancePopUpWindow = new Rect();
	public Rect QuitPopUPWindow = new Rect();
	public GUIStyle easyGameStyle, medGameStyle, HardGameStyle;
	
	public GUIStyle yesButtonStyle ,noButtonStyle;
	/// <summary>
	/// Starting total for the chosen game: 301 or 501, or 0 for cricket and after quitting; it is
	/// copied into plyr1 and plyr2 when a game begins.
	/// </summary>
	public static int gameType = 301;
	public static bool dartBoardDetected = false;
	public GameObject dartBoard;

	public GUIStyle playerScoreStyle, player1ScoreStyle, computerScoreStyle;
	public GUIStyle baseLineStyle, optionStyle, logoStyle, freePlayStyle, StartButton;
	public GUIStyle AIPlayStyle, MultiPlayStyle, game301Style, game501Style, gamecricketStyle, gamePlayStyle;
	public GUIStyle dartMark, dart;
	public bool game301Selected = false ,game501Selected = false;
	public static bool gamecricketSelected = false;
	public static bool showPopUp = true;
	/// <summary>
	/// Mark images indexed directly by a cricket hit count read from PlayerPrefs; Crt_textures_p1
	/// draws the row for the unsuffixed keys, and Crt_textures draws the row for the "_player2"
	/// keys.
	/// </summary>
	public Texture[] Crt_textures , Crt_textures_p1;
	public string GAMESTAGE; // like MainMenu stage, GameType stage or Playing stage.
	/// <summary>
	/// Holds "301" or "501", or "801", which is the value ResetCricketGamePlay stores for cricket;
	/// OnGUI compares against "801" to decide whether to draw the cricket board and read the stored
	/// winner.
	/// </summary>
	public static string GAMETYPE;
	/// <summary>
	/// Scores shown under "Player1" and "Computer"; both start at gameType when a game is picked,
	/// so 301 in a 301 game and 0 in cricket.
	/// </summary>
	public static int plyr1 = 0;
	public static int plyr2 = 0;
	int win_20;
	int win_19;
	int win_18;
	int win_17;
	int win_16;
	int win_15;
	int win_center;
	/// <summary>
	/// Runs once before the first OnGUI call. It hides the board, starts on the STAGE1 menu, loads
	/// the style art and seeds the PlayerPrefs values that OnGUI tests. "finalScore" is set to 1
	/// because the game-over countdown only runs while it reads 0. "QuitDartGame" is set to "no"
	/// because the STAGE1 menu draws only under that value.
	/// </summary>
	void Start ()
	{
		dartBoard.SetActive (false);
		PlayerPrefs.SetString ("showMessage", "yes");
		GAMESTAGE = "STAGE1";
		loading_Texture ();
		optionSelect = false;
		game301Selected = true;
		game501Selected = false;
		gamecricketSelected = false;
		Crt_textures_p1 = new Texture2D[6];
		Crt_textures = new Texture2D[6];
		// Slots 0-3 hold the mark images for counts 0 to 3 (player files 005-008, computer files
		// 001-004); slots 4 and 5 reuse each side's three-mark file (008 and 004) so a count that
		// goes past three still draws.
		for(int i = 0 ; i < 4; i++)
		{
			Crt_textures[i] = Resources.Load ("DartBoard/00"+(i+1)) as Texture2D;
			Crt_textures_p1[i] = Resources.Load ("DartBoard/00"+(i+5)) as Texture2D;
		}
		Crt_textures[4] = Resources.Load ("DartBoard/00"+4) as Texture2D;
		Crt_textures_p1[4] = Resources.Load ("DartBoard/00"+8) as Texture2D;
		Crt_textures[5] = Resources.Load ("DartBoard/00"+4) as Texture2D;
		Crt_textures_p1[5] = Resources.Load ("DartBoard/00"+8) as Texture2D;
		
		// Clears the three turn labels drawn beside the active player's score; concatenating a
		// null with string.Empty draws an empty label.
		str3 = null;
		str2 = null;
		str1 = null;

		PlayerPrefs.SetInt ("finalScore",1);
		PlayerPrefs.SetString ("QuitDartGame","no");
	}
	/// <summary>
	/// Prepares a cricket game. It zeroes both sides' hit counts for 15 to 20 and the bull (key
	/// "25"), plus the stored scores and winner, then enters STAGE2 with gameType 0 and GAMETYPE
	/// "801". It must run before the cricket board draws, because those counts are used as texture
	/// indexes.
	/// </summary>
	void ResetCricketGamePlay()
	{
		game301Selected = false;
		game501Selected = false;
		gamecricketSelected = true;
		PlayerPrefs.SetInt ("25 count",0);
		PlayerPrefs.SetInt ("20 count",0);
		PlayerPrefs.SetInt ("19 count",0);
		PlayerPrefs.SetInt ("18 count",0);
		PlayerPrefs.SetInt ("17 count",0);
		PlayerPrefs.SetInt ("16 count",0);
		PlayerPrefs.SetInt ("15 count",0);
		PlayerPrefs.SetInt ("25 count_player2",0);
		PlayerPrefs.SetInt ("20 count_player2",0);
		PlayerPrefs.SetInt ("19 count_player2",0);
		PlayerPrefs.SetInt ("18 count_player2",0);
		PlayerPrefs.SetInt ("17 count_player2",0);
		PlayerPrefs.SetInt ("16 count_player2",0);
		PlayerPrefs.SetInt ("15 count_player2",0);
		PlayerPrefs.SetInt ("Player1 Score",0);
		PlayerPrefs.SetInt ("Player2 Score",0);
		PlayerPrefs.SetString("player Winner",string.Empty);
		GAMESTAGE = "STAGE2";
		gameType = 0;
		GAMETYPE = "801";
		DartPhysics.moving = true;
		// With gameType just set to 0, both displayed scores start at 0 for cricket.
		plyr1 = plyr2 = gameType;
		playerCricketGameComplete = string.Empty;
		
	}
	public bool restartGame = false;
	/// <summary>
	/// Window body for the quit confirmation; Unity passes in the ID the window was opened with.
	/// Under ID 1, Yes hides the board, returns to STAGE1, destroys the DartSwipe object and resets
	/// the shared turn state. No only closes the dialog.
	/// </summary>
	void quitGame(int windowID)
	{
		if (windowID == 1)
		{
			if (GUI.Button(scalRect_cs.scaledRect(72f, 131.7f, 148.2f, 51.6f), string.Empty, yesButtonStyle))
			{
				dartBoard.SetActive(false);
				quitDartGame = false;
				GAMESTAGE = "STAGE1";
				if(GameObject.FindGameObjectWithTag("DartSwipe") != null)
				{
					Destroy(GameObject.FindGameObjectWithTag("DartSwipe"));
				}
				DestroyARDart.NullStr();
				// returnedToMenu switches the player name to "secondPlayer" on the next game pick;
				// once set it is never put back to false here.
				returnedToMenu=true;
				DartPhysics.PlayerName = string.Empty;
				str3 = null;
				str2 = null;
				str1 = null;
				// The same press and PlayerName reset as the GAMEOVER menu button, so every path
				// back to the menu leaves these values alike.
				DartPhysics.press = 3;
				// gameType is also zeroed here, which the GAMEOVER return does not do; a new game
				// sets it again in any case.
				gameType = 0;
				DartPhysics.moving = true;
				DartPhysics.isSwipe = false;
				DartPhysics.move=false;
			}
			if (GUI.Button(scalRect_cs.scaledRect(238.13f, 131.7f, 148.2f, 51.6f), string.Empty, noButtonStyle))
			{
				// Clearing the flag stops OnGUI opening the window from the next event on; moving
				// goes back to false, undoing the true that OnGUI writes on every event while the
				// dialog is open.
				quitDartGame = false;
				DartPhysics.moving = false;
				DartPhysics.isSwipe = false;
			}
		}
		else if(windowID == 2)
		{
			if (GUI.Button(scalRect_cs.scaledRect(91.8f,112f, 100f, 52.7f), string.Empty, yesButtonStyle))
			{
				restartGame = false;
				GAMESTAGE = string.Empty;
				PlayerPrefs.SetString("QuitDartGame","yes");
				returnedToMenu=true;
				DartPhysics.PlayerName=string.Empty;
				str3 = null;
				str2 = null;
				str1 = null;
				DartPhysics.press = 3;
				gameType = 0;
			}
			if (GUI.Button(scalRect_cs.scaledRect(265f, 112f, 100f, 53.2f), string.Empty, noButtonStyle))
			{
				PlayerPrefs.SetString("QuitDartGame","no");
				restartGame = false;
			}
		}
	}
	/// <summary>
	/// Fills the public GUIStyle fields with textures and fonts from Resources folders.
	/// Resources.Load returns null for a path it cannot find, and the "as" cast keeps that null, so
	/// a wrong path leaves a style without its image instead of throwing. Font sizes are 4.5% of
	/// the screen width, rounded: a 720 px-wide screen gives 32.4, which becomes 32.
	/// </summary>
	void loading_Texture()
	{
		// Each button gets a normal image and an active image, so the pressed state shows while
		// the pointer is held on it.
		StartButton.normal.background = Resources.Load ("3D Dart GUI/start") as Texture2D;
		StartButton.active.background = Resources.Load ("3D Dart GUI/startPress") as Texture2D;

		game301Style.normal.background = Resources.Load ("3D Dart GUI/301 deactive") as Texture2D;
		game501Style.normal.background = Resources.Load ("3D Dart GUI/501 deactive") as Texture2D;
		gamecricketStyle.normal.background = Resources.Load ("3D Dart GUI/cricket deactive") as Texture2D;

		game301Style.active.background = Resources.Load ("3D Dart GUI/301 active") as Texture2D;
		game501Style.active.background = Resources.Load ("3D Dart GUI/501 active") as Texture2D;
		gamecricketStyle.active.background = Resources.Load ("3D Dart GUI/cricket active") as Texture2D;

		freePlayStyle.normal.background = Resources.Load ("Texture/freePlayup") as Texture2D;
		AIPlayStyle.normal.background = Resources.Load ("Texture/AIPlayup") as Texture2D;
		MultiPlayStyle.normal.background = Resources.Load ("Texture/multiplayerup") as Texture2D;
		dartMark.normal.background = Resources.Load ("Texture/dartMark") as Texture2D;

		freePlayStyle.active.background = Resources.Load ("Texture/freePlaypress") as Texture2D;
		AIPlayStyle.active.background = Resources.Load ("Texture/AIPlaypress") as Texture2D;
		MultiPlayStyle.active.background = Resources.Load ("Texture/multiplayerpress") as Texture2D;

		dart.normal.background = Resources.Load ("Texture/Dart") as Texture2D;
		playerScoreStyle.active.background = Resources.Load ("Texture/player_name") as Texture2D;
		player1st_style.active.background = Resources.Load ("3D Dart GUI/score panel") as Texture2D;
		player2nd_style.active.background = Resources.Load ("Texture/player2nd_score") as Texture2D;
		MenuStyle.active.background = Resources.Load ("Texture/menu") as Texture2D;
		
		playerScoreStyle.normal.background = Resources.Load ("Texture/player_name") as Texture2D;
		player1st_style.normal.background = Resources.Load ("3D Dart GUI/score panel") as Texture2D;
		MenuStyle.normal.background = Resources.Load ("Texture/menu") as Texture2D;
		rotateBoardStyle.normal.background = Resources.Load ("Texture/player1st_score") as Texture2D;
		
		// This font path is at the Resources root, while the score styles below load "3D Dart
		// GUI/SAVINGSB_0"; the two paths are separate assets.
		rotateBoardStyle.font = Resources.Load ("SAVINGSB_") as Font;
		rotateBoardStyle.normal.textColor = Color.white;
		rotateBoardStyle.alignment = TextAnchor.MiddleCenter;
		// Sizes are computed once here, so a screen-width change after Start leaves them as they
		// were.
		rotateBoardStyle.fontSize = Mathf.RoundToInt (0.045f * Screen.width);
		
		player1ScoreStyle.font = Resources.Load ("3D Dart GUI/SAVINGSB_0") as Font;
		player1ScoreStyle.normal.textColor = Color.white;
		player1ScoreStyle.alignment = TextAnchor.MiddleLeft;
		player1ScoreStyle.fontSize = Mathf.RoundToInt (0.045f * Screen.width);
		
		computerScoreStyle.font = Resources.Load ("3D Dart GUI/SAVINGSB_0") as Font;
		computerScoreStyle.normal.textColor = Color.white;
		computerScoreStyle.alignment = TextAnchor.MiddleRight;
		computerScoreStyle.fontSize = Mathf.RoundToInt (0.045f * Screen.width);
		
		player1st_style.font = Resources.Load ("3D Dart GUI/SAVINGSB_0") as Font;
		player1st_style.alignment = TextAnchor.MiddleCenter ;
		player1st_style.fontSize = Mathf.RoundToInt(0.045f * Screen.width);	
		
		player2nd_style.normal.background = Resources.Load ("3D Dart GUI/score panel") as Texture2D;
		player2nd_style.font = Resources.Load ("3D Dart GUI/SAVINGSB_0") as Font;
		player2nd_style.alignment = TextAnchor.MiddleCenter ;
		player2nd_style.fontSize = Mathf.RoundToInt (0.045f * Screen.width);
		
		playerScoreStyle.font = Resources.Load ("3D Dart GUI/SAVINGSB_0") as Font;
		playerScoreStyle.normal.textColor = Color.black ;
		playerScoreStyle.alignment = TextAnchor.MiddleCenter ;
		
		AgePopUp.normal.background = Resources.Load ("3D Dart GUI/PopUP/AgePopup1") as Texture2D;
		DistancePopUp.normal.background = Resources.Load ("PopUP/DistancePopUp1") as Texture2D;
		QuitPopUP.normal.background = Resources.Load ("3D Dart GUI/PopUP/Quitgame1") as Texture2D;
		
		yesButtonStyle.normal.background = Resources.Load ("3D Dart GUI/PopUP/YesButton") as Texture2D;
		noButtonStyle.normal.background = Resources.Load ("3D Dart GUI/PopUP/NoButton") as Texture2D;
		
		winnerNameStyle.normal.background = Resources.Load ("PopUP/Winner") as Texture2D;
		winnerNameStyle.normal.textColor = Color.white ;
		winnerNameStyle.alignment = TextAnchor.MiddleCenter ;
		winnerNameStyle.font = Resources.Load ("SAVINGSB_") as Font;
		winnerNameStyle.fontSize = Mathf.RoundToInt (0.045f * Screen.width);
		
		okayButtonStyle.normal.background = Resources.Load ("3D Dart GUI/PopUp/ok") as Texture2D;
		DartMissedPopup.normal.background = Resources.Load ("3D Dart GUI/PopUp/DartMissed1") as Texture2D;
		
		left.normal.background = Resources.Load ("Texture/left") as Texture2D;
		right.normal.background = Resources.Load ("Texture/Right") as Texture2D;
		playButtonStyle.normal.background = Resources.Load ("Texture/playbutton") as Texture2D;
		
		easyGameStyle.normal.background = Resources.Load ("Texture/easy") as Texture2D;
		HardGameStyle.normal.background = Resources.Load ("Texture/hard") as Texture2D;
		medGameStyle.normal.background = Resources.Load ("Texture/medium") as Texture2D;
		
		quitButton.normal.background = Resources.Load ("3D Dart GUI/QUIT") as Texture2D;
		
		cricketScoreStyle.normal.textColor = Color.white;
		cricketScoreStyle.alignment = TextAnchor.MiddleCenter;
		cricketScoreStyle.font = Resources.Load ("SAVINGSB_") as Font;
		cricketScoreStyle.fontSize = Mathf.RoundToInt (0.045f * Screen.width);

	}
	public bool returnedToMenu;
	/// <summary>
	/// Window body for the missed-dart notice. OK clears DartPhysics.DartMiss, the same flag OnGUI
	/// checks before opening this window, so the window stops being drawn on the next event.
	/// </summary>
	void DartMissed(int windowID)
	{
		if(GUI.Button (scalRect_cs.scaledRect(173.6f,118.9f,108.8f,46.2f), string.Empty, okayButtonStyle)) 
		{
			DartPhysics.DartMiss = false;
		}
	}
	/// <summary>
	/// Counts OnGUI calls while "finalScore" reads 0; the end of the STAGE2 case uses it to delay
	/// the switch to GAMEOVER.
	/// </summary>
	int gameOverDelay;

	public GUIStyle rotateBoardStyle;

	public GUIStyle player1st_style, player2nd_style;
	public GUIStyle MenuStyle;
	public GameObject BoardCollider;
	public GUIStyle winnerNameStyle;
	public GUIStyle playerWon,computerWon;
	/// <summary>
	/// Set when the start button chooses AI play; nothing else in this class reads it.
	/// </summary>
	public bool computerPlay;
	/// <summary>
	/// The three turn labels drawn in the active player's row during STAGE2; every way back to the
	/// menu nulls them.
	/// </summary>
	public static string str1;
	public static string str2;
	public static string str3;

	/// <summary>
	/// True while the quit dialog is shown; the STAGE2 quit button sets it and either dialog button
	/// in window 1 clears it.
	/// </summary>
	public bool quitDartGame;
	/// <summary>
	/// Unity calls this once per GUI event, which can mean several calls per frame, so every button
	/// check and counter here runs per event. The popups are opened first, then exactly one stage
	/// is drawn by the switch on GAMESTAGE. A value that matches no case draws no stage at all.
	/// </summary>
	void OnGUI()
	{
		if(quitDartGame)
		{
			// quitGame takes the branch for ID 1; the missed-dart window has ID 2 of its own.
			QuitPopUPWindow = GUI.Window (1, scalRect_cs.scaledRect(150.4f,350.5f,458f,186f),quitGame, string.Empty,QuitPopUP);
			// Written on every event while the dialog is open; the No button sets it back to
			// false.
			DartPhysics.moving = true;
		}
		if (DartPhysics.DartMiss)
		{
			// Drawn after the quit window when both flags are set.
			DartMissedWindow = GUI.Window(2, scalRect_cs.scaledRect(150.4f,350.5f,458f,165f),DartMissed, string.Empty, DartMissedPopup);
		}
		switch (GAMESTAGE) 
		{
			// main menu
		case "STAGE1":
			// Start writes "no"; any other stored value leaves the menu blank.
			if(PlayerPrefs.GetString("QuitDartGame")=="no")
			{
				// Scaled by hand from a 720x1280 layout: on a 1080x1920 screen the x of 80.21
				// becomes about 120.3. The size terms use whole-number arithmetic and round down.
				GUI.Label(new Rect(80.21f * Screen.width/720,229.5f*Screen.height/1280, 550 * Screen.width/720, 550 * Screen.height/1280), string.Empty,logoStyle);
				GUI.Label (scalRect_cs.scaledRect(0,726,770.1f,8), string.Empty, baseLineStyle);
				
				// The only way out of the menu. It always chooses AI play and sets the chosen-mode
				// art on gamePlayStyle before the game-type screen is shown.
				if(GUI.Button (ScaleRect_.scaledRect(169.5f,572.7f,688.2f,98.8f), string.Empty, StartButton))
				{
					PlayerPrefs.SetString("PlayMode","AIPlay");
					optionSelect = true;
					gamePlayStyle.normal.background = Resources.Load ("Texture/AIPlaypress") as Texture2D;
					gamePlayStyle.active.background = Resources.Load ("Texture/AIPlaypress") as Texture2D;
					GAMESTAGE = "GAMETYPE";
					computerPlay = true;
				}
			}
			break;
			
			// gameTypes
		case "GAMETYPE":
			GUI.Label (scalRect_cs.scaledRect(100.7f,101.2f,563.1f,113.3f), string.Empty, optionStyle);
			GUI.Label (scalRect_cs.scaledRect(0,249.4f,770.1f,8), string.Empty, baseLineStyle);
			
			// Each game button sets the three selected flags, enters STAGE2, seeds both scores and
			// sends CreateDart to the object named "GameObject". SendMessage calls CreateDart on
			// each script on that object that defines it.
			if (GUI.Button (ScaleRect_.scaledRect(238.2f,540.6f,551.46f,93.4f), string.Empty, game301Style))
			{
				dartBoard.SetActive(true);
				game301Selected = true;
				game501Selected = false;
				gamecricketSelected = false;

				GAMESTAGE = "STAGE2";
				gameType = 301;
				GAMETYPE = "301";
				plyr1 = plyr2 = gameType;
				DartPhysics.moving = true;
				// Stored for other readers; this class never reads "multiPlayer_option" back.
				PlayerPrefs.SetString ("multiPlayer_option", "NotShow" );
				// returnedToMenu is false only before the first return to the menu; from then on
				// every game is started under "secondPlayer".
				if(returnedToMenu == false)
				{
					DartPhysics.PlayerName="firstPlayer";
				}
				else
				{
					DartPhysics.PlayerName="secondPlayer";
				}
				GameObject.Find ("GameObject").SendMessage ("CreateDart");
				DartPhysics.isSwipe =false;
			}
			if (GUI.Button (ScaleRect_.scaledRect(238.2f,393.8f,551.46f,93.4f), string.Empty, game501Style) )
			{
				dartBoard.SetActive(true);
				PlayerPrefs.SetString ("multiPlayer_option", "NotShow" );

				game301Selected = false;
				game501Selected = true;
				gamecricketSelected = false;
				GAMESTAGE = "STAGE2";
				gameType = 501;
				GAMETYPE = "501";
				DartPhysics.moving = true;
				plyr1 = plyr2 = gameType;
				if(returnedToMenu == false)
				{
					DartPhysics.PlayerName="firstPlayer";
				}
				else
				{
					DartPhysics.PlayerName="secondPlayer";
				}
				DartPhysics.isSwipe =false;
				
				GameObject.Find ("GameObject").SendMessage ("CreateDart");
			}
			// All of cricket's setup, including the stage and GAMETYPE, happens in
			// ResetCricketGamePlay, so this branch only shows the board, names the player and
			// creates the dart.
			if (GUI.Button (ScaleRect_.scaledRect(238.2f,244.9f,551.46f,93.4f), string.Empty, gamecricketStyle) )
			{
				dartBoard.SetActive(true);
				PlayerPrefs.SetString ("multiPlayer_option", "NotShow" );

				ResetCricketGamePlay();
				if(returnedToMenu == false)
				{
					DartPhysics.PlayerName="firstPlayer";
				}
				else
				{
					DartPhysics.PlayerName="secondPlayer";
				}
				GameObject.Find ("GameObject").SendMessage ("CreateDart");
				DartPhysics.isSwipe =false;
			}
			break;
			
			// playing stage
		case "STAGE2":
			// Only raises the flag; the dialog itself is drawn at the top of OnGUI on the next
			// event.
			if (GUI.Button(scalRect_cs.scaledRect(618.7f,0f,148f,66.3f),string.Empty,quitButton))
			{
				quitDartGame = true;
			}
			if (GAMETYPE == "801")
			{

					// Column x values step 75 and then 70 units. The first row of marks (y 893.3)
					// reads the unsuffixed counts, the second row (y 943.3) reads the "_player2"
					// counts, and these number labels sit below both rows.
					GUI.Label(scalRect_cs.scaledRect(155f,988.3f,30f,25f), "20", cricketScoreStyle);
					GUI.Label(scalRect_cs.scaledRect(230f,988.3f,30f,25f), "19", cricketScoreStyle);
					GUI.Label(scalRect_cs.scaledRect(300f,988.3f,30f,25f), "18", cricketScoreStyle);
					GUI.Label(scalRect_cs.scaledRect(370f,988.3f,30f,25f), "17", cricketScoreStyle);
					GUI.Label(scalRect_cs.scaledRect(440f,988.3f,30f,25f), "16", cricketScoreStyle);
					GUI.Label(scalRect_cs.scaledRect(510f,988.3f,30f,25f), "15", cricketScoreStyle);
					GUI.Label(scalRect_cs.scaledRect(580f,988.3f,30f,25f), "25", cricketScoreStyle);
					
					
					// The count is used directly as the array index: a "20 count" of 2 draws
					// Crt_textures_p1[2], which is loaded from DartBoard/007.
					GUI.DrawTexture(scalRect_cs.scaledRect(155f,893.3f,30f,25f), Crt_textures_p1[PlayerPrefs.GetInt("20 count")]);
					GUI.DrawTexture(scalRect_cs.scaledRect(230f,893.3f,30f,25f), Crt_textures_p1[PlayerPrefs.GetInt("19 count")]);
					GUI.DrawTexture(scalRect_cs.scaledRect(300f,893.3f,30f,25f), Crt_textures_p1[PlayerPrefs.GetInt("18 count")]);
					GUI.DrawTexture(scalRect_cs.scaledRect(370f,893.3f,30f,25f), Crt_textures_p1[PlayerPrefs.GetInt("17 count")]);
					GUI.DrawTexture(scalRect_cs.scaledRect(440f,893.3f,30f,25f), Crt_textures_p1[PlayerPrefs.GetInt("16 count")]);
					GUI.DrawTexture(scalRect_cs.scaledRect(510f,893.3f,30f,25f), Crt_textures_p1[PlayerPrefs.GetInt("15 count")]);
					GUI.DrawTexture(scalRect_cs.scaledRect(580f,893.3f,30f,25f), Crt_textures_p1[PlayerPrefs.GetInt("25 count")]);
				
					// The second row uses the other image set: a "20 count_player2" of 1 draws
					// Crt_textures[1], loaded from DartBoard/002.
					GUI.DrawTexture(scalRect_cs.scaledRect(155f,943.3f,30f,25f), Crt_textures[PlayerPrefs.GetInt("20 count_player2")]);
					GUI.DrawTexture(scalRect_cs.scaledRect(230f,943.3f,30f,25f), Crt_textures[PlayerPrefs.GetInt("19 count_player2")]);
					GUI.DrawTexture(scalRect_cs.scaledRect(300f,943.3f,30f,25f), Crt_textures[PlayerPrefs.GetInt("18 count_player2")]);
					GUI.DrawTexture(scalRect_cs.scaledRect(370f,943.3f,30f,25f), Crt_textures[PlayerPrefs.GetInt("17 count_player2")]);
					GUI.DrawTexture(scalRect_cs.scaledRect(440f,943.3f,30f,25f), Crt_textures[PlayerPrefs.GetInt("16 count_player2")]);
					GUI.DrawTexture(scalRect_cs.scaledRect(510f,943.3f,30f,25f), Crt_textures[PlayerPrefs.GetInt("15 count_player2")]);
					GUI.DrawTexture(scalRect_cs.scaledRect(580f,943.3f,30f,25f), Crt_textures[PlayerPrefs.GetInt("25 count_player2")]);
					// Each side is checked on its own, so a side that closes after the other has
					// closed can still win on points.
					if(PlayerPrefs.GetInt("20 count") >= 3 && PlayerPrefs.GetInt("19 count") >= 3 && PlayerPrefs.GetInt("18 count") >= 3 && PlayerPrefs.GetInt("17 count") >= 3 && PlayerPrefs.GetInt("16 count") >= 3 && PlayerPrefs.GetInt("15 count") >= 3 && PlayerPrefs.GetInt("25 count") >= 3)
					{
						playerCricketGameComplete = "player1";
						
						// When both scores are equal, neither branch changes the stage, so play
						// continues with the side marked complete.
						if(plyr2 > plyr1)	
						{
							if(playerCricketGameComplete == "player2")
							{		
								PlayerPrefs.SetString("player Winner","SecndPlayer");
								GAMESTAGE = "GAMEOVER";
								if(GameObject.FindGameObjectWithTag("DartSwipe") != null)
								{
									Destroy(GameObject.FindGameObjectWithTag("DartSwipe"));
								}
							}
						}
						
						else if(plyr1 > plyr2)	
						{
							{	
								PlayerPrefs.SetString("player Winner","FirstPlayer");
								GAMESTAGE = "GAMEOVER";
								if(GameObject.FindGameObjectWithTag("DartSwipe") != null)
								{
									Destroy(GameObject.FindGameObjectWithTag("DartSwipe"));
								}
							}
						}
					}
				
					if(PlayerPrefs.GetInt("20 count_player2") >= 3 && PlayerPrefs.GetInt("19 count_player2") >= 3 && PlayerPrefs.GetInt("18 count_player2") >= 3 && PlayerPrefs.GetInt("17 count_player2") >= 3 && PlayerPrefs.GetInt("16 count_player2") >= 3 && PlayerPrefs.GetInt("15 count_player2") >= 3 && PlayerPrefs.GetInt("25 count_player2") >= 3)
					{
						playerCricketGameComplete = "player2";
				
						if(plyr1 > plyr2)	
						{
							if(playerCricketGameComplete == "player1")
							{		
								PlayerPrefs.SetString("player Winner","FirstPlayer");
								GAMESTAGE = "GAMEOVER";
								if(GameObject.FindGameObjectWithTag("DartSwipe") != null)
								{
									Destroy(GameObject.FindGameObjectWithTag("DartSwipe"));
								}
							}
						}
						
						else if(plyr2 > plyr1)	
						{
							{	
								PlayerPrefs.SetString("player Winner","SecndPlayer");
								GAMESTAGE = "GAMEOVER";
							if(GameObject.FindGameObjectWithTag("DartSwipe") != null)
							{
								Destroy(GameObject.FindGameObjectWithTag("DartSwipe"));
							}
								
							}
						}
							
					}
			}
			
			// Drawn in every game type. In a 501 game both sides show 501 until other code changes
			// plyr1 and plyr2.
			GUI.Label(scalRect_cs.scaledRect(5.9f,78.43f,366.7f,101.7f), "Player1 \n "+plyr1, player1ScoreStyle);
			GUI.Label(scalRect_cs.scaledRect(394.78f,78.43f,366.7f,101.7f), "Computer  \n"+plyr2, computerScoreStyle);
			
			// Only the row for the name in DartPhysics.PlayerName shows the turn labels; any other
			// name, including the empty string set on leaving a game, shows none.
			switch (DartPhysics.PlayerName) {
			case "firstPlayer" :
				GUI.Label(scalRect_cs.scaledRect(149.7f,96.9f,65f,65f), string.Empty +str1, player1st_style);
				GUI.Label(scalRect_cs.scaledRect(220.44f,96.9f,65f,65f), string.Empty +str2, player1st_style);
				GUI.Label(scalRect_cs.scaledRect(296.2f,96.9f,65f,65f), string.Empty +str3, player1st_style);
				break;
			
			case "secondPlayer" :
				GUI.Label(scalRect_cs.scaledRect(405.09998f,96.9f,65f,65f), string.Empty +str1, player2nd_style);
				GUI.Label(scalRect_cs.scaledRect(475.84f,96.9f,65f,65f), string.Empty +str2, player2nd_style);
				GUI.Label(scalRect_cs.scaledRect(551.6f,96.9f,65f,65f), string.Empty +str3, player2nd_style);
				
				
				break;
			}
				
			// A "finalScore" of 0 starts a countdown. gameOverDelay starts at 0 and rises once per
			// call, so GAMEOVER arrives on the 51st call after 0 is first seen. Writing 1 back
			// keeps the countdown from starting again, and resetting the counter lets the next
			// game count from 0.
			if(PlayerPrefs.GetInt("finalScore") == 0)
			{
			gameOverDelay++;
				if(gameOverDelay > 50)
				{
				GAMESTAGE = "GAMEOVER";
				gameOverDelay =0;
					PlayerPrefs.SetInt("finalScore", 1);
					if(GameObject.FindGameObjectWithTag("DartSwipe") != null)
					{
						Destroy(GameObject.FindGameObjectWithTag("DartSwipe"));
					}
				}
			}
			
			
			break;
			
		// In cricket the winner is read from "player Winner"; in the other games the banner
		// follows the current turn name.
		case "GAMEOVER":
			if (GAMETYPE == "801")
				{
				dartBoard.SetActive(false);
				if(PlayerPrefs.GetString("player Winner") == "FirstPlayer")
				{
					GUI.Label(scalRect_cs.scaledRect(150.4f,150.5f,458f,165f),string.Empty, playerWon);
				}
				else if(PlayerPrefs.GetString("player Winner") == "SecndPlayer")
				{
					GUI.Label(scalRect_cs.scaledRect(150.4f,150.5f,458f,165f),string.Empty, computerWon);
				}
			
				// Returns to STAGE1 with the same reset as the quit dialog's Yes, except for
				// DestroyARDart.NullStr, gameType and the DartPhysics movement flags.
				if (GUI.Button (scalRect_cs.scaledRect(100.7f,544f,563.1f,113.3f), string.Empty, optionStyle)) 
					{
						dartBoard.SetActive(false);
						GAMESTAGE = "STAGE1";
						if(GameObject.FindGameObjectWithTag("DartSwipe") != null)
						{
							Destroy(GameObject.FindGameObjectWithTag("DartSwipe"));
						}
						returnedToMenu = true;
						DartPhysics.PlayerName=string.Empty;
						str3 = null;
						str2 = null;
						str1 = null;
						DartPhysics.press = 3;
					}
				}
			
			else
			{
				// Runs on every event while the result is shown, so the board stays hidden.
				dartBoard.SetActive(false);
				// The banner is picked from whose turn name is current, not from the scores.
				if(DartPhysics.PlayerName == "firstPlayer")
				{
					GUI.Label(scalRect_cs.scaledRect(150.4f,250.5f,458f,165f),string.Empty, playerWon);
				}
				else if(DartPhysics.PlayerName == "secondPlayer")
				{
					GUI.Label(scalRect_cs.scaledRect(150.4f,250.5f,458f,165f),string.Empty, computerWon);
				}

				// Same return as the cricket button above; the board is already hidden by the line
				// at the top of this branch.
				if (GUI.Button (scalRect_cs.scaledRect(100.7f,544f,563.1f,113.3f), string.Empty, optionStyle)) 
					{
						GAMESTAGE = "STAGE1";
						if(GameObject.FindGameObjectWithTag("DartSwipe") != null)
						{
							Destroy(GameObject.FindGameObjectWithTag("DartSwipe"));
						}
					
						returnedToMenu = true;
						DartPhysics.PlayerName=string.Empty;
						str3 = null;
						str2 = null;
						str1 = null;
						DartPhysics.press = 3;
					}
				}
			
			break;
		}
			
	}

}
