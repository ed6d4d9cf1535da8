/*
 * Runs the throw loop for two players. A touch swipe, or a random one for the second player in
 * AIPlay mode, pushes the live dart instance. Each frame the dart then drifts toward the board and
 * the camera zooms until a 5-second timer expires. The dart is then destroyed, and CreateDart,
 * reached through SendMessage, spawns the next one after 0.1 s. After three counted throws the
 * turn and prefab switch between Dart1 and Dart2, and the static move and moving flags block touch
 * input while a dart is in flight.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DartPhysics : MonoBehaviour {

	public GameObject Dart;
	public GameObject DartPrefab;
	public static bool isPrefab;
	public GameObject DartBoard;
	public static bool move;
	public static bool isSwipe;
	public static Vector3 firstPressPos;// 0,0,0
	public static Vector3 currentPressPos;
	public static Vector3 distancePos;
	public static  float timer = 5;
	public static bool moving;
	public static string PlayerName;
	private int timeCount = 1;
	public static int press;
	public float DartScale = 2.5f;
	public static float distance;
	public float cameraZoomLimit = 60;
	public static bool RotateBoard;
	public GameObject BoardCollider;
	public static bool arGame;
	private RaycastHit hit;
	public static bool DartMiss;
	

	void Start () {
		arGame = false;
		PlayerName = "firstPlayer";
		Dart = Resources.Load("Dart1") as GameObject;
	}
	/// <summary>
	/// Creation is skipped while an object tagged DartSwipe exists. Resetting collisionCount at the
	/// end lets Cricket score the new dart's first collision.
	/// </summary>
	IEnumerator waitForCreate(float t){
		Debug.Log("waitForCreate method call");
		yield return new WaitForSeconds(t);
	
		if (GameObject.FindGameObjectWithTag ("DartSwipe") == null) {
			DartPrefab = Instantiate (Dart) as GameObject;
			Camera.main.fieldOfView = 80;
			cameraZoomLimit = 80;
			timer = 5;
			moving = false;
			BoxCollider col = (BoxCollider)DartPrefab.collider;
			col.size = new Vector3 (0.05f, 0.1f, 0.08f);
			col.center = new Vector3 (0f, 0.02f, 0f);
		}
		// For the AI throw, moving is set true so touch input stays ignored while AI_Player runs.
		if (PlayerPrefs.GetString ("PlayMode") == "AIPlay" && PlayerName == "secondPlayer") {
			StartCoroutine("AI_Player");
			moving = true;
		}
		DestroyARDart.collisionCount = 0;
	}
		
	private void CreateDart() {
		DartBoard = GameObject.Find ("Dartboard");
		firstPressPos = new Vector3(0,0,0);
		currentPressPos = new Vector3(0,0,0);
		distancePos = new Vector3(0,0,0);
		distance = 0;
		//------when Player1 and Player2 press counts >=3 then switch to next player-------
		if (press >= 3) {
			press = 0;
			switch (PlayerName) {
			case "firstPlayer":
					PlayerName = "secondPlayer";
					Dart = Resources.Load ("Dart2") as GameObject;
				    GameManager.str3 = null;
					GameManager.str2 = null;
					GameManager.str1 = null;
					break;	
			case "secondPlayer":
					PlayerName = "firstPlayer";
					Dart = Resources.Load ("Dart1") as GameObject;
					GameManager.str3 = null;
					GameManager.str2 = null;
					GameManager.str1 = null;
					break;	
		}

			StartCoroutine(waitForCreate(0.1f));
			PlayerPrefs.SetInt("str_3",0);
			PlayerPrefs.SetInt("str_2",0);
			PlayerPrefs.SetInt("str_1",0);

			} else {
			StartCoroutine(waitForCreate(0.1f));
			PlayerPrefs.SetInt("str_3",0);
			PlayerPrefs.SetInt("str_2",0);
			PlayerPrefs.SetInt("str_1",0);
		}
		}
	
	void timerCall(){
		timer = timer - Time.deltaTime;

	    // CeilToInt gives 0 once timer lies in (-1, 0]; e.g. 0.02 - 0.03 = -0.01 rounds to 0.
	    timeCount = Mathf.CeilToInt (timer);
		
		if (timeCount == 0 && DartPrefab != null) {
			// After the expired dart is destroyed, the first empty one of GameManager.str1, str2
			// and str3 is set to "0" for this throw.
			Destroy (DartPrefab);

			//----------------draw count for each dart--------------
			if (GameManager.str1 == null) 
			GameManager.str1 = "0";
			else if (GameManager.str1 != null && GameManager.str2 == null) 
			GameManager.str2 = "0";
			else if (GameManager.str1 != null && GameManager.str2 != null && GameManager.str3 == null) 
			GameManager.str3 = "0";
			//---------------end-----------------
			
			GameObject.Find("GameObject").SendMessage("CreateDart");
			moving = false;
			move = false;
			timer = 5;
			DartMiss = true;
		}	
	}

	IEnumerator AI_Player(){
		yield return new WaitForSeconds (1);
		StartCoroutine ("WaitForDownPos");
	}

	IEnumerator WaitForDownPos(){
		yield return new WaitForSeconds(0.1f);
		// Integer Random.Range excludes its maximum, so x is -300..299 and y is 0..699. Because
		// 200 is subtracted at throw time, a y below 200 pushes the dart downward.
		distancePos.x = Random.Range(-300,300);
		distancePos.y = Random.Range(0,700);
		Debug.Log("------ distance is "+distancePos.x+"----------"+distancePos.y);
		StartCoroutine(slideDartPos());
	}

	IEnumerator slideDartPos(){
		yield return new WaitForSeconds(2);
		if (DartPrefab != null && DartPrefab.rigidbody != null) {
			isSwipe = true;
		}
	}
	IEnumerator rotateDart(){
		yield return new WaitForSeconds(0.1f);
			press++;		
	}

	void Update(){
		Update_Calling ();
	}
	
	void Update_Calling ()
	{
		if (Input.touchCount > 0 && !moving && !move) {

			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				firstPressPos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
			}

			if (Input.GetTouch (0).phase == TouchPhase.Moved) {
				
			}

			if (Input.GetTouch (0).phase == TouchPhase.Ended) {
				currentPressPos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
				// Swipe vector in screen pixels; e.g. a press at (100, 200) and a release at (150,
				// 600) give (50, 400, 0), later a force of (50, 200, 0).
				distancePos = new Vector3 (currentPressPos.x - firstPressPos.x, currentPressPos.y - firstPressPos.y, firstPressPos.z - currentPressPos.z);
				Debug.Log ("------" + distancePos);
				// Only an upward swipe of more than 5 pixels counts as a throw.
				if (distancePos.y > 5 && DartPrefab != null) {
					if (DartPrefab.rigidbody != null) {
						isSwipe = true;
					}
					Debug.LogError ("------ distance is           " + distancePos.magnitude);
					distance = distancePos.magnitude;
					Debug.Log ("------ distance is " + distancePos.x + "----------" + distancePos.y);
				}
			}
		}

			
			if (isSwipe) {
			move = true;
			isSwipe = false;

			if(DartPrefab.rigidbody != null){			
				DartPrefab.rigidbody.AddForce (distancePos.x ,(distancePos.y-200),0);
			}
			
			GameObject.Find("DartThrough").audio.Play();
			//----if swipe is successful __then press count should increment because of switching players
			StartCoroutine(rotateDart());
		}

		if (move && DartPrefab) {
			timerCall();
			moving = true;
			isSwipe = false;
			// Slerp with 0.01 moves the dart 1% of the remaining way each frame, so its speed
			// depends on frame rate.
			DartPrefab.transform.position = Vector3.Slerp (DartPrefab.transform.position, DartBoard.transform.position, 0.01f);
			// Field of view falls from 80 by 10 degrees per second and reaches 60 after about 2
			// seconds.
			if(cameraZoomLimit >60){
					cameraZoomLimit -= Time.deltaTime*10;
			}
			Camera.main.fieldOfView = cameraZoomLimit;
		}
	}
}
