// Stand-in for the StartApp and AdMob (GoogleMobileAds) ad plug-ins: a load makes an ad ready, and
// showing a ready ad logs it and uses it up. No network.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool loaded;

        public static void loadAd()
        {
            loaded = true;
        }

        public static void showAd()
        {
            if (loaded)
                Debug.Log("StartApp ad shown");
            loaded = false;
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class InterstitialAd
    {
        string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (loaded)
                Debug.Log("AdMob interstitial shown: " + adUnitId);
            loaded = false;
        }
    }
}
