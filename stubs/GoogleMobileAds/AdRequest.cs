// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api) (AdMob's ad servers can't be reached
// here): only the types that src's IAdLoaderClient names and src does not define itself; a request
// carries nothing (the enums are in src/GoogleMobileAds/Api/Enumerations.cs).
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest()
        {
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
