/*
 * Runs one level's timed lock puzzle and door sequence, and shows ads on start and on exit. Update
 * advances a countdown from startTime against a limit chosen by OpenDoor, and OnGUI draws it and
 * starts ReloadScene when it runs out. ControllLock spins one lock at a time, and CheckMoveLock
 * judges each click. After the last lock, MoveLockBar starts a closing spin and bar slide that
 * opens the first door. State passes to other classes through static fields: this class's own and
 * those of ControllButton, LHToolkit.LHPanelLock and MoveArmy.
 */
using UnityEngine;
using GoogleMobileAds.Common;
using GoogleMobileAds.Api;
using System;
using System.Collections;
using UnityEngine.UI;
public class MoveLocker : MonoBehaviour {

	private bool moveCamerawithpegion=false;
	Coroutine coroutine;
	Coroutine coroutine1;
	Coroutine coroutine2;

	public GameObject Lock1;
	public GameObject Lock2;
	public GameObject Lock3;
	public GameObject Lock4;
	public GameObject LockDoor1;
	public float speed=40f;
	/// <summary>
	/// StSpereRotate is the puzzle stage: 0 to 3 pick the spinning lock, 4 turns all locks, 5
	/// slides the bar and 7 ends. EndSpereRotate tells CheckMoveLock which lock to judge.
	/// </summary>
	int EndSpereRotate=0;
	int StSpereRotate=0;
	public static float pegionx;
	public static bool reLock;
	public static bool movePegion;
	public static bool ResetLock;
	
	public static int OpenDoor=0;
	public GameObject LockBar;

	bool showPopUp=false;

	
	public static int maxsec;
	public static int maxmnt;
	float startTime;
	public static int sec;
	public static int mnt;
	public Text Displaytime;
	public static bool Stime=false;
	public static bool ShowTime=true;
	bool atmin=false;
	/// <summary>
	/// Starts outside the 0 to 59 range of sec, so the first timed frame always sets ShowTime.
	/// </summary>
	int LastSec=12312;
	public static bool ResetTime;
	public static bool ShowLockHelp;
	public Text WarnText;
	public Text PopupText;
	bool ChangeHealth=false;

	public Camera EasyWireCamera = null;
	public Camera MediumWireCamera = null;
	public Camera HardWireCamera = null;

	/// <summary>
	/// Ad network choices for the start and exit interstitials. Every network whose name the string
	/// contains is shown, so one string can pick several.
	/// </summary>
	string interstetial1 = "admob";
	string interstetial3 = "admob";

	void Start()
	{
		EasyWireCamera.enabled = false;
		MediumWireCamera.enabled = false;
		HardWireCamera.enabled = false;
		WarnText.text=string.Empty;
		ChangeHealth=true;
		startTime=Time.time;

		if (Adds.intMap.ContainsKey ("interstetial1"))
			interstetial1 = Adds.intMap ["interstetial1"];
		if (Adds.intMap.ContainsKey ("interstetial3"))
			interstetial3 = Adds.intMap ["interstetial3"];
		
		if(interstetial1.Contains("admob"))
		{
			Adds.ShowInterstitial();
			Adds.RequestInterstitial();
		}
		if(interstetial1.Contains("chartboost"))
		{
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		}

		if(interstetial1.Contains("unity"))
		{
			// Disabled, so only its coroutine runs and not its Start.
			Adds add = gameObject.AddComponent<Adds> ();
			add.enabled = false;
			add.UnityAdd();
		}
	}

	void ShowGUI(int windowID) {
		
		GUI.Label(new Rect(90 ,40 ,200 ,30 ), "Do you want to Exit?");
		if(GUI.Button(new Rect(50,100,100,50),"OK"))
		{
			

			// Exit ads use interstetial3. Quit follows a second after these calls.
			if(interstetial3.Contains("admob"))
			{
				Adds.ShowInterstitial();
				Adds.RequestInterstitial();
			}
			
			if(interstetial3.Contains("chartboost"))
			{
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
				ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			}
			
			if(interstetial3.Contains("unity"))
			{
				Adds add = gameObject.AddComponent<Adds> ();
				add.enabled = false;
				add.UnityAdd();
			}

			if(interstetial3.Contains("startapp"))
			{
				StartApp.StartAppWrapper.showAd();
			}

			StartCoroutine(Adds.QuitAfterAd());
		}
		if(GUI.Button(new Rect(200,100,100,50),"Cancel"))
		{
		showPopUp=false;
		}
		
	}
	
