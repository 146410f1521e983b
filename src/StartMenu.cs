/*
 * Start menu that raycasts clicks from the main camera. StartBTN sets resetCaught and loads main,
 * and ExitBTN opens a dialog whose OK quits.
 */
using UnityEngine;
public class StartMenu : MonoBehaviour {
	
	bool showPopUp=false;
	public static bool resetCaught=false;

	void Start()
	{
	
		
	}
	
	void OnGUI()
	{
		
		if (showPopUp) 
		{
			GUI.Window(0,new Rect(Screen.width / 2 - 150, Screen.height / 2 - 75, 300, 150), ShowGUI, "Alert!");
		}
		
	}
	
	void ShowGUI(int windowID) {
		
		GUI.Label(new Rect(65 ,40 ,200 ,30 ), "Do you want to Exit?");
		if(GUI.Button(new Rect(50,100,75,30),"OK"))
		{
			Debug.Log("Quit");
			Application.Quit();
		}
		if(GUI.Button(new Rect(150,100,75,30),"Cancel"))
		{
			showPopUp=false;
		}
		
	}

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
		
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

			// Only the nearest collider under the pointer counts, and a hit without either tag
			// does nothing.
			if (Physics.Raycast(ray,out hit))
			{
				if (hit.collider.gameObject.tag == "StartBTN") {
					resetCaught=true;
					Application.LoadLevel("main");
				} 
				else if (hit.collider.gameObject.tag == "ExitBTN") {
					showPopUp=true;
				} 
			}
		}

	}
}
