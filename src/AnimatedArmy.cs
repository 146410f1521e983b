/*
 * Moves a soldier back and forth along x between -12 and 12 at z 8, turning at each end, and
 * exposes static flags that other scripts read. While ControllButton.ISPress is held, the soldier
 * reports isvisible in a band of its walk and raises isKilltrue when it moves while visible. When
 * nowCaught is set, the patrol gives way to a caught branch, and pauseFrames freezes all soldier
 * logic for 50 frames after it stops. Escape opens an exit dialog.
 */
using UnityEngine;

public class AnimatedArmy : MonoBehaviour {
	private bool atmax;
	public GameObject ArmyMen;

	public float ArmyMenspeed = 5.0f;
	/// <summary>
	/// atmin is the state of walking toward xmax with x rising, and atmax walking toward xmin. Each
	/// turn swaps both flags, so one is true at a time.
	/// </summary>
	private bool atmin = true;
	private float xmax = 12f;
	private float xmin = -12f;
	public static bool isvisible =false;
	public static bool isKilltrue;

	public static int ISCaught;
	private bool isreached;
	private int pauseFrames;
	public static bool nowCaught;
	public static bool iswarn;
	private bool showPopUp;

	void Start () {

	}
	void OnGUI () {
		if (showPopUp) {
			GUI.Window(0, new Rect(Screen.width/2 -150,Screen.height/2 - 75,400,200), ShowGUI, "Alert!");
		}	
	}
	void ShowGUI(int windowID) {
		
		GUI.Label(new Rect(90, 40, 200, 30), "Do you want to Exit?");
		if (GUI.Button(new Rect (50, 100, 100, 50), "OK")) {
			
			Debug.Log("Quit");
			Application.Quit();
		}
		if (GUI.Button(new Rect (200, 100, 100, 50), "Cancel")) {
			
			showPopUp = false;
		}
	}


	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			showPopUp = true;
		}

		// pauseFrames counts down frames after a catch; while it is above zero the soldier logic is
		// paused.
		if (pauseFrames == 0) {
			if (nowCaught) {
				
				if (!isreached) {
					
					// Once the caught soldier reaches z 4.63 or less, its walk animation stops and
					// 50 frames of pause begin; the last else-branch counts them down, one per
					// frame.
					if (ArmyMen.transform.position.z <= 4.63f && pauseFrames == 0) {
						
						ArmyMen.GetComponent<Animation> ().Stop ("Take 001");
						pauseFrames = 50;
					}
					if (ArmyMen.transform.position.z == 4.6f) {
						ArmyMen.transform.LookAt (ArmyMen.transform.position);
						if (atmin) {
							if (ArmyMen.transform.rotation.eulerAngles.y >= 176f) {
								ArmyMen.transform.rotation = Quaternion.Euler (new Vector3 (0f, 90f, 0f));

							}
						} else if (atmax) {
							if (ArmyMen.transform.rotation.eulerAngles.y >= 176f) {
								ArmyMen.transform.rotation = Quaternion.Euler (new Vector3 (0f, -90f, 0f));
							}
						}
						// ISCaught climbs one step per pass through here and stops at 3.
						if (ISCaught == 0) {
							ISCaught++;
						} else if (ISCaught == 1) {
							ISCaught++;

						} else if (ISCaught == 2) {
							ISCaught++;
						}
					}
				} else {
					// With isreached set, the soldier walks back at ArmyMenspeed to z 8 at the end
					// of its current direction. Reaching z 8 clears the caught flags, so the
					// patrol resumes.
					if (ArmyMen.transform.position.z <= 8f) {
						ArmyMen.GetComponent<Animation> ().Play ("Take 001");
						if (atmin) {
							ArmyMen.transform.position = Vector3.MoveTowards (ArmyMen.transform.position, new Vector3 (xmax, 0f, 8f), ArmyMenspeed * Time.deltaTime);
						}
						if (atmax) {
							ArmyMen.transform.position = Vector3.MoveTowards (ArmyMen.transform.position, new Vector3 (xmin, 0f, 8f), ArmyMenspeed * Time.deltaTime);
						}
					}

					if (ArmyMen.transform.position.z == 8f) {

						nowCaught = false;
						isKilltrue = false;
						isreached = false;
					}
				}
			} else {
				ArmyMen.GetComponent<Animation> ().Play ("Take 001");
				if (atmin) {

					if (!ControllButton.ISPress) {

						// Patrol positions are rebuilt each frame with y 0 and z 8. At 5 units per
						// second, the soldier crosses from -12 to 12 in about 4.8 seconds, then
						// turns.
						float x = ArmyMen.transform.position.x + ArmyMenspeed * Time.deltaTime;
						ArmyMen.transform.position = new Vector3 (x, 0f, 8f);
						if (x >= xmax) {
							
							Vector3 lookAt = new Vector3 (x, 0f, 8f);
							ArmyMen.transform.LookAt (lookAt);
							ArmyMen.transform.rotation = Quaternion.Euler (new Vector3 (0f, -90f, 0f));
							atmin = false;
							atmax = true;
						}
					} else {
						// Both branches move the soldier the same way. They differ only in that
						// walking while isvisible sets isKilltrue, which only the return branch
						// clears.
						if(!isvisible){
						float x = ArmyMen.transform.position.x + ArmyMenspeed * Time.deltaTime;
							ArmyMen.transform.position = new Vector3 (x,0f,8f);
						if (x >= xmax) {

							Vector3 lookAt = new Vector3 (x,0f,8f);
							ArmyMen.transform.LookAt (lookAt);
							ArmyMen.transform.rotation = Quaternion.Euler (new Vector3 (0f, -90f, 0f));
							atmin = false;
							atmax = true;
						}
							
						}

						else {
							float x = ArmyMen.transform.position.x + ArmyMenspeed * Time.deltaTime ;
							ArmyMen.transform.position = new Vector3 (x,0f,8f);
							if (x >= xmax) {
								
								Vector3 lookAt = new Vector3 (x,0f,8f);
								ArmyMen.transform.LookAt (lookAt);
								ArmyMen.transform.rotation = Quaternion.Euler (new Vector3 (0f, -90f, 0f));
								atmin = false;
								atmax = true;
							}
							isKilltrue = true;
						}

							//Right
						if (ArmyMen.transform.position.x <= 3.12f) {
							isvisible = true;
						} else {
							isvisible =false;
						}
						
					}
				} else if (atmax) {
					if (!ControllButton.ISPress) {

						float x = ArmyMen.transform.position.x - ArmyMenspeed * Time.deltaTime;
						ArmyMen.transform.position = new Vector3 (x, 0f, 8f);
						if (x <= xmin) {
							
							Vector3 lookAt = new Vector3 (x, 0f, 8f);
							ArmyMen.transform.LookAt (lookAt);
							ArmyMen.transform.rotation = Quaternion.Euler (new Vector3 (0f, 90f, 0f));
							atmin = true;
							atmax = false;
						}
					} else {
						if(!isvisible){
							float x = ArmyMen.transform.position.x - ArmyMenspeed * Time.deltaTime ;
							ArmyMen.transform.position = new Vector3 (x,0f,8f);
							if (x <= xmin) {
								
								Vector3 lookAt = new Vector3 (x,0f,8f);
								ArmyMen.transform.LookAt (lookAt);
								ArmyMen.transform.rotation = Quaternion.Euler (new Vector3 (0f, 90f, 0f));
								atmin = true;
								atmax = false;
							}
							
						}
						else {
							float x = ArmyMen.transform.position.x - ArmyMenspeed * Time.deltaTime ;
							ArmyMen.transform.position = new Vector3 (x,0f,8f);
							if (x <= xmin) {
								
								Vector3 lookAt = new Vector3 (x,0f,8f);
								ArmyMen.transform.LookAt (lookAt);
								ArmyMen.transform.rotation = Quaternion.Euler (new Vector3 (0f, 90f, 0f));
								atmin = true;
								atmax = false;
							}
							isKilltrue = true;
						}

						// Walking left, the visible band is x -3.35 or more.
						if (ArmyMen.transform.position.x >= -3.35f) {
							isvisible = true;
						} else {
							isvisible =false;
						}
					}
				}
			}
		} else if (pauseFrames >= 0) {

			pauseFrames--;
		}
	}
}