	void OnGUI()
	{
		// Remaining seconds and minutes. With maxsec=59 and maxmnt=2, at 0:05 elapsed this shows
		// "Time Left 02:54".
		int newsec= (maxsec-sec);
		int newmnt= (maxmnt-mnt);

		if (ShowTime==true && Stime==true) {
			Displaytime.enabled=true;
			Displaytime.color=Color.white;
			
			// Minutes always get a leading zero and seconds get one only below ten, so 3 minutes
			// and 7 seconds left reads Time Left 03:07.
			if (mnt<=maxmnt)
			{
				if(newsec<10){
					Displaytime.text="Time Left 0"+(maxmnt-mnt).ToString()+":0"+(maxsec-sec).ToString();
				}
				else{
					Displaytime.text="Time Left 0"+(maxmnt-mnt).ToString()+":"+(maxsec-sec).ToString();
				}
			}
			// Time is up once elapsed minutes pass maxmnt. With maxmnt=2 that happens at 180 seconds.
			if(mnt>maxmnt)
			{
				WarnText.text="You have been Caught...!";
				// OnGUI can run several times per frame and keeps running until the scene changes,
				// so several ReloadScene coroutines may start; the ChangeHealth check lets only
				// the first to finish load a scene.
				StartCoroutine("ReloadScene");
			}
		}
		else
		{
		Displaytime.enabled=false;
		}
		// This runs after white is set, so the last ten seconds of the final minute show red; with
		// maxmnt=2 that starts at 2:49 elapsed.
		if (newmnt<=0 && newsec<=10) {
			Displaytime.color=Color.red;
		}
		
		if (showPopUp) 
		{
			GUI.Window(0,new Rect(Screen.width / 2 - 150, Screen.height / 2 - 75, 400, 200), ShowGUI, "Alert!");
		}
		if (ShowLockHelp) 
		{
			PopupText.text="Tap to stop the look at point\nTap to continue>>";
		}
		
	}
	IEnumerator ReloadScene()
	{
		yield return new WaitForSeconds(2f);
		WarnText.text=string.Empty;
		sec=0;
		mnt=0;
		Stime=false;
		ControllButton.MoveCamera=true;
		// MoveArmy.ISCaught goes from 0 to 1 or from 1 to 2 and reloads main; at 2 it returns to 0
		// and loads CaughtScene, so every third catch loads CaughtScene.
		if (ChangeHealth==true) {
			if(MoveArmy.ISCaught < 2){
				MoveArmy.ISCaught++;
				Application.LoadLevel("main");
			}
			else if(MoveArmy.ISCaught == 2){
				MoveArmy.ISCaught = 0;
				Application.LoadLevel("CaughtScene");
			}

			ChangeHealth=false;
		}
	}

