/*
 * Scores a Cricket dart game. The first collision of each thrown dart starts a short coroutine
 * that reads the hit value from DestroyARDart.int_col. It updates per-player mark counts for 15 to
 * 20 and the bull, kept in PlayerPrefs under keys such as "20 count" and "20 count_player2". Marks
 * beyond three on a number, or a hit on a number the thrower has closed while the opponent has
 * not, become points through ScoreDisplay_pl1 or ScoreDisplay_pl2. Those add to the saved player
 * score and copy it to GameManager.plyr1 or plyr2. The colliding object's name decides which
 * player threw, and DestroyARDart.collisionCount, reset by DartPhysics when it spawns a dart,
 * limits scoring to one collision per dart.
 */
using UnityEngine;
using System.Collections;

public class Cricket : MonoBehaviour {

	public int totalPoint;
	public string dart_name;
	public static int P1_win = 0;
	public static int P2_win = 0;



	void Start () {
	
	}

	/// <summary>
	/// Every collision raises the shared static counter. Only the first one since
	/// DartPhysics.waitForCreate last reset it to 0 is scored; later contacts of the same dart are
	/// counted and ignored.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		DestroyARDart.collisionCount++;
		
		if(DestroyARDart.collisionCount <=1){
			// Name of the other object in the collision; cricketGamePlay compares it with the
			// "(Clone)" names Unity gives instances of the Dart1 and Dart2 prefabs.
			dart_name = col.transform.gameObject.name;
			
			// Outside cricket mode the collision is only counted and nothing is scored.
			if(GameManager.gamecricketSelected){
				StartCoroutine("cricketGamePlay");
			}
		}
	}
	
	/// <summary>
	/// Waits 0.1 s before reading DestroyARDart.int_col, then applies the hit for player 1 or
	/// player 2 depending on dart_name; a name matching neither clone does nothing. Each section
	/// accepts the single, double or triple value of its number (bull: 25 or 50). No value belongs
	/// to two sections, so at most one of the independent ifs runs, and values such as 1 to 14
	/// change nothing.
	/// </summary>
	IEnumerator cricketGamePlay(){
		yield return new WaitForSeconds(0.1f);
		if(dart_name=="Dart1(Clone)")
		{
			Debug.Log("First Player \t\t");
			dart_name = "Dart1";
			//hit-25
			if (DestroyARDart.int_col == 25 || DestroyARDart.int_col == 50) {

				// Marks player 1 already holds on the bull, read before this hit; GetInt returns 0
				// for a key that was never set.
				int count = PlayerPrefs.GetInt ("25 count");

				// Below three marks a hit adds marks: single +1, double +2, and the bull has no
				// triple. The score call gets the count from before the hit, so only marks past
				// three earn points, and a stored count can go above three, e.g. 2 + 2 = 4.
				if (PlayerPrefs.GetInt ("25 count") < 3) {
	
						switch (DestroyARDart.int_col) {
						case 25:
								count = count + 1;
								PlayerPrefs.SetInt ("25 count", count);
								break;
						case 50:
								// Example: count 2 and a 50 stores 4 and adds 50 / 2 = 25 points;
								// with count 0 or 1 the double only closes or approaches the bull
								// and adds nothing.
								ScoreDisplay_pl1 (count, DestroyARDart.int_col, "double");
								count = count + 2;
								PlayerPrefs.SetInt ("25 count", count);
								break;
						}
				} else if (PlayerPrefs.GetInt("25 count_player2") <3) {
					ScoreDisplay_pl1(count,DestroyARDart.int_col,"single");
				}
		   }
			//hit-20
			if (DestroyARDart.int_col == 20 || DestroyARDart.int_col == 40 || DestroyARDart.int_col == 60) {

				int count = PlayerPrefs.GetInt ("20 count");
				
				// Same rule as the bull plus a triple case: count 0 and a 60 stores 3 with no
				// points, count 1 stores 4 and scores 60 / 3 = 20, count 2 stores 5 and scores 40.
				if (PlayerPrefs.GetInt ("20 count") < 3) {

						switch (DestroyARDart.int_col) {
						case 20:
								count = count + 1;
								PlayerPrefs.SetInt ("20 count", count);
								break;
						case 40:
								ScoreDisplay_pl1 (count, DestroyARDart.int_col, "double");
								count = count + 2;
								PlayerPrefs.SetInt ("20 count", count);
								break;
						case 60:
								ScoreDisplay_pl1 (count, DestroyARDart.int_col, "triple");
								count = count + 3;
								PlayerPrefs.SetInt ("20 count", count);
								break;
						}
				} else if (PlayerPrefs.GetInt("20 count_player2") <3) {
					
					// A double or triple on a closed 20 also goes through the "single" path, so
					// its full value, 40 or 60, is added.
					ScoreDisplay_pl1(count,DestroyARDart.int_col,"single");
				}
				
		   }
			//hit-19	
			if (DestroyARDart.int_col == 19 || DestroyARDart.int_col == 38 || DestroyARDart.int_col == 57) {

				// Sections 19 down to 15 repeat the 20 logic with their own keys, and the player 2
				// branch copies them all. A change to the mark rule has to be made in each copy.
				int count = PlayerPrefs.GetInt ("19 count");

				if (PlayerPrefs.GetInt ("19 count") < 3) {

						switch (DestroyARDart.int_col) {
						case 19:
								count = count + 1;
								PlayerPrefs.SetInt ("19 count", count);
								break;
						case 38:
								ScoreDisplay_pl1 (count, DestroyARDart.int_col, "double");
								count = count + 2;
								PlayerPrefs.SetInt ("19 count", count);
								break;
						case 57:
								ScoreDisplay_pl1 (count, DestroyARDart.int_col, "triple");
								count = count + 3;
								PlayerPrefs.SetInt ("19 count", count);
								break;
						}
				} else if (PlayerPrefs.GetInt("19 count_player2") <3) {
					ScoreDisplay_pl1(count,DestroyARDart.int_col,"single");
				}
		   }
			//hit-18
			if (DestroyARDart.int_col == 18 || DestroyARDart.int_col == 36 || DestroyARDart.int_col == 54) {

				int count = PlayerPrefs.GetInt ("18 count");

				if (PlayerPrefs.GetInt ("18 count") < 3) {

						switch (DestroyARDart.int_col) {
						case 18:
								count = count + 1;
								PlayerPrefs.SetInt ("18 count", count);
								break;
						case 36:
								ScoreDisplay_pl1 (count, DestroyARDart.int_col, "double");
								count = count + 2;
								PlayerPrefs.SetInt ("18 count", count);
								break;
						case 54:
								ScoreDisplay_pl1 (count, DestroyARDart.int_col, "triple");
								count = count + 3;
								PlayerPrefs.SetInt ("18 count", count);
								break;
						}
				} else if (PlayerPrefs.GetInt("18 count_player2") <3) {
					ScoreDisplay_pl1(count,DestroyARDart.int_col,"single");
				}
		   }
			//hit-17
			if (DestroyARDart.int_col == 17 || DestroyARDart.int_col == 34 || DestroyARDart.int_col == 51) {

				int count = PlayerPrefs.GetInt ("17 count");

				if (PlayerPrefs.GetInt ("17 count") < 3) {

						switch (DestroyARDart.int_col) {
						case 17:
								count = count + 1;
								PlayerPrefs.SetInt ("17 count", count);
								break;
						case 34:
								ScoreDisplay_pl1 (count, DestroyARDart.int_col, "double");
								count = count + 2;
								PlayerPrefs.SetInt ("17 count", count);
								break;
						case 51:
								ScoreDisplay_pl1 (count, DestroyARDart.int_col, "triple");
								count = count + 3;
								PlayerPrefs.SetInt ("17 count", count);
								break;
						}
				} else if (PlayerPrefs.GetInt("17 count_player2") <3) {
					ScoreDisplay_pl1(count,DestroyARDart.int_col,"single");
				}
		   }
			//hit-16
			if (DestroyARDart.int_col == 16 || DestroyARDart.int_col == 32 || DestroyARDart.int_col == 48) {

				int count = PlayerPrefs.GetInt ("16 count");

				if (PlayerPrefs.GetInt ("16 count") < 3) {

						switch (DestroyARDart.int_col) {
						case 16:
								count = count + 1;
								PlayerPrefs.SetInt ("16 count", count);
								break;
						case 32:
								ScoreDisplay_pl1 (count, DestroyARDart.int_col, "double");
								count = count + 2;
								PlayerPrefs.SetInt ("16 count", count);
								break;
						case 48:
								ScoreDisplay_pl1 (count, DestroyARDart.int_col, "triple");
								count = count + 3;
								PlayerPrefs.SetInt ("16 count", count);
								break;
						}
				} else if (PlayerPrefs.GetInt("16 count_player2") <3) {
					ScoreDisplay_pl1(count,DestroyARDart.int_col,"single");
				}
					
		   }
			//hit-15
			if (DestroyARDart.int_col == 15 || DestroyARDart.int_col == 30 || DestroyARDart.int_col == 45) {

				int count = PlayerPrefs.GetInt ("15 count");

				if (PlayerPrefs.GetInt ("15 count") < 3) {

						switch (DestroyARDart.int_col) {
						case 15:
								count = count + 1;
								PlayerPrefs.SetInt ("15 count", count);
								break;
						case 30:
								ScoreDisplay_pl1 (count, DestroyARDart.int_col, "double");
								count = count + 2;
								PlayerPrefs.SetInt ("15 count", count);
								break;
						case 45:
								ScoreDisplay_pl1 (count, DestroyARDart.int_col, "triple");
								count = count + 3;
								PlayerPrefs.SetInt ("15 count", count);
								break;
						}
				} else if(PlayerPrefs.GetInt("15 count_player2") <3) {
					
					ScoreDisplay_pl1(count,DestroyARDart.int_col,"single");
				}
					
		   }
		}
		//second player
		else if(dart_name=="Dart2(Clone)")
		{
			// Player 2 mirrors player 1 with the "_player2" keys and ScoreDisplay_pl2, and uses
			// player 1's plain keys as the opponent check for scoring on a closed number.
			Debug.Log("Second Player \t\t");
			// Removes player 1's dart still in the scene. GameObject.Find returns a single active
			// object, so at most one such dart is removed per hit.
			Destroy(GameObject.Find("Dart1(Clone)"));
		   	dart_name = "Dart2";	
						
			if (DestroyARDart.int_col == 25 || DestroyARDart.int_col == 50) {
				int count = PlayerPrefs.GetInt ("25 count_player2");

				if (PlayerPrefs.GetInt ("25 count_player2") < 3) {
			
						switch (DestroyARDart.int_col) {
						case 25:
								count = count + 1;
								PlayerPrefs.SetInt ("25 count_player2", count);
								break;
						case 50:
								ScoreDisplay_pl2 (count, DestroyARDart.int_col, "double");
								count = count + 2;
								PlayerPrefs.SetInt ("25 count_player2", count);
								break;
						}
				} else if (PlayerPrefs.GetInt("25 count") <3) {
					ScoreDisplay_pl2(count,DestroyARDart.int_col,"single");
				}
					
			}
			//hit-20
			if (DestroyARDart.int_col == 20 || DestroyARDart.int_col == 40 || DestroyARDart.int_col == 60) {
				int count = PlayerPrefs.GetInt ("20 count_player2");

				if (PlayerPrefs.GetInt ("20 count_player2") < 3) {
			
						switch (DestroyARDart.int_col) {
						case 20:
								count = count + 1;
								PlayerPrefs.SetInt ("20 count_player2", count);
								break;
						case 40:
								ScoreDisplay_pl2 (count, DestroyARDart.int_col, "double");
								count = count + 2;
								PlayerPrefs.SetInt ("20 count_player2", count);
								break;
						case 60:
								ScoreDisplay_pl2 (count, DestroyARDart.int_col, "triple");
								count = count + 3;
								PlayerPrefs.SetInt ("20 count_player2", count);
								break;							
						}
				} else if (PlayerPrefs.GetInt("20 count") <3) {					
					ScoreDisplay_pl2(count,DestroyARDart.int_col,"single");
				}
					
			}
			//hit-19
			if (DestroyARDart.int_col == 19 || DestroyARDart.int_col == 38 || DestroyARDart.int_col == 57) {
				int count = PlayerPrefs.GetInt ("19 count_player2");

				if (PlayerPrefs.GetInt ("19 count_player2") < 3) {
			
						switch (DestroyARDart.int_col) {
						case 19:
								count = count + 1;
								PlayerPrefs.SetInt ("19 count_player2", count);
								break;
						case 38:
								ScoreDisplay_pl2 (count, DestroyARDart.int_col, "double");
								count = count + 2;
								PlayerPrefs.SetInt ("19 count_player2", count);
								break;
						case 57:
								ScoreDisplay_pl2 (count, DestroyARDart.int_col, "triple");
								count = count + 3;
								PlayerPrefs.SetInt ("19 count_player2", count);
								break;							
						}
				} else if (PlayerPrefs.GetInt("19 count") <3) {
					ScoreDisplay_pl2(count,DestroyARDart.int_col,"single");
				}
					
			}
			//hit-18
			if (DestroyARDart.int_col == 18 || DestroyARDart.int_col == 36 || DestroyARDart.int_col == 54) {

				int count = PlayerPrefs.GetInt ("18 count_player2");

				if (PlayerPrefs.GetInt ("18 count_player2") < 3) {
			
						switch (DestroyARDart.int_col) {
						case 18:
								count = count + 1;
								PlayerPrefs.SetInt ("18 count_player2", count);
								break;
						case 36:
								ScoreDisplay_pl2 (count, DestroyARDart.int_col, "double");
								count = count + 2;
								PlayerPrefs.SetInt ("18 count_player2", count);
								break;
						case 54:
								ScoreDisplay_pl2 (count, DestroyARDart.int_col, "triple");
								count = count + 3;
								PlayerPrefs.SetInt ("18 count_player2", count);
								break;						
						}
				} else if (PlayerPrefs.GetInt("18 count") <3) {
					ScoreDisplay_pl2(count,DestroyARDart.int_col,"single");
				}
					
			}
			//hit-17
			if (DestroyARDart.int_col == 17 || DestroyARDart.int_col == 34 || DestroyARDart.int_col == 51) {

				int count = PlayerPrefs.GetInt ("17 count_player2");

				if (PlayerPrefs.GetInt ("17 count_player2") < 3) {
			
						switch (DestroyARDart.int_col) {
						case 17:
								count = count + 1;
								PlayerPrefs.SetInt ("17 count_player2", count);
								break;
						case 34:
								ScoreDisplay_pl2 (count, DestroyARDart.int_col, "double");
								count = count + 2;
								PlayerPrefs.SetInt ("17 count_player2", count);
								break;
						case 51:
								ScoreDisplay_pl2 (count, DestroyARDart.int_col, "triple");
								count = count + 3;
								PlayerPrefs.SetInt ("17 count_player2", count);
								break;						
						}
				} else if (PlayerPrefs.GetInt("17 count") <3) {
					ScoreDisplay_pl2(count,DestroyARDart.int_col,"single");
				}
					
			}
			//hit-16
			if (DestroyARDart.int_col == 16 || DestroyARDart.int_col == 32 || DestroyARDart.int_col == 48) {

				int count = PlayerPrefs.GetInt ("16 count_player2");

				if (PlayerPrefs.GetInt ("16 count_player2") < 3) {
			
						switch (DestroyARDart.int_col) {
						case 16:
								count = count + 1;
								PlayerPrefs.SetInt ("16 count_player2", count);
								break;
						case 32:
								ScoreDisplay_pl2 (count, DestroyARDart.int_col, "double");
								count = count + 2;
								PlayerPrefs.SetInt ("16 count_player2", count);
								break;
						case 48:
								ScoreDisplay_pl2 (count, DestroyARDart.int_col, "triple");
								count = count + 3;
								PlayerPrefs.SetInt ("16 count_player2", count);
								break;						
						}
				} else if (PlayerPrefs.GetInt("16 count") <3) {
					ScoreDisplay_pl2(count,DestroyARDart.int_col,"single");
				}
					
			}
			//hit-15
			if (DestroyARDart.int_col == 15 || DestroyARDart.int_col == 30 || DestroyARDart.int_col == 45) {

				int count = PlayerPrefs.GetInt ("15 count_player2");

				if (PlayerPrefs.GetInt ("15 count_player2") < 3) {
			
						switch (DestroyARDart.int_col) {
						case 15:
								count = count + 1;
								PlayerPrefs.SetInt ("15 count_player2", count);
								break;
						case 30:
								ScoreDisplay_pl2 (count, DestroyARDart.int_col, "double");
								count = count + 2;
								PlayerPrefs.SetInt ("15 count_player2", count);
								break;
						case 45:
								ScoreDisplay_pl2 (count, DestroyARDart.int_col, "triple");
								count = count + 3;
								PlayerPrefs.SetInt ("15 count_player2", count);
								break;						
						}
				} else if(PlayerPrefs.GetInt("15 count") <3) {
					ScoreDisplay_pl2(count,DestroyARDart.int_col,"single");
				}				
			}
		}
	}

	/// <summary>
	/// Turns marks past three into player 1 points, using the count held before the hit. Triple:
	/// count 1 ends at 4, one extra mark worth hitPoint/3; count 2 ends at 5, two extra marks worth
	/// hitPoint - hitPoint/3. Double: only count 2 passes three, one extra mark worth hitPoint/2.
	/// "single" adds the full hitPoint. Other counts add nothing, and each change is saved and then
	/// copied to GameManager.plyr1.
	/// </summary>
	void ScoreDisplay_pl1(int count, int hitPoint, string hitCount){
		if (hitCount == "triple") {
			if (count == 1) {
				// With integer division this reduces to hitPoint/3; e.g. 57 gives 57 - (57 - 19) =
				// 19.
				PlayerPrefs.SetInt ("Player1 Score", PlayerPrefs.GetInt ("Player1 Score") + (hitPoint - (hitPoint - (hitPoint / 3))));
				GameManager.plyr1 = PlayerPrefs.GetInt ("Player1 Score");
			}if (count == 2) {
				// Two extra marks: e.g. 54 - 54/3 = 54 - 18 = 36.
				PlayerPrefs.SetInt ("Player1 Score", PlayerPrefs.GetInt ("Player1 Score") + (hitPoint - (hitPoint / 3)));
				GameManager.plyr1 = PlayerPrefs.GetInt ("Player1 Score");
			}
		}else if (hitCount == "double") {
			if (count == 2) {
				// One extra mark from a double: e.g. 36 / 2 = 18.
				PlayerPrefs.SetInt ("Player1 Score", PlayerPrefs.GetInt ("Player1 Score") + (hitPoint / 2));
				GameManager.plyr1 = PlayerPrefs.GetInt ("Player1 Score");
			}
		}else if(hitCount == "single") {
			// hitPoint is the raw hit value with its multiplier, so a triple 20 on a closed number
			// adds 60.
			PlayerPrefs.SetInt ("Player1 Score", PlayerPrefs.GetInt ("Player1 Score") + (hitPoint));
			GameManager.plyr1 = PlayerPrefs.GetInt ("Player1 Score");
		}
	}

	/// <summary>
	/// Same rules as ScoreDisplay_pl1, applied to "Player2 Score" and GameManager.plyr2.
	/// </summary>
	void ScoreDisplay_pl2(int count, int hitPoint, string hitCount){
		if (hitCount == "triple") {
			if (count == 1) {
				PlayerPrefs.SetInt ("Player2 Score", PlayerPrefs.GetInt ("Player2 Score") + (hitPoint - (hitPoint - (hitPoint / 3))));
				GameManager.plyr2 = PlayerPrefs.GetInt ("Player2 Score");
			}if (count == 2) {
				PlayerPrefs.SetInt ("Player2 Score", PlayerPrefs.GetInt ("Player2 Score") + (hitPoint - (hitPoint / 3)));
				GameManager.plyr2 = PlayerPrefs.GetInt ("Player2 Score");
			}
		}else if (hitCount == "double") {
			if (count == 2) {
				PlayerPrefs.SetInt ("Player2 Score", PlayerPrefs.GetInt ("Player2 Score") + (hitPoint / 2));
				GameManager.plyr2 = PlayerPrefs.GetInt ("Player2 Score");
			}
		}else if(hitCount == "single") {
			PlayerPrefs.SetInt ("Player2 Score", PlayerPrefs.GetInt ("Player2 Score") + (hitPoint));
			GameManager.plyr2 = PlayerPrefs.GetInt ("Player2 Score");
		}
	}	
}
