/*
 * Loads ads from several ad networks and fetches ad settings. Start loads an interstitial into a
 * static field and posts the app name to a settings service. The JSON reply is walked recursively,
 * and each string value is stored in the static intMap under its nearest object key, where other
 * scenes read it to pick an ad network. RequestInterstitial must run before ShowInterstitial, and
 * QuitAfterAd needs a MonoBehaviour to run it as a coroutine.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using System.Collections.Generic;
using OnionElements;
using System;
public class Adds : MonoBehaviour {

    private static InterstitialAd interstitial;
    public static  Dictionary<string, string> intMap = new Dictionary<string, string>(); 
	// Use this for initialization
	void Start () {
		RequestInterstitial ();
        POST("http://ads-config.example/FR.svc/GetAdsSettings");
	}

    private WWW www;
    string key;
    public void POST(string url)
    {
        var Json ="{\"AppName\":\"WhatMyAge\"}";
        var headers = new Dictionary<string, string>();

        headers.Add("Content-Type", "application/json");
        headers.Add("Cookie", "Our session cookie");
        var bytes = System.Text.Encoding.ASCII.GetBytes(Json.ToCharArray());
        var www = new WWW(url, bytes, headers);
        // The request runs as a coroutine, so POST returns at once and intMap stays empty until
        // the reply arrives.
        StartCoroutine(WaitForRequest(www));
    }
    IEnumerator WaitForRequest(WWW www)
    {
        yield return www;
        // check for errors
        if (www.error == null)
        {
            Debug.Log("WWW Ok!: " + www.text);
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
            yield break;
        }
        
        // The reply is a JSON string in quotes with escaped inner quotes. Removing every
        // backslash, then the first and last character, turns "{\"a\":\"x\"}" into {"a":"x"}. At
        // least two characters must remain after stripping.
        string json = www.text.Replace(@"\", string.Empty);    
        string sub = json.Substring(1, json.Length - 2);
        var j = new JSONObject(sub, -2, false, false);
        accessData(j);
    }
    void accessData(JSONObject obj){
        switch(obj.type){
		case JSONObject.Type.OBJECT:
			for(int i = 0; i < obj.list.Count; i++){
				// key is a field shared across the recursion, so a string leaf is stored under the
				// last key seen. Strings inside an array all land on the same entry, and the last
				// one wins.
				key = obj.keys[i];
				JSONObject j = obj.list[i];
				Debug.Log(key);
				accessData(j);
			}
			break;
		case JSONObject.Type.ARRAY:
			foreach(JSONObject j in obj.list){
				accessData(j);
			}
			break;
		case JSONObject.Type.STRING:
            // A repeated key, or a second download, replaces the value.
            intMap[key] = obj.str;
			Debug.Log(obj.str);
			break;
		case JSONObject.Type.NUMBER:
			Debug.Log(obj.n);
			break;
		case JSONObject.Type.BOOL:
			Debug.Log(obj.b);
			break;
		case JSONObject.Type.NULL:
			Debug.Log("NULL");
			break;

		}
    }
	
	// Update is called once per frame
	void Update () {

	}
    public void UnityAdd()
    {
        // The second argument turns on test mode.
        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true);
        StartCoroutine(ShowAdWhenReady());
    }
    IEnumerator ShowAdWhenReady()
    {
        while (!UnityEngine.Advertisements.Advertisement.isReady())
            yield return null;

        UnityEngine.Advertisements.Advertisement.Show();
    }
	 /// <summary>
	 /// Replaces the static interstitial with a fresh one and starts loading it; ShowInterstitial
	 /// reads that field, so this must have run first.
	 /// </summary>
	 public static void RequestInterstitial()
    {
        string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
        interstitial = new InterstitialAd (adUnitId);

        AdRequest request = new AdRequest.Builder ().Build ();
        interstitial.LoadAd (request);
    }


    public static void ShowInterstitial ()
    {
        if (interstitial.IsLoaded()) {
            interstitial.Show ();
        } else {
            print ("Interstitial is not ready yet.");
        }
    }

    public void LoadStartAppAdd()
    {
        
        StartApp.StartAppWrapper.loadAd();
      
    }
    // Run by the exit dialogs: the ad asked for gets a second to show before the game quits.
    public static IEnumerator QuitAfterAd()
    {
        yield return new WaitForSeconds(1f);
        Application.Quit();
    }
    public static void showStartAppAdd()
    {
        StartApp.StartAppWrapper.showAd();
        StartApp.StartAppWrapper.loadAd();
    }
}
