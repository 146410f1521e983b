/*
 * Drives the lock-picking play of the Player object. The first tap clears the help text. After
 * that, holding the finger down while Player sits at x 0 fills the scrollbar, releasing drains it,
 * and Player hops toward or away from the lock. A full bar starts the escape flight in
 * ControllPegionCamera, gated by the soldier's position and MoveArmy's time fields.
 * MoveLocker.movePegion later carries Player to the next lock and swaps in that level's lock
 * camera. Much of this runs through static flags shared with MoveArmy and MoveLocker.
 */
using UnityEngine;

public class ControllButton : MonoBehaviour {
	public GameObject Player;

	private float walkSpeed = 3f;
	private bool picking;
	private bool pickStart;
	private bool pickEnd;
	private int pegionrotatestate = -1;
	public static bool ISPress;
	public UnityEngine.UI.Scrollbar scbar;
	public GameObject Cage;
	public GameObject ArmyMen;
	private int flystate;
	private float sec = 3f;
	public static bool MoveLock;
	public static bool stopfly;
	public static bool MoveCamera = true;
	public UnityEngine.UI.Text PopUptext;
	private bool ShowHelp ;
	private int Click ;
	public GameObject LockDoor1;
	public GameObject LHEasyLook;
	public GameObject LHMediamLock;
	public GameObject LHHardLock;
	public Camera cameraObject1;
	public Camera  EasyWireCamera;
	public Camera MediumWireCamera;
	public Camera HardWireCamera;
	public static bool maincamerasetactive = true;
	// Use this for initialization
	void Start () {
        LHEasyLook.SetActive(false);
        LHMediamLock.SetActive(false);
        LHHardLock.SetActive(false);
		stopfly = false;
		Click = 0;
		ShowHelp = true;
		scbar.size = 0;
		scbar.enabled = true;
	}
	void OnGUI () {
		if (ShowHelp) {
			PopUptext.text = "Tap to screen for Pick the Lock.\nBeware form army men.\nTap to continue>>";
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Presses and releases are only read while Player is exactly at x 0, so input is ignored
		// during flights and moves.
		if (Player.transform.position.x == 0) {
			if (Input.GetMouseButtonDown (0)) {
				if (Click == 0) {
					ShowHelp = false;
					PopUptext.text = string.Empty;
					Click = 1;
				} else if (Click == 1) {

					ISPress = true;
					picking = true;
					pickStart = true;
				}
			} else if (Input.GetMouseButtonUp (0)) {
				ISPress = false;
				picking = false;
				pickEnd = true;
			}
		}
		
		
		if (picking) {
			if (MoveArmy.iswarn) {
				scbar.size = scbar.size;
				MoveArmy.iswarn = false;
			} else {
			// Filling at 0.1 per second takes ten seconds from empty. A frame with MoveArmy.iswarn
			// set adds nothing and clears that flag.
			scbar.size = scbar.size + 0.1f * Time.deltaTime;
			}

			if ( scbar.size >= 1){
				sec = sec - Time.deltaTime;
				ControllPegionCamera();

			}
			if (pickStart) {
				Player.GetComponent<Animation>().Play("hop");
				if (Player.transform.position.z < 3f) {
					Player.transform.Translate (0, 0, walkSpeed * Time.deltaTime);
				} else {
					pickStart = false;
				}
			} else {
				Player.GetComponent<Animation>().Stop("hop");
				Player.GetComponent<Animation>().Play("idle3");
			}
		} else if (!picking) {
			if (scbar.size < 1) {
				// Draining at 0.02 per second takes fifty seconds from full and clamps at zero.
				// Once the bar reaches 1 it no longer drains, so the escape goes on even after
				// release.
				scbar.size = scbar.size - 0.02f * Time.deltaTime;
				if (scbar.size <= 0f) {
					scbar.size = 0f;
				}
				if (pickEnd) {
					Player.GetComponent<Animation>().Play("hop");
					if (Player.transform.position.z > 2f) {
						Player.transform.Translate (0, 0, -walkSpeed * Time.deltaTime);
					} else {
						// Finishing the step back sets pickStart, so the next press hops forward
						// again.
						pickStart = true;
						pickEnd = false;
					}
				} else {
					Player.GetComponent<Animation> ().Stop ("hop");
					Player.GetComponent<Animation> ().Play ("idle1");
				}
			} else {
				sec = sec - Time.deltaTime;
				if (scbar.size >= 1) {
					ControllPegionCamera();
				}
			}
		}

		if (MoveArmy.nowCaught) {
			scbar.size = 0;
		}

		if (MoveLocker.movePegion) {
			

			Player.transform.position = (Vector3.MoveTowards (Player.transform.position,new Vector3 (MoveLocker.pegionx,2f,6f),7f * Time.deltaTime));

			// The camera keeps its own y and z and sits 4 units to the right of Player in x: with
			// Player at x -5, it moves to x -1.
			Camera.main.transform.position = Player.transform.position - new Vector3 (-4f, Player.transform.position.y - Camera.main.transform.position.y, Player.transform.position.z - Camera.main.transform.position.z);
			if (Player.transform.position.x <= MoveLocker.pegionx + 12f) {
				LockDoor1.GetComponent<Animation>().Play("Close");
			}
			if(Player.transform.position.x <= MoveLocker.pegionx) {
				maincamerasetactive = false;
				LHToolkit.LHPanelLock.WarnText = false;
				Player.transform.position = new Vector3 (-12f,2f,6f);
				MoveLock = true;
					// OpenDoor picks which lock panel and wire camera replace the main camera; any
					// other value only resets the MoveLocker flags below.
					if (MoveLocker.OpenDoor == 1){
                        LHEasyLook.SetActive(true);
						cameraObject1.enabled = false;
						EasyWireCamera.enabled =true;
						MoveLocker.sec = 0;
						MoveLocker.mnt =0;
						
					} else if (MoveLocker.OpenDoor == 2){
                        LHEasyLook.SetActive(false);
                        LHMediamLock.SetActive(true);
                        cameraObject1.enabled = false;
                        EasyWireCamera.enabled = false;
						MediumWireCamera.enabled =true;
						MoveLocker.sec = 0;
						MoveLocker.mnt =0;
						
					}
					else if (MoveLocker.OpenDoor == 3){
                        LHEasyLook.SetActive(false);
                        LHMediamLock.SetActive(false);
                        LHHardLock.SetActive(true);
                        cameraObject1.enabled = false;
                        EasyWireCamera.enabled = false;
						MediumWireCamera.enabled =false;
						HardWireCamera.enabled =true;
						MoveLocker.sec = 0;
						MoveLocker.mnt =0;
					}
				MoveLocker.ResetLock = true;
				MoveLocker.movePegion = false;
				MoveLocker.ResetTime =true; 
			}
		}
	
	}
	private void ControllPegionCamera () {

		 if (!stopfly) {
				// If either MoveArmy.maxsec or MoveArmy.maxmnt is zero, the caught scene loads
				// instead of the flight.
				if (MoveArmy.maxsec != 0 && MoveArmy.maxmnt != 0) {

				MoveArmy.ShowTime = false;
				scbar.size = 1f;
				// The flight only starts while the soldier is at x 3.12 or more; until then the
				// bar is held at 1 and the method waits.
				if (ArmyMen.transform.position.x >= 3.12f) {

				
				MoveCamera = false;
				Cage.GetComponent<Animation>().Play("open_door");
				Player.GetComponent<Animation>().Play("fly");
				// The flight has two legs. Below z 5, Player moves toward (0, 1, 6), and past z
				// 3.6 the camera switches once to a side view. From z 5 on, Player heads to x -12,
				// where the camera resets and stopfly ends the sequence.
				if (Player.transform.position.z < 5f) {
					scbar.gameObject.SetActive (false);
						Player.transform.position = (Vector3.MoveTowards (Player.transform.position,new Vector3 (0f,1f,6f),walkSpeed * Time.deltaTime));
                        if (Player.transform.position.z  > 3.6f && pegionrotatestate == -1)
                        {
                            Camera.main.transform.position = new Vector3(2f, 2f, 6f);
                            Camera.main.transform.rotation = Quaternion.Euler(new Vector3(0f, -90f, 0f));
                            pegionrotatestate = 0;
                        }
				}
                        if (pegionrotatestate == 0)
                        {
                           
                            Quaternion target = Quaternion.Euler(0, -90, 0); 
                            Player.transform.rotation = Quaternion.Slerp(Player.transform.rotation,target,Time.deltaTime * 2.05f);
                            
                        }
                        if (Player.transform.rotation.y <= -90f)
                        {
                            pegionrotatestate = 1;
                        }

				if (Player.transform.position.z >= 5f) {
						Player.transform.position = (Vector3.MoveTowards (Player.transform.position,new Vector3 (-12f,2f,6f),walkSpeed * Time.deltaTime));
						// flystate goes from 0 to 1 and then to 2, so the cage animation stops and
						// the soldier is hidden only once.
						if (flystate == 0) {
							flystate = 1;
						}
				}

				if (flystate == 1) {
					Cage.GetComponent<Animation>().Stop("open_door");
					ArmyMen.SetActive(false);
					flystate = 2;
				}

				// The camera only catches up when Player is 4 or more units to its left, then
				// snaps to Player's x plus 4.
				if (Player.transform.position.x - Camera.main.transform.position.x <= -4f) {
						Camera.main.transform.position = Player.transform.position - new Vector3 (-4f, Player.transform.position.y - Camera.main.transform.position.y, Player.transform.position.z - Camera.main.transform.position.z);
				}

				if (Player.transform.position.x <= -12f) {
						Camera.main.transform.position =new Vector3(-2.5f,5f,-10.5f);
						MoveLocker.ShowLockHelp =true;
						MoveLock =true;
						MoveLocker.reLock =true;
						stopfly =true;
				}
				
				}
			} else {
				Application.LoadLevel("CaughtScene");
			}
		}
	
	}
}
