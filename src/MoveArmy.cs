using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Drives the patrolling soldier left and right between xmin and xmax, runs the two-minute
/// countdown, and when he is caught sends him behind the wall at z 4.6 and back to the patrol line
/// at z 8. ISCaught is static, so it keeps its value across scene loads.
/// </summary>
public class MoveArmy : MonoBehaviour {
	public float ArmyMenspeed;
	float xmax =12f;
	float xmin =-12f;
	bool atmax = false;
	bool atmin = true;
	 public GameObject ArmyMen;
	public AnimationClip aClip;
	public static bool isKilltrue;
	public  float yrotat;
	public Image LifeLine1;
	public Image LightRed;
	public Material Health1;
	public Material Health2;
	public Material Health3;
	//the armyMan can be killed only three times before the mission failed
	//This variable is used to keep track of the number of times it was hit.
	public static int ISCaught=0;
	bool isreached = false;
	public Text t;
	int pauseFrames=0;
	float CatchTime;
	public static bool nowCaught=false;
	public static bool iswarn=false;
	bool showPopUp=false;
	public static bool showtext = false;


	public Text Displaytime;
	public static int sec;
	public static int mnt;
	int LastSec;

	public static int maxsec; //sec 
	public static int maxmnt; // min
	public static int Ttime;
	public static bool ShowTime = true;
	float startTime;

	string interstetial1 = "admob";
	string interstetial3="admob";

