/*
 * Loads a StartApp ad on start. On Escape, StartAppWrapper.onBackPressed handles the key first,
 * and the app quits when it returns false.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{
	void Start()
	{
		StartApp.StartAppWrapper.loadAd();
	}
	
	
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			
			
			if (!StartApp.StartAppWrapper.onBackPressed(gameObject.name))
			{
				exit();
			}
		}
	}
	
	
	void exit()
	{
		
		
		Application.Quit();
	}
}