	void Update()
	{

		if (Input.GetKeyDown (KeyCode.Escape)) {
			showPopUp=true;		
		}

		//////////TIME///////////
		if (ControllButton.maincamerasetactive==true) {
			// With maincamerasetactive set, the clock runs only while the main camera is at this
			// spot. Otherwise it runs whenever the camera is away from (0, 1, 0.6).
			if (Camera.main.transform.position==new Vector3(-2.5f,5f,-10.5f)) {
				
			
		
		// Whole seconds since startTime. For 125.7 s elapsed, sec=5 and mnt=2.
		float m = Time.time - startTime;
		sec = (int)(m % 60);
		mnt = (int)(m - sec) / 60;
		if (LastSec != sec)
		{
			LastSec = sec;
			ShowTime = true;
		}

		
		Stime=true;
		// Door 0 resets a 2:59 limit every frame. Doors 1 to 3 set 3:59, 4:59 and 4:59 once per
		// ResetTime. Elapsed time still counts from startTime, so a door raises the limit rather
		// than restarting the clock.
		if (OpenDoor==0) {
			maxsec=59;
			maxmnt=2;
		}
		if (OpenDoor==1 && ResetTime==true) {
			ResetTime=false;
			maxsec=59;
			maxmnt=3;
		}
		if (OpenDoor==2 && ResetTime==true) {
			ResetTime=false;
			maxsec=59;
			maxmnt=4;
		}
		if (OpenDoor==3 && ResetTime==true) {
			ResetTime=false;
			maxsec=59;
			maxmnt=4;
		}
			}
		} else if(Camera.main.transform.position != new Vector3(0,1f,0.6f)) {
			float m = Time.time - startTime;
			sec = (int)(m % 60);
			mnt = (int)(m - sec) / 60;
			if (LastSec != sec)
			{
				LastSec = sec;
				ShowTime = true;
			}
			
			
			Stime=true;
			if (OpenDoor==0) {
				maxsec=59;
				maxmnt=2;
			}
			if (OpenDoor==1 && ResetTime==true) {
				ResetTime=false;
				maxsec=59;
				maxmnt=3;
			}
			if (OpenDoor==2 && ResetTime==true) {
				ResetTime=false;
				maxsec=59;
				maxmnt=4;
			}
			if (OpenDoor==3 && ResetTime==true) {
				ResetTime=false;
				maxsec=59;
				maxmnt=4;
			}
		}
		//////////TIME///////////
		
		
		
		
		//////////////////////////////////////////////////
		//////////CONTROLL LOCK/////////////////////////

		if (ControllButton.MoveLock == true && reLock==true) {
			// While the puzzle runs, the bar is pinned at z=-20 each frame. It can only slide in
			// stage 5, after CheckMoveLock clears MoveLock.
			LockBar.transform.position=new Vector3(-12.8f, 5f, -20f);
			ControllLock();
		}
		
		
		
		
		/////////////////////////////////////////////////
		//////////CAMERA WITH PEGION/////////////////////////
		if (OpenDoor == 0 && moveCamerawithpegion == true) {
			// Setting OpenDoor to 1 keeps this branch from running again. The timer stops, the
			// camera moves, movesLeft becomes 10, pegionx becomes -30 and the door animation
			// plays.
			OpenDoor = 1;
				#region openDoor
				Stime = false;
				Camera.main.transform.position = new Vector3 (-6, 2f, 6);
				LHToolkit.LHPanelLock.movesLeft = 10;	
				pegionx = -30f;
				LockDoor1.GetComponent<Animation> ().Play ("Open");
				movePegion = true;
				moveCamerawithpegion = false;
				#endregion
		} else if (OpenDoor == 1 && LHToolkit.LHPanelLock.isdooropen == true) {
			#region openDoor2
				// Doors 2 to 4 open when LHToolkit.LHPanelLock sets isdooropen. Clearing it makes
				// each opening run once, and OpenDoor is not advanced in this class.
				LHToolkit.LHPanelLock.movesLeft = 10;
				Stime = false;
				Camera.main.transform.position = new Vector3 (-6, 2f, 6);
				pegionx = -30f;
				LockDoor1.GetComponent<Animation> ().Play ("Open");
				movePegion = true;
				LHToolkit.LHPanelLock.isdooropen = false;
			#endregion
		} else if (OpenDoor == 2 && LHToolkit.LHPanelLock.isdooropen == true) {
			#region openDoor3
				LHToolkit.LHPanelLock.movesLeft = 10;
				Stime = false;
				Camera.main.transform.position = new Vector3 (-6, 2f, 6);
				pegionx = -30f;
				LockDoor1.GetComponent<Animation> ().Play ("Open");
				movePegion = true;
				LHToolkit.LHPanelLock.isdooropen = false;
			#endregion
		} else if (OpenDoor == 3 && LHToolkit.LHPanelLock.isdooropen == true) {
			#region openDoor4
				LHToolkit.LHPanelLock.movesLeft = 10;
				Stime = false;
				Camera.main.transform.position = new Vector3 (-6, 2f, 6);
				pegionx = -30f;
				LockDoor1.GetComponent<Animation> ().Play ("Open");
				movePegion = true;
				LHToolkit.LHPanelLock.isdooropen = false;
			#endregion
		}
		else if (OpenDoor == 4 && LHToolkit.LHPanelLock.isdooropen == true) {
			// After the fourth door the countdown is hidden, and EndScene loads GameEndScene two
			// seconds later.
			Stime = false;
			ShowTime = false;
			ControllButton.MoveCamera=true;
			coroutine1=StartCoroutine("EndScene");
		}

		
		
		/////////Reset Lock///////////////
		if (ResetLock) {
			// Returns all four locks to their start rotation and the puzzle to the first lock;
			// reLock lets ControllLock run again.
			Lock1.transform.eulerAngles=new Vector3(0,0,90);
			Lock2.transform.eulerAngles=new Vector3(0,0,90);
			Lock3.transform.eulerAngles=new Vector3(0,0,90);
			Lock4.transform.eulerAngles=new Vector3(0,0,90);
			StSpereRotate = 0;
			EndSpereRotate = 0;
			reLock=true;
			ResetLock=false;
		}
		//////Reset Lock///////////////

		if (StSpereRotate==4) {
			
			// Stage 4 turns all locks at 90 degrees per second until Lock1's x Euler angle reaches
			// 90.
			Lock1.transform.Rotate(new Vector3(0,-90,0)*Time.deltaTime);
			Lock2.transform.Rotate(new Vector3(0,-90,0)*Time.deltaTime);
			Lock3.transform.Rotate(new Vector3(0,-90,0)*Time.deltaTime);
			Lock4.transform.Rotate(new Vector3(0,-90,0)*Time.deltaTime);
			
			if (Lock1.transform.eulerAngles.x>=90f) {
				StSpereRotate=5;
			}
		}
		
		if (StSpereRotate==5 && atmin==true) {
			// The bar moves 3 units per second along z, so from -20 it reaches -17 in about one
			// second. Stage 7 matches no branch, so movement stops.
			float dd=LockBar.transform.position.z+3f*Time.deltaTime;
			LockBar.transform.position=new Vector3(-12.8f,5f,dd);
			if (dd>=-17f) {
				StSpereRotate=7;
				atmin=false;
				moveCamerawithpegion=true;
			}
		}
	}

