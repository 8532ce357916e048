/*
 * Keeps one ad controller alive across scene loads and exposes it as the static controller. Start
 * preloads a StartApp ad and an AdMob interstitial. ShowAdmob and ShowStartApp, which ButtonScript
 * calls through SendMessage, show an ad and then request the next one so it is ready later.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class StartAppAdLoad : MonoBehaviour {

    private InterstitialAd interstitial;
    public static StartAppAdLoad controller = null;


	// Use this for initialization
	 void Awake () {

         // Back on the Menu scene, the copy kept from before stays and the scene's new one goes.
         if (controller != null)
         {
             Destroy(this.gameObject);
             return;
         }

         // Set before DontDestroyOnLoad so that any later copy sees it in Awake and destroys
         // itself.
         controller = this;

         GameObject.DontDestroyOnLoad(this.gameObject);

	
	}
	
	 void Start () 
     {

         Debug.Log("StartAdd");
        
         StartApp.StartAppWrapper.loadAd();
         interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID");
         AdRequest request = new AdRequest.Builder().Build();
         interstitial.LoadAd(request);
	
	}

    public void ShowAdmob()
    {
        // If the interstitial hasn't finished loading, the call does nothing and makes no new
        // request.
        if (interstitial.IsLoaded())
        {

            interstitial.Show();
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
        }
    }

    public  void ShowStartApp()
    {
        StartApp.StartAppWrapper.showAd();
        StartApp.StartAppWrapper.loadAd();



    }

    void Update()
    {
        

    }
}
