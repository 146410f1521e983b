/*
 * End screen that raycasts clicks onto two button objects. Play again resets MoveLocker and
 * ControllButton state and loads main, and Main menu loads StartSceneAnimation.
 */
using UnityEngine;

using UnityEngine.UI;
public class endGameSuccessfully : MonoBehaviour {
	
	public GameObject btnPlayagain;
	public GameObject btnMainmenu;
	public GameObject health;
	public GameObject map;
	public Text t;
	public static bool resetCaught=false;
	public static bool callmenua=false;
	bool isloading = false;
	bool isfirstframepassed = false;

	void Start()
	{
		t.enabled = false;
	}

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast(ray,out hit))
			{
				if (hit.collider.gameObject == btnPlayagain) {
					
					MoveLocker.OpenDoor=0;
					resetCaught=true;
					MoveLocker.Stime=false;
					ControllButton.stopfly=false;
					
					Application.LoadLevel("main");
					map.SetActive(false);
					health.SetActive(false);
					isloading = true;
				} 
				else if (hit.collider.gameObject == btnMainmenu) {
					callmenua=true;
					Application.LoadLevel("StartSceneAnimation");
				}
			}
		}
		
		
		
		// This check runs before isloading is handled, so the second LoadLevel call for main comes
		// on the frame after the click, once t is enabled.
		if (isfirstframepassed == true) {
			
			Application.LoadLevel("main");
		}
		
		if (isloading == true) {
			
			t.enabled = true;
			isfirstframepassed = true;
		}
		
		
	}
}