	void Start()
	{

		ShowTime= true;
		LastSec = 12312;

		//if the soldier has been caught only one time, meaning ISCaught=1, then LifeLine1 will use Health2 material
		if(ISCaught==0)
		{
			LifeLine1.material = Health1;
		}

		else if(ISCaught==1)
		{
			LifeLine1.material = Health2;
		}

		//Otherwise, reset ISCaught to 0 and let LifeLine1 use Health3 material
		else if(ISCaught == 2)
		{
			// Coming back in with two catches starts the count over but still shows Health3.
			ISCaught = 0;
			LifeLine1.material=Health3;
		}

		startTime=Time.time;

		maxsec=59; //sec 
		maxmnt=1; // min
		Ttime = 2; //we give him 2 minutes to eliminate the enemy target before exposed
		LightRed.enabled = false;
		CatchTime = 2;
		nowCaught = false;
		t.text = string.Empty;

		if (Adds.intMap.ContainsKey ("interstetial1"))
			interstetial1 = Adds.intMap ["interstetial1"];
		if (Adds.intMap.ContainsKey ("interstetial3"))
			interstetial3= Adds.intMap ["interstetial3"];

		// Each ad network is checked separately, so a value that contains several network names
		// shows several interstitials.
		if (interstetial1.Contains("admob"))
		{
			Adds.ShowInterstitial();
			Adds.RequestInterstitial();
		}
		if (interstetial1.Contains("chartboost"))
		{
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);

		}
		if (interstetial1.Contains("unity"))
		{
			// Disabled, so only its coroutine runs and not its Start.
			Adds add = gameObject.AddComponent<Adds> ();
			add.enabled = false;
			add.UnityAdd ();

		}

	}

	void OnGUI()
	{

		// With maxsec = 59 and maxmnt = 1 the display counts down from 1:59. At 75 s elapsed it shows
		// 00:44, and at 120 s mnt reaches Ttime and the scene ends.
		int newsec = maxsec-sec;
		int newmnt = maxmnt - mnt;
		if (ShowTime )
		{
			if (mnt < Ttime )
			{
				// Pads single-digit seconds with a zero, so 5 left shows as ":05".
				if (newsec < 10)
				{
					Displaytime.text = "Time Left 0" + (maxmnt - mnt).ToString () + ":0" + (maxsec - sec).ToString ();
				}
				else
				{
					Displaytime.text = "Time Left 0" + (maxmnt - mnt).ToString () + ":" + (maxsec - sec).ToString ();
				}
			} 
			if (mnt >= Ttime)
			{
				sec =0;
				mnt = 0;
				ControllButton.MoveCamera = true;
				MoveArmy.ISCaught = 0;
				Application.LoadLevel ("CaughtScene");
			}
		}
		if (!ShowTime)
		{
			Displaytime.enabled = false;
		}
		// The digits turn red only in the last ten seconds of the final minute.
		if (newmnt <= 0 && newsec <= 10)
		{
			Displaytime.color= Color.red;
		}


		if (showPopUp)
		{
			GUI.Window(0, new Rect(Screen.width / 2 - 150, Screen.height / 2 - 75, 400, 200), ShowGUI, "Alert!");
		}

		if (isKilltrue)
		{
			// CatchTime counts down from 2 over two seconds while the red overlay is shown. OnGUI
			// runs several times per frame, so deltaTime is subtracted in the repaint pass only.
			if (CatchTime <= 2 && CatchTime >= 0)
			{
				nowCaught = false;
				iswarn = true;
				LightRed.enabled = true;
				// Sizes the overlay 600 px larger than the screen in each direction so that it
				// covers the whole view.
				LightRed.rectTransform.sizeDelta = new Vector2(Screen.width + 600, Screen.height + 600);
				if (Event.current.type == EventType.Repaint)
					CatchTime -= Time.deltaTime;
			}

			if (CatchTime <= 0) 
			{
				LightRed.enabled = false;
				nowCaught = true;
				t.text = "You have been Caught";
				showtext = true;
			}
			// Releasing the button while still visible cancels the catch and resets the countdown.
			// A catch only goes through if the button is held for the full two seconds.
			if (!ControllButton.ISPress)
			{
				if (isvisible)
				{
					LightRed.enabled = false;
					CatchTime = 2;
					isKilltrue = false;
				}
			}
		}
			if(showtext)
			{

				// The caught message is cleared once the soldier is back near either end of his
				// patrol.
				if(ArmyMen.transform.position.x <= -10 || ArmyMen.transform.position.x >= 10 )
				{
					t.text = string.Empty;
					showtext=false;
				}
			}


	}






	/// <summary>
	/// Exit dialog. Choosing OK shows the ad networks named in interstetial3 and quits a second later.
	/// </summary>
	void ShowGUI(int windowID)
	{

		GUI.Label(new Rect(90, 40, 250, 70), "Do you want to Exit?");
		if (GUI.Button(new Rect(50, 100, 100, 50), "OK"))
		{
			if (interstetial3.Contains("admob"))
			{
				Adds.ShowInterstitial ();
				Adds.RequestInterstitial ();
			}
			if (interstetial3.Contains("chartboost"))
			{
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
				ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);

			}
			if (interstetial3.Contains("unity"))
			{
				Adds add = gameObject.AddComponent<Adds> ();
				add.enabled = false;
				add.UnityAdd ();
			}
			if (interstetial3.Contains("startapp"))
			{
				StartApp.StartAppWrapper.showAd();
			}

			
			StartCoroutine (Adds.QuitAfterAd ());
			
		}
		if (GUI.Button(new Rect(200, 100, 100, 50), "Cancel"))
		{
			showPopUp = false;
		}

	}


	public static bool isvisible= false;



	void Update()
	{

		float timect = Time.time - startTime; //total time
		sec = (int) timect % 60; //sec
		// Whole minutes elapsed since Start. At timect 75.4, sec is 15 and mnt is (75 - 15) / 60 =
		// 1.
		mnt = ((int) timect - sec) / 60; //min
		if (LastSec != sec)
		{
			LastSec = sec;
		}


		if (Input.GetKeyDown(KeyCode.Escape))
		{
			showPopUp = true;
		}


		// Moving the camera to focus on the player's movement
		if(ControllButton.MoveCamera == true)
		{
			// Dividing x by 4 keeps the camera's turn to a quarter of the soldier's sideways
			// travel.
			Vector3 newPos = new Vector3(((ArmyMen.transform.position.x / 4)), ArmyMen.transform.position.y, ArmyMen.transform.position.z);
			Camera.main.transform.LookAt(newPos);
		}


		// pauseFrames is set to 50 when he reaches the wall. Until it has counted back down to 0, once
		// per frame, the movement logic below is skipped, so he pauses for about 50 frames.
		if (pauseFrames == 0)
		{
			//the player has been caught
			if (nowCaught)
			{

				//this is used to check whether the player has been reached "behind the wall" or not.
				if (!isreached)
				{
					ArmyMen.transform.position = Vector3.MoveTowards (ArmyMen.transform.position, new Vector3 (-0.45f, 0, 4.6f), ArmyMenspeed * Time.deltaTime);
					// To make player rotate towards behind wall, need to use the mathematic formula to calculate
					ArmyMen.transform.rotation = Quaternion.Euler (new Vector3 (0, -((xmin - ArmyMen.transform.position.x / 2) * yrotat), 0));
										
					if (ArmyMen.transform.position.z <= 4.63f && pauseFrames == 0) 
					{
						ArmyMen.GetComponent<Animation> ().Stop ("Take 001");
						pauseFrames = 50;

					} 
					// This exact float comparison relies on MoveTowards landing exactly on the
					// target z of 4.6 once he arrives.
					if (ArmyMen.transform.position.z == 4.6f) // Once player is behind wall, the player rotate back to orginal rotation
					{
						ArmyMen.transform.LookAt(ArmyMen.transform.position);
						if(atmin)
						{
							if(ArmyMen.transform.rotation.eulerAngles.y >= 176)
							{
								ArmyMen.transform.rotation = Quaternion.Euler(new Vector3(0,90,0));
							}
						}
						if(atmax)
						{
							if(ArmyMen.transform.rotation.eulerAngles.y >= 176)
							{
								ArmyMen.transform.rotation = Quaternion.Euler(new Vector3(0,-90,0));
							}

						}

						// The next three lines are used to reset the condition when a user toggles between normal mission end and failed mission end, 
						// which we planned the ISCaught to reset to 0 when toggling between missions
						// The first condition means the mission ended on the first mission, and the second condition means second mission end, 
						//and the third condition menas the mission that they go toggling between each other that we plan to reset the ISCaught to 0
						if(EndCaught.resetCaught || endGameSuccessfully.resetCaught || StartMenu.resetCaught)
						{
							ISCaught =0;
							LifeLine1.material =Health1;
							EndCaught.resetCaught = false;
							endGameSuccessfully.resetCaught= false;
							StartMenu.resetCaught=false;
						}


						// isreached is set so the count goes up only once per trip to the wall.
						// The third catch, at ISCaught 2, fails the mission.
						if (ISCaught == 0)
						{
							ISCaught++;
							ArmyMen.GetComponent<AudioSource>().Play();
							LifeLine1.material = Health2;
							isreached = true;
						}
						else if (ISCaught == 1)
						{
							ISCaught++;
							ArmyMen.GetComponent<AudioSource>().Play();
							LifeLine1.material = Health3;
							isreached = true;
						}
						else if (ISCaught == 2)
						{
							ISCaught = 0;
							Application.LoadLevel ("CaughtScene");  // Load next scene if being caught more than twice
						}

					}
				} 
				// This is when the player is done hiding behind the wall, this will help it run out and continue its previous movement
				else
				{

					if (ArmyMen.transform.position.z <= 8)   // This if statement make player goes back to original posotion
					{
						ArmyMen.GetComponent<Animation>().Play("Take 001");
						if(atmin)
						{
							ArmyMen.transform.position= Vector3.MoveTowards(ArmyMen.transform.position, new Vector3(xmax, 0, 8), ArmyMenspeed * Time.deltaTime);

						}
						if(atmax)
						{
							ArmyMen.transform.position= Vector3.MoveTowards(ArmyMen.transform.position, new Vector3(xmin, 0, 8), ArmyMenspeed * Time.deltaTime);
						}


					}
					// Reaching z 8 ends the catch sequence and returns him to normal patrol.
					if (ArmyMen.transform.position.z == 8) // Once reach, reset these values. Which means the player is in normal state
					{
						CatchTime = 2;
						nowCaught = false;
						isKilltrue = false;
						isreached = false;
						
					}
					
					
				}
			}

			// normal mode.
			else
			{
				ArmyMen.GetComponent<Animation>().Play("Take 001");

				// Move the player back and forth throughout the screen
				if (atmin)  // if at min, using function rule to calculate distence to the max
				{

					// Without the button held he simply patrols. While it is held, isvisible
					// decides whether being in view turns into a catch.
					if(ControllButton.ISPress == false)
					{
						float x = ArmyMen.transform.position.x + (ArmyMenspeed * Time.deltaTime);
						ArmyMen.transform.position = new Vector3(x, 0, 8);
						if (x >= xmax)   // set it at max to make it move back 
						{
							Vector3 newPos = new Vector3(x, 0, 8);
							ArmyMen.transform.LookAt(newPos);


							ArmyMen.transform.rotation = Quaternion.Euler (new Vector3 (0, -90, 0));
							atmin = false;
							atmax = true;
						}

					} 
					else
					{

						if(!isvisible)
						{
							float x = ArmyMen.transform.position.x + (ArmyMenspeed * Time.deltaTime);
							ArmyMen.transform.position = new Vector3(x, 0, 8);
							if (x >= xmax)   // set it at max to make it move back 
							{
								Vector3 newPos = new Vector3(x, 0, 8);
								ArmyMen.transform.LookAt(newPos);
								
								
								ArmyMen.transform.rotation = Quaternion.Euler (new Vector3 (0, -90, 0));
								atmin = false;
								atmax = true;
							}
							
						}
						else
						{
							float x = ArmyMen.transform.position.x + (ArmyMenspeed * Time.deltaTime);
							ArmyMen.transform.position = new Vector3(x, 0, 8);
							if (x >= xmax)   // set it at max to make it move back 
							{
								Vector3 newPos = new Vector3(x, 0, 8);
								ArmyMen.transform.LookAt(newPos);
								
								
								ArmyMen.transform.rotation = Quaternion.Euler (new Vector3 (0, -90, 0));
								atmin = false;
								atmax = true;
							}
							// Holding the button while he is in view starts the red-light catch
							// countdown in OnGUI.
							isKilltrue = true;
						}
						// Heading toward xmax, he can see the player while x is at most 3.12.
						// Heading back, the threshold is x of at least -3.35.
						if(ArmyMen.transform.position.x <=3.12)
						{
							isvisible = true;
						}
						else
						{
							isvisible = false;
						}


					}

					
				}


				else if (atmax)
				{

					if(ControllButton.ISPress == false)
					{
						float x = ArmyMen.transform.position.x - (ArmyMenspeed * Time.deltaTime);
						ArmyMen.transform.position = new Vector3(x, 0, 8);
						if (x <= xmin)
						{
							Vector3 newPos = new Vector3(x, 0, 8);
							ArmyMen.transform.LookAt(newPos);
							
							ArmyMen.transform.rotation = Quaternion.Euler (new Vector3 (0, 90, 0));
							atmin = true;
							atmax = false;
						}
					} 
					else
					{
						if(!isvisible)
						{
							float x = ArmyMen.transform.position.x - (ArmyMenspeed * Time.deltaTime);
							ArmyMen.transform.position = new Vector3(x, 0, 8);
							if (x <= xmin)
							{
								Vector3 newPos = new Vector3(x, 0, 8);
								ArmyMen.transform.LookAt(newPos);
								
								ArmyMen.transform.rotation = Quaternion.Euler (new Vector3 (0, 90, 0));
								atmin = true;
								atmax = false;
							}
							
						}
						else
						{
							float x = ArmyMen.transform.position.x - (ArmyMenspeed * Time.deltaTime);
							ArmyMen.transform.position = new Vector3(x, 0, 8);
							if (x <= xmin)
							{
								Vector3 newPos = new Vector3(x, 0, 8);
								ArmyMen.transform.LookAt(newPos);
								
								ArmyMen.transform.rotation = Quaternion.Euler (new Vector3 (0, 90, 0));
								atmin = true;
								atmax = false;
							}
							isKilltrue = true;
						}
						if(ArmyMen.transform.position.x >=-3.35)
						{
							isvisible = true;
						}
						else
						{
							isvisible =false;
						}
					}
				}
			}
		}
		else if (pauseFrames >= 0)
		{
			pauseFrames--;
		}
	}



}
