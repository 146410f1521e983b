namespace GoogleMobileAds.Common
{
  using GoogleMobileAds.Api;

  /// <summary>
  /// Banner operations behind the ads API. Ad unit, size and position are set only when the view is
  /// created.
  /// </summary>
  internal interface IGoogleMobileAdsBannerClient
  {
    // Creates the banner view.
    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

    // Loads an ad.
    void LoadAd(AdRequest request);

    // Shows the banner view on the screen.
    void ShowBannerView();

    // Hides the banner view from the screen.
    void HideBannerView();

    // Destroys the banner view.
    void DestroyBannerView();
  }
}
