// Stand-in for the AdMob ad plugin: no network. A request loads at once; showing and hiding only
// set a readable state and log one line.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize { SmartBanner }

	public static event Action AdLoaded, AdFailedToLoad, AdOpened, AdClosed, AdLeftApplication;
	public static event Action InterstitialLoaded, InterstitialFailedToLoad, InterstitialOpened, InterstitialClosed, InterstitialLeftApplication;

	public bool bannerShown, interstitialShown;

	public void CreateBanner (string adUnitId, AdSize adSize, bool isTopPosition, string interstitialId, bool isTestDevice) { }
	public void RequestAd () => AdLoaded?.Invoke ();
	public void RequestInterstitial () => InterstitialLoaded?.Invoke ();
	public void ShowBanner () => Log (bannerShown = true, "banner shown");
	public void HideBanner () => Log (bannerShown = false, "banner hidden");
	public void ShowInterstitial () => Log (interstitialShown = true, "interstitial shown");

	static void Log (bool state, string line) => Debug.Log ("ad: " + line);
}
