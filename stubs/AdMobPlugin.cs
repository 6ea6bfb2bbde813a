// Stand-in for the AdMob ad plugin: no network. A request loads at once; showing and hiding only
// set a readable state and log one line.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize { SmartBanner }

	// With no network nothing fails, opens or closes: only the two Loaded events are raised
#pragma warning disable CS0067
	public static event Action AdLoaded, AdFailedToLoad, AdOpened, AdClosed, AdLeftApplication;
	public static event Action InterstitialLoaded, InterstitialFailedToLoad, InterstitialOpened, InterstitialClosed, InterstitialLeftApplication;
#pragma warning restore CS0067

	public bool bannerShown, interstitialShown;

	public void CreateBanner (string adUnitId, AdSize adSize, bool isTopPosition, string interstitialId, bool isTestDevice) { }
	public void RequestAd () => AdLoaded?.Invoke ();
	public void RequestInterstitial () => InterstitialLoaded?.Invoke ();

	public void ShowBanner ()
	{
		bannerShown = true;
		Debug.Log ("ad: banner shown");
	}

	public void HideBanner ()
	{
		bannerShown = false;
		Debug.Log ("ad: banner hidden");
	}

	public void ShowInterstitial ()
	{
		interstitialShown = true;
		Debug.Log ("ad: interstitial shown");
	}
}
