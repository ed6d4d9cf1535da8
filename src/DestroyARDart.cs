/*
 * Scores one thrown dart when it collides with something, then removes it and asks for the next
 * dart. Only the first collision of each dart instance plays the hit sound and records a result.
 * The result goes into the first empty slot of GameManager.str1, str2 and str3. A numbered board
 * segment also sets int_col and calls ScoreDeduct, which subtracts it from the current player's
 * total and rolls the subtraction back when it would go below zero. After a fixed delay, two
 * chained coroutines destroy the dart, reset DartPhysics timing flags and send CreateDart.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DestroyARDart : MonoBehaviour
{

	public static int collisionCount;
	

	/// <summary>
	/// Name of the segment that filled the first slot; the second and third slots leave it
	/// unchanged.
	/// </summary>
	public static string hittedObjectNo;
	/// <summary>
	/// Per-dart guard, starting at 0, so repeated collisions of the same dart do not replay the
	/// sound or record again.
	/// </summary>
	int i_audio;
	public bool isHitOutside;

	/// <summary>
	/// Value of the last numbered segment hit, shared statically so ScoreDeduct can read it.
	/// </summary>
	public static int int_col = 0;
	/// <summary>
	/// Unity calls this on contact, and the three throw slots are filled in order. Once str1, str2
	/// and str3 are all non-null, a further dart records nothing but is still destroyed.
	/// </summary>
	void OnCollisionEnter (Collision col)
		{
        	isHitOutside = false;
		 
			DartPhysics.isPrefab = false;
			DartPhysics.move=false;
			  // Removing the Rigidbody takes the dart out of the physics simulation, so it stays
			  // where it struck.
			  Destroy(gameObject.rigidbody);
				if(i_audio==0)
				{
					i_audio++;
             GameObject.Find("DartHit").audio.Play();
                if (col.gameObject.tag == "DartPosition" && gameObject.collider.enabled)
                {
                    if (GameManager.str1 == null)
                    {
                            if (col.gameObject.GetComponent<TextMesh>() != null)
                            {
								
								hittedObjectNo = col.gameObject.name;
                                // The segment's TextMesh text must be an integer, because
                                // int.Parse throws on any other text.
                                int_col = int.Parse(col.gameObject.GetComponent<TextMesh>().text);
								GameManager.str1 = col.gameObject.GetComponent<TextMesh>().text;
                            }
                            else
                            {
                                // A DartPosition without a TextMesh scores "0" in the slot, and
                                // int_col is cleared so ScoreDeduct subtracts nothing.
                                int_col = 0;
                                GameManager.str1 = "0";
                                isHitOutside = true;
                            }
							Debug.Log(int_col+"  int_col "+GameManager.str1 + "  A  " + GameManager.str2 + "  B  " + GameManager.str3+"  C  "+DartPhysics.PlayerName);
                            ScoreDeduct();
                    }
                    else if (GameManager.str2 == null)
                    {
                            if (col.gameObject.GetComponent<TextMesh>() != null)
                            {
                                int_col = int.Parse(col.gameObject.GetComponent<TextMesh>().text);
								GameManager.str2 = col.gameObject.GetComponent<TextMesh>().text;
                            }
                            else
                            {
                                int_col = 0;
                                GameManager.str2 = "0";
                                isHitOutside = true;
                            }
								Debug.Log(int_col+"  int_col "+GameManager.str1 + "  A  " + GameManager.str2 + "  B  " + GameManager.str3+"  C  "+DartPhysics.PlayerName);
                            ScoreDeduct();
                    }
                    else if (GameManager.str3 == null)
                    {
                            if (col.gameObject.GetComponent<TextMesh>() != null)
                            {
                                int_col = int.Parse(col.gameObject.GetComponent<TextMesh>().text);
								GameManager.str3 = col.gameObject.GetComponent<TextMesh>().text;
                            }
                            else
                            {
                                isHitOutside = true;
                                int_col = 0;
                                GameManager.str3 = "0";
                            }
								Debug.Log(int_col+"  int_col "+GameManager.str1 + "  A  " + GameManager.str2 + "  B  " + GameManager.str3+"  C  "+DartPhysics.PlayerName);
                           ScoreDeduct();
                    }
                }
                else if (col.gameObject.tag == "Border_Darboard")
                {
                    // Border and other hits record "0" without calling ScoreDeduct, so the
                    // player's total is left unchanged.
                    if (GameManager.str1 == null)
                    {
                            isHitOutside = true;
                            GameManager.str1 = "0";
                    }
                    else if (GameManager.str2 == null)
                    {
                            isHitOutside = true;
                            GameManager.str2 = "0";
                    }
                    else if (GameManager.str3 == null)
                    {
                            isHitOutside = true;
                            GameManager.str3 = "0";
                    }
                }
                else
                {
                    if (GameManager.str1 == null)
                    {
                            isHitOutside = true;
                            
                                GameManager.str1 = "0";
                    }
                    else if (GameManager.str2 == null)
                    {
                            isHitOutside = true;
                                GameManager.str2 = "0";
                    }
                    else if (GameManager.str3 == null)
                    {
                            isHitOutside = true;
                                GameManager.str3 = "0";
                    }
                }
            }
            // Every branch above ends here, so waitForTurn starts once for each dart.
            ObjectDestroy();
	}
    /// <summary>
    /// Saves the player's pre-throw total in "gameScore" before subtracting. For example, if plyr1
    /// is 20 and the dart hits 25, plyr1 becomes -5. In "301" or "501" it is restored to 20,
    /// "gameScore" is cleared, NullStr is called, and "finalScore" is written as 20.
    /// </summary>
    void ScoreDeduct()
    {
        // For "801" no total is changed here, and only "finalScore" from an earlier throw is
        // checked below.
        if (GameManager.GAMETYPE == "801")
        {
            Debug.Log("cricket game play");
        }
        else
        {
            // Player names other than the two listed fall through with no subtraction.
            switch (DartPhysics.PlayerName)
            {
                case "firstPlayer":
					PlayerPrefs.SetInt("gameScore",GameManager.plyr1);
                    GameManager.plyr1 -= int_col;
                    if (GameManager.plyr1 < 0)
                    {
                        switch (GameManager.GAMETYPE)
                        {
                            case "301":
								GameManager.plyr1 =PlayerPrefs.GetInt("gameScore");
								PlayerPrefs.SetInt("gameScore",0);
							NullStr();
                                break;
                            case "501":
							   GameManager.plyr1 = PlayerPrefs.GetInt("gameScore");
							    PlayerPrefs.SetInt("gameScore",0);
								
							NullStr();

                                break;
                            case "801":
								GameManager.plyr1 =PlayerPrefs.GetInt("gameScore");
								PlayerPrefs.SetInt("gameScore",0);
							 NullStr();
                                break;
                        }
                    }
                    PlayerPrefs.SetInt("finalScore",GameManager.plyr1);
                    break;
                case "secondPlayer":
					PlayerPrefs.SetInt("gameScore",GameManager.plyr2);
                    GameManager.plyr2 -= int_col;
                    if (GameManager.plyr2 < 0)
                    {
                        switch (GameManager.GAMETYPE)
                        {
                            case "301":
								GameManager.plyr2 =PlayerPrefs.GetInt("gameScore");
								PlayerPrefs.SetInt("gameScore",0);
							NullStr();
                                break;
                            case "501":
							GameManager.plyr2 = PlayerPrefs.GetInt("gameScore");
							PlayerPrefs.SetInt("gameScore",0);
							NullStr();
                                break;
                            case "801":
								GameManager.plyr1 =PlayerPrefs.GetInt("gameScore");
								PlayerPrefs.SetInt("gameScore",0);
							NullStr();
                                break;
                        }
                    }
                    PlayerPrefs.SetInt("finalScore",GameManager.plyr2);
                    break;
            }
        }
			// A negative "finalScore" survives only when the game type matched none of the
			// rollback cases, and that negative value is then copied into GameManager.gameType.
			if(PlayerPrefs.GetInt("finalScore")<0)
			{
				GameManager.gameType=PlayerPrefs.GetInt("finalScore");
				   NullStr();
			}
    }
	
	
	/// <summary>
	/// Started after the collider is disabled. It waits 2 seconds, then chains into
	/// DestroyDartObject, so the dart disappears about 2.25 seconds after the hit.
	/// </summary>
	IEnumerator waitForTurn()
		{
			yield return new WaitForSeconds(2.0f);
		StartCoroutine(DestroyDartObject());
	}
    /// <summary>
    /// Only sets DartPhysics.press to 3, and both a rollback and a negative final score call it.
    /// </summary>
    public static void NullStr()
    {
		DartPhysics.press=3;
    }
	void ObjectDestroy()
	{
		// Disabling the collider first keeps later contacts from reaching the scoring branch while
		// the delay runs.
		gameObject.collider.enabled=false;
            StartCoroutine("waitForTurn");
	}
   /// <summary>
   /// The dart is destroyed before the next one is requested, and DartPhysics.timer and moving are
   /// reset for it.
   /// </summary>
   IEnumerator DestroyDartObject()
	{
		
		  yield return new WaitForSeconds(.25f);
              Destroy(gameObject);
                 DartPhysics.timer = 4;
				 // SendMessage calls a method named CreateDart on the object found by that name,
				 // so renaming either breaks the dart cycle.
				 GameObject.Find("GameObject").SendMessage("CreateDart");
				 DartPhysics.moving = false;

	}

		
}
