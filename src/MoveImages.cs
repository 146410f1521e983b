/*
 * Plays a timed intro sequence that runs once, driven entirely by Update. First the middle image
 * sways sideways for three seconds. Then it snaps to centre and the armor, target, time and health
 * objects switch to their red materials. Two seconds later the upper and lower images slide toward
 * each other, and once both stop a line is shown and shrunk to nothing before StartSceneAnimation
 * loads. Boolean flags and the Sec timers hold the stage, and no flag is ever cleared back, so
 * each stage runs once. Escape opens an exit dialog at any stage.
 */
using UnityEngine;

public class MoveImages : MonoBehaviour {
	//mid image based variables
	public Material nextback2;
	public Material lastmat;
	private bool Midatmax = false;
	private bool BackgroundChange1 = false;
	private bool MoveImageLow = false;
	public GameObject MidImage;

	//Upper and lower imafe based variables
	private float LowerImageymax = -7.5f;
	public GameObject UpperImage;
	public GameObject LowerImage;
	public float Imagespeed = 5;
	private bool LowerImageatmin = true;
	private float UperImageymax = 7.5f;
	private bool UperImageatmin = true;

	//left and right corner image variables
	private bool DrawLinea = false;
	private bool DrawLineb = false;
	public GameObject Line;

	private float Midxmax = 0.28f;
	private float Midxmin = -0.24f;
	public float Midbackgroundspeed = 0.5f;
	private bool Midatmin = true;

	private float Sec1 = 3;
	private float Sec2 = 2;
	private float Sec3 = 2;

	public GameObject Armor;
	public Material redArmor;
	public GameObject Health;
	public Material redhealth;
	public GameObject time;
	public Material redtime;
	public GameObject target;
	public Material redtarget;

	public UnityEngine.UI.Text t;

	void Start()
	{
		t.enabled = false;
		UpperImage.GetComponent<Renderer>().enabled = false;
		LowerImage.GetComponent<Renderer>().enabled = false;
		Line.GetComponent<Renderer>().enabled = false;

	}




	bool showPopUp = false;
	
	void OnGUI()
	{
		if (showPopUp)
		{
			GUI.Window(0, new Rect(Screen.width / 2 - 150, Screen.height / 2 - 75, 400, 200), ShowGUI, "Alert!");
		}
	}
	
	/// <summary>
	/// Exit dialog drawn inside the GUI.Window that OnGUI opens while showPopUp is set; OK quits
	/// the application and Cancel only hides the window.
	/// </summary>
	void ShowGUI(int windowID)
	{
		
		GUI.Label(new Rect(90, 40, 200, 30), "Do you want to Exit?");
		if (GUI.Button(new Rect(50, 100, 100, 50), "OK"))
		{
			Debug.Log("Quit");
			Application.Quit();
			
		}
		if (GUI.Button(new Rect(200, 100, 100, 50), "Cancel"))
		{
			showPopUp = false;
		}
	}
	
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			showPopUp = true;
		}


		// Stage one: Sec1 counts down from 3, and when it runs out the audio plays and
		// BackgroundChange1 switches the rest of the run to stage two.
		if (BackgroundChange1 == false)
		{
			Sec1 -= Time.deltaTime;
			if (Sec1 <= 0)
			{
				Sec1 = 5;
				MidImage.GetComponent<AudioSource>().Play();
				BackgroundChange1 = true;
			}
			// The image reverses at each bound: going from -0.24 to 0.28 at the default speed of
			// 0.5 takes about 1.04 s per leg.
			if (Midatmin)
			{



				float x = MidImage.transform.position.x + (Midbackgroundspeed * Time.deltaTime);
				MidImage.transform.position = new Vector3(x, 0.9f, 1);
				if (x >= Midxmax)
				{
					Midatmin = false;
					Midatmax = true;
				}

			}
			else if (Midatmax)
			{



				float x = MidImage.transform.position.x - (Midbackgroundspeed * Time.deltaTime);
				MidImage.transform.position = new Vector3(x, 0.9f, 1);
				if (x <= Midxmin)
				{
					Midatmin = true;
					Midatmax = false;
				}
			}
		}
		else
		{
			// In stage two the position and materials are reassigned every frame, and Sec2 gives a
			// 2 s pause before the upper and lower images start.
			MidImage.transform.position = new Vector3(0, 0.9f, 1);
			MidImage.GetComponent<Renderer>().material = nextback2;


			Armor.GetComponent<Renderer>().material = redArmor;
			target.GetComponent<Renderer>().material = redtarget;
			time.GetComponent<Renderer>().material = redtime;
			Health.GetComponent<Renderer>().material = redhealth;

			Sec2 -= Time.deltaTime;
			if (Sec2 <= 0)
			{
				MoveImageLow = true;
			}
		}



		// When the middle image is done moving, simutaneously move upper image and lowe image 
		if (MoveImageLow)
		{
			UpperImage.GetComponent<Renderer>().enabled = true;
			LowerImage.GetComponent<Renderer>().enabled = true;

			//moving lower image
			if (LowerImageatmin)
			{
				float y = LowerImage.transform.position.y + (Imagespeed * Time.deltaTime);

				LowerImage.transform.position = new Vector3(0f, y, -0.5f);

				// The lower image rises and the upper one falls; each stops on the first frame it
				// passes its bound of -7.5 or 7.5.
				if (y >= LowerImageymax)
				{
					DrawLinea = true;
					LowerImageatmin = false;
				}



			}
			if (UperImageatmin)
			{

				float y = UpperImage.transform.position.y - (Imagespeed * Time.deltaTime);

				UpperImage.transform.position = new Vector3(0f, y, -0.5f);

				if (y <= UperImageymax)
				{
					DrawLineb = true;
					UperImageatmin = false;
				}
			}

			if (DrawLinea && DrawLineb) // make sure both images reached calculated point, DrawLinea and DrawLineb will return true
			{
				Line.GetComponent<Renderer>().enabled = true;
				// Sec3 waits 2 s after the line appears before it starts to shrink.
				Sec3 -= Time.deltaTime;
				if (Sec3 <= 0)
				{
					if (Line.transform.localScale.x <= 30 && Time.frameCount > 60)
					{
						//Draw a Line
						Line.transform.localScale = new Vector3(Line.transform.localScale.x - 0.5f, 0.1f, 1);
						// The line shrinks by 0.5 per frame, so a width of 10 reaches 0 after 20
						// frames. The <= test also catches widths that overshoot below zero.
						if (Line.transform.localScale.x <= 0.001f)
						{
							t.enabled = true;
							Line.transform.localScale = new Vector3(0.1f, 0.1f, 1);
							Line.GetComponent<Renderer>().enabled = false;
							DrawLinea = false;
							DrawLineb = false;
							Application.LoadLevel("StartSceneAnimation");
						}
					}
				}


				
			}
			
			
			
			
		
			
		}


	}


}
