/*
 * Shows an AdMob smart banner when the object starts and keeps the plugin in the static admob
 * field, which the pause HUD and pause menu use to show and hide the banner. OnEnable hooks
 * logging to the plugin's ad events and shows the banner or interstitial as soon as each one
 * loads. Update then requests one interstitial, but only in the level with the given name.
 */
using UnityEngine;

[RequireComponent(typeof(AdMobPlugin))]
public class Menu : MonoBehaviour
{
    public static int LoadCount;

    private const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000000";

    private const string INTERSTITIAL_ID = "ca-app-pub-0000000000000000/1111111111";

    /// <summary>
    /// Set in Start and cleared after the interstitial request in Update, so each Start leads to at
    /// most one interstitial request.
    /// </summary>
    public static bool adsShowHiden = false;
	// Use this for initialization
	void Start () {
        adsShowHiden = true;

        // admob is static and only assigned here, so any Menu.admob call elsewhere needs this
        // Start to have run first.
        admob = this.GetComponent<AdMobPlugin>();

        admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SmartBanner, true, INTERSTITIAL_ID,false);

        admob.RequestAd();

        admob.ShowBanner();
	}

    void OnEnable()
    {
        AdMobPlugin.AdClosed += () => Debug.Log("AdClosed");

        AdMobPlugin.AdFailedToLoad += () => Debug.Log("AdFailedToLoad");

        AdMobPlugin.AdLeftApplication += () => Debug.Log("AdLeftApplication");

        AdMobPlugin.AdOpened += () => Debug.Log("AdOpened");
        
        AdMobPlugin.InterstitialClosed += () => Debug.Log("InterstitialClosed");

        AdMobPlugin.InterstitialFailedToLoad += () => Debug.Log("InterstitialFailedToLoad");

        AdMobPlugin.InterstitialLeftApplication += () => Debug.Log("InterstitialLeftApplication");

        AdMobPlugin.InterstitialOpened += () => Debug.Log("InterstitialOpened");

        AdMobPlugin.AdLoaded += HandleAdLoaded; //it's important to enable ads after they have been perfectly loaded

        // The interstitial is shown the moment it loads, so the request made in Update is what
        // leads to it being displayed.
        AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
    }

    void OnDisable()
    {
        AdMobPlugin.AdLoaded -= HandleAdLoaded;

        AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
    }

    private void HandleAdLoaded()
    {
        admob.ShowBanner();
    }

    private void HandleInterstitialLoaded()
    {
        admob.ShowInterstitial();
    }
	// Update is called once per frame
	void Update () {
        // If the name does not match, the flag stays set and this check repeats every frame until
        // that level is loaded.
        if (Application.loadedLevelName == "main manu scean" && adsShowHiden == true)
        {
            admob.RequestInterstitial();
            adsShowHiden = false;

        }	
	}


    public static AdMobPlugin admob;
}