		IEnumerator EndScene()
	{
		yield return new WaitForSeconds(2f);
		Application.LoadLevel ("GameEndScene");
	}




		void ControllLock()
		{
			//////Control Lock////////
			if (StSpereRotate == 0) {
			
				// Only the current stage's lock turns, and the direction alternates; with speed=40
				// the locks turn at 40, 60, 80 and 110 degrees per second.
				Lock1.transform.Rotate(new Vector3(0,-speed*Time.deltaTime,0));
			
			}
			
			if (StSpereRotate==1) {

				Lock2.transform.Rotate(new Vector3(0,(speed+20f)*Time.deltaTime,0));
				EndSpereRotate=1;
			
			}
			
			if (StSpereRotate==2) {

				Lock3.transform.Rotate(new Vector3(0,-(speed+40f)*Time.deltaTime,0));
				EndSpereRotate=2;

			}
			
			if (StSpereRotate==3) {
				Lock4.transform.Rotate(new Vector3(0,(speed+70f)*Time.deltaTime,0));
				EndSpereRotate=3;
			}
			/////////////Control Lock///////////

		/////ReLock//If Not in Position///
		if (Input.GetMouseButtonDown(0)) {
			ShowLockHelp=false;
			PopupText.text=string.Empty;
			if (EndSpereRotate == 0) {
				CheckMoveLock();
			} else if (EndSpereRotate == 1) {
				CheckMoveLock();
			} else if (EndSpereRotate == 2) {
				CheckMoveLock();
			} else if (EndSpereRotate == 3) {
				CheckMoveLock();
			}
		}
		///////////////////////////////////
	}

	void CheckMoveLock()
	{
		// A lock passes when its x Euler angle is within its tolerance of 0 or 180, and the faster
		// locks get wider tolerances. For Lock1, 357, 3 and 182 pass but 10 fails.
		int tolerance1 = 4;
		int tolerance2 = 5;
		int tolerance3 = 6;
		int tolerance4 = 8;
		if (EndSpereRotate == 0) 
		{
			if (Lock1.transform.eulerAngles.x > 360 - tolerance1 || Lock1.transform.eulerAngles.x < tolerance1 || (Lock1.transform.eulerAngles.x < 180+tolerance1 && Lock1.transform.eulerAngles.x > 180-tolerance1)) 
			{
				StSpereRotate = 1;
			} 
			else 
			{
				// A miss on the first lock keeps it turning. A miss on any later lock sets
				// ResetLock, which restarts from the first lock.
				StSpereRotate = 0;
				EndSpereRotate = 0;
			}
		} 
		else if (EndSpereRotate == 1) 
		{
			if (Lock2.transform.eulerAngles.x > 360 - tolerance2 || Lock2.transform.eulerAngles.x < tolerance2 || (Lock2.transform.eulerAngles.x < 180+tolerance2 && Lock2.transform.eulerAngles.x > 180-tolerance2)) 
			{
				StSpereRotate = 2;
			} 
			else 
			{
				ResetLock = true;
			}
		} 
		else if (EndSpereRotate == 2) 
		{
			
			if (Lock3.transform.eulerAngles.x > 360 - tolerance3 || Lock3.transform.eulerAngles.x < tolerance3 || (Lock3.transform.eulerAngles.x < 180+tolerance3 && Lock3.transform.eulerAngles.x > 180-tolerance3)) 
			{
				StSpereRotate = 3;
			} 
			else 
			{
				ResetLock = true;
			}
		} 
		else if (EndSpereRotate == 3) 
		{
			if (Lock4.transform.eulerAngles.x > 360 - tolerance4 || Lock4.transform.eulerAngles.x < tolerance4 || (Lock4.transform.eulerAngles.x < 180+tolerance4 && Lock4.transform.eulerAngles.x > 180-tolerance4)) 
			{
				// Solving the fourth lock stops puzzle input and resets the locks, and MoveLockBar
				// starts stage 4 one second later.
				ControllButton.MoveLock = false;
				Lock1.transform.eulerAngles=new Vector3(0,0,90);
				Lock2.transform.eulerAngles=new Vector3(0,0,90);
				Lock3.transform.eulerAngles=new Vector3(0,0,90);
				Lock4.transform.eulerAngles=new Vector3(0,0,90);
				coroutine2 = StartCoroutine ("MoveLockBar");
			} 
			else 
			{
				ResetLock = true;
			}
		}
	}

	IEnumerator MoveLockBar()
	{

		yield return new WaitForSeconds(1f);
		StSpereRotate=4;
		atmin=true;
		
	}



}
