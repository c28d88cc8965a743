// Stands in for the ad services (AdsManager over AdMob, Unity Ads, Heyzap and AppLovin): every call
// the scripts make is logged as one line; no ad is shown and no reward is granted.
using GoogleMobileAds.Api;
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager ();
	public static bool BannerAtLeft;

	static void Log (string call, params object[] args)
	{
		Debug.Log ("AdsManager." + call + "(" + string.Join (", ", args) + ")");
	}

	public void initAdmobBanner (string id) { Log ("initAdmobBanner", id); }
	public void initAdmobInterstitial (string id) { Log ("initAdmobInterstitial", id); }
	public void InitUnityadd (string id) { Log ("InitUnityadd", id); }
	public void InitHeyzap (string id) { Log ("InitHeyzap", id); }
	public void InitAppLovin (string sdkKey) { Log ("InitAppLovin", sdkKey); }
	public void LoadAppLovin () { Log ("LoadAppLovin"); }
	public void LoadApLovinRewardedVideo () { Log ("LoadApLovinRewardedVideo"); }
	public void initSmallNativeAd (string id, int width, int height, AdPosition position) { Log ("initSmallNativeAd", id, width, height, position); }
	public void initMediumNativeAd (string id, int width, int height, AdPosition position) { Log ("initMediumNativeAd", id, width, height, position); }
	public void initLargeNativeAd (string id, int width, int height, AdPosition position) { Log ("initLargeNativeAd", id, width, height, position); }
	public void HideAdmobInterstitial () { Log ("HideAdmobInterstitial"); }
	public void RequestRewardBasedVideo (string id) { Log ("RequestRewardBasedVideo", id); }
	public void ShowRewardBasedVideo () { Log ("ShowRewardBasedVideo"); }
	public void showNativeAds (string size) { Log ("showNativeAds", size); }
	public void hideSmallNativeAd () { Log ("hideSmallNativeAd"); }
	public void hideMediumNativeAd () { Log ("hideMediumNativeAd"); }
	public void hideLargeNativeAd () { Log ("hideLargeNativeAd"); }
	public void showBanner () { Log ("showBanner"); }
	public void hideBanner () { Log ("hideBanner"); }
	public void ShowInterstitail () { Log ("ShowInterstitail"); }
	public void ShowApLovinRewardedVideo () { Log ("ShowApLovinRewardedVideo"); }
	public void ShowUnityADS () { Log ("ShowUnityADS"); }
	public void heyzapShow () { Log ("heyzapShow"); }
	public void showTestSuite () { Log ("showTestSuite"); }
	public void levelQuity () { Log ("levelQuity"); }
	public void showUnityAdmob () { Log ("showUnityAdmob"); }
	public void showRewardedUnity () { Log ("showRewardedUnity"); }
}
