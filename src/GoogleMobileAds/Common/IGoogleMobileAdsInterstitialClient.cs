namespace GoogleMobileAds.Common
{
  using GoogleMobileAds.Api;

  /// <summary>
  /// Interstitial operations. IsLoaded lets callers check before ShowInterstitial, and the ad unit
  /// is fixed at creation.
  /// </summary>
  internal interface IGoogleMobileAdsInterstitialClient
  {
    // Creates an interstitial ad.
    void CreateInterstitialAd(string adUnitId);

    // Loads an ad.
    void LoadAd(AdRequest request);

    // Returns whether the ad has been loaded or not.
    bool IsLoaded();

    // Shows the interstitial ad.
    void ShowInterstitial();

    // Destroys the ad.
    void DestroyInterstitial();
  }
}
