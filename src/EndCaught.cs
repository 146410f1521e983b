/*
 * Handles the caught screen. Play again resets shared static state, hides the map and health
 * objects, shows a loading text and loads the main scene from the next frame. Main menu sets
 * callmenub so the menu skips its cover slide.
 */
using UnityEngine;

public class EndCaught : MonoBehaviour {

	private bool isloading = false ,isfirstframepassed =false;
	public GameObject btnPlayagain;
	public GameObject btnMainmenu;
	public GameObject health;
	public GameObject map;
	public static bool resetCaught = false;
	public static bool callmenub = false;
    public UnityEngine.UI.Text t;
	// Use this for initialization
	void Start () {
        t.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
            
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit))
			{
				if(hit.collider.gameObject ==btnPlayagain)
				{
					MoveLocker.OpenDoor = 0;
					resetCaught = true;
					MoveLocker.Stime = false;
					ControllButton.stopfly = false;
                    map.SetActive(false);
                    health.SetActive(false);
                    isloading = true;
				} 
				else if(hit.collider.gameObject ==btnMainmenu)
				{
					callmenub = true;
					Application.LoadLevel ("StartSceneAnimation");
				}
			}  
		}
		// Tested before isloading sets it, so the load comes one frame after the text is enabled.
		if (isfirstframepassed) {
			Application.LoadLevel("main");
		}
		if (isloading) {
			t.enabled =true;
			isfirstframepassed =true;
		} 
	}
}
