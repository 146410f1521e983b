namespace GoogleMobileAds.Common
{
  // An interface to handle ad events.
  internal interface IAdListener
  {
    // Called when an ad is finished loading. 
    void FireAdLoaded();

    // Called when an ad failed to load and includes the message returned by the server.
    void FireAdFailedToLoad(string message);

    // Called when an ad is opened.
    void FireAdOpened();

    // Called when an ad is closing.
    void FireAdClosing();

    // Called when an ad is closed.
    void FireAdClosed();

    // Called when an ad leaves the application (e.g., to go to the browser).
    void FireAdLeftApplication();
  }
}
