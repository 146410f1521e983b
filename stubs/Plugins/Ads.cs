// Stand-ins for the ad networks' plugins: Google Mobile Ads, Chartboost, StartApp and Unity Ads.
// They show no real ad. Each load and each show is logged with its network, and an ad counts as
// loaded from its load until it is shown.
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("AdMob: interstitial loaded for " + adUnitId);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Debug.Log(loaded ? "AdMob: interstitial shown" : "AdMob: no interstitial loaded to show");
            loaded = false;
        }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        static HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location)
        {
            cached.Add(location);
            Debug.Log("Chartboost: interstitial cached");
        }

        public static void showInterstitial(CBLocation location)
        {
            Debug.Log(cached.Remove(location) ? "Chartboost: interstitial shown" : "Chartboost: no interstitial cached to show");
        }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool loaded;

        public static void loadAd()
        {
            loaded = true;
            Debug.Log("StartApp: ad loaded");
        }

        public static void showAd()
        {
            Debug.Log(loaded ? "StartApp: ad shown" : "StartApp: no ad loaded to show");
            loaded = false;
        }

        // The back key shows a loaded ad and is taken; with none loaded it is left to the game.
        public static bool onBackPressed(string gameObjectName)
        {
            if (!loaded)
                return false;
            showAd();
            return true;
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool ready;

        public static void Initialize(string gameId, bool testMode)
        {
            ready = true;
            Debug.Log("Unity Ads: initialized, ad loaded for " + gameId);
        }

        public static bool isReady() => ready;

        public static void Show()
        {
            Debug.Log(ready ? "Unity Ads: ad shown" : "Unity Ads: no ad loaded to show");
            ready = false;
        }
    }
}
