/*
 * Runs the start menu. Unless a flag from an end scene marks a return visit, the two cover images
 * slide apart. A tap on the start object shows a loading text and loads the main scene on the next
 * frame. A tap on the exit object opens a dialog whose OK requests the interstitial networks named
 * in the downloaded settings, then quits a second later.
 */
using UnityEngine;

public class CallMainMenu : MonoBehaviour {
	
	public GameObject UpperImage;
	public GameObject LowerImage;
	private float LowerImageymin = -2.0f;
    public GameObject Stbutton;
   
    public GameObject Exitbtn;

	public float Imagespeed = 3.9f;
	private bool LowerImageatmax = true;

	private float UperImageymin = 3.79f;
	private bool UperImageatmax = true;
	private bool showPopUp;
    public UnityEngine.UI.Text  t;
    private bool isloading =false, isfirstframepassed =false;
	
    string interstetial3 = "admob";
	void Start () {
      t.enabled = false;
        
		// Coming back from an end scene, the cover images are hidden and the flag cleared, so the
		// next entry plays the slide again.
		if (endGameSuccessfully.callmenua || EndCaught.callmenub) {
			UpperImage.GetComponent<Renderer>().enabled = false;
			LowerImage.GetComponent<Renderer>().enabled = false;
			endGameSuccessfully.callmenua = false;
			EndCaught.callmenub = false;
		} else {
			UpperImage.GetComponent<Renderer>().enabled = true;
			LowerImage.GetComponent<Renderer>().enabled = true;
		}
        
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
        // Keeps "admob" if the settings download has not finished or has no "interstetial3" entry.
        if (Adds.intMap.ContainsKey("interstetial3"))
            interstetial3 = Adds.intMap["interstetial3"];
	}
	void LoadAfterDelay () {
		// Each image moves at Imagespeed until it crosses its limit; then its flag turns false and
		// it stays put. Its x and z are fixed every frame.
		if (LowerImageatmax) {
			float y = LowerImage.transform.position.y - Imagespeed * Time.deltaTime;
			LowerImage.transform.position = new Vector3 (-0.38f, y, 1.5f);
			if (y <= LowerImageymin) {
				LowerImageatmax = false;
			}
		}
		
		if (UperImageatmax) {
			float y = UpperImage.transform.position.y + Imagespeed * Time.deltaTime;
			UpperImage.transform.position = new Vector3 (-0.45f, y, 1.5f);
			if (y >= UperImageymin) {
				UperImageatmax = false;
			}
		}	
	}
	void OnGUI () {
		if (showPopUp) {
			GUI.Window(0, new Rect(Screen.width/2 -150,Screen.height/2 - 75,400,200), ShowGUI, "Alert!");
		}	
	}
	void ShowGUI(int windowID) {
		
		GUI.Label(new Rect(90, 40, 200, 30), "Do you want to Exit?");
		if (GUI.Button(new Rect (50, 100, 100, 50), "OK")) {
           // The setting is matched by substring, so a value such as "admob,unity" requests both
           // networks, and a value naming none goes straight to the delayed quit.
           if (interstetial3.Contains("admob"))
            {
                // After showing, a new interstitial is requested so the static field holds a fresh
                // ad.
                Adds.ShowInterstitial();
                Adds.RequestInterstitial();

            }
            if (interstetial3.Contains("chartboost"))
            {
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
            }
            if (interstetial3.Contains("unity"))
            {
                // Adds derives from MonoBehaviour, so it is added to this object to run its
                // coroutine, and disabled so that its Start does not request the ads and settings
                // again.
                Adds addscript = gameObject.AddComponent<Adds>();
                addscript.enabled = false;
                addscript.UnityAdd();
            }
            if (interstetial3.Contains("startapp"))
            {
                
            }
			
			// Quits a second after asking for the ad, so the ad can show first.
			StartCoroutine(Adds.QuitAfterAd());
		}
		if (GUI.Button(new Rect (200, 100, 100, 50), "Cancel")) {
			
			showPopUp = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		LoadAfterDelay ();
		if (Input.GetMouseButtonDown (0)) {
			
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit))
			{
                if (hit.collider.gameObject == Stbutton)
                {
                    isloading = true;

                }
               
                else if (hit.collider.gameObject == Exitbtn)
                {
                   showPopUp = true;
                }
			}  
		}

        // isfirstframepassed is tested before isloading sets it, so the scene load happens one
        // frame after the loading text is enabled, giving the text a frame to draw.
        if (isfirstframepassed)
        {
            isfirstframepassed = false;
            Application.LoadLevel("main");
        }
        if (isloading)
        {
            ControllButton.stopfly = false;
            Stbutton.SetActive(false);
            Exitbtn.SetActive(false);
            t.enabled =true;
            isfirstframepassed = true;
        }
	}
}
