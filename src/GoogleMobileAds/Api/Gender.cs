namespace GoogleMobileAds.Api {

using GoogleMobileAds.Common;

// Available gender constants for an ad request.
public enum Gender {

  // Gender is not specified.
  Unknown = 0,

  // Male gender.
  Male = 1,

  // Female gender.
  Female = 2

}

}
