namespace GoogleMobileAds.Api {
using GoogleMobileAds.Common;

// Specifies a position for an ad on the screen.
public enum AdPosition {

  // Positions ad at the top of the screen.
  Top = 0,

  // Positions ad at the bottom of the screen.
  Bottom = 1,

  // Positions ad at the upper left of the screen.
  TopLeft = 2,

  // Positions ad at the upper right of the screen.
  TopRight = 3,

  // Positions ad at the lower left of the screen.
  BottomLeft = 4,

  // Positions ad at the lower right of the screen.
  BottomRight = 5

}

}
