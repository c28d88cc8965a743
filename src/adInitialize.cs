/*
 * Sets up the ad networks once per run, then moves on to the next scene, and exposes parameterless
 * wrappers that forward to the AdsManager singleton. Awake resets the time scale, makes each
 * network and native-ad setup call in turn behind a static guard, and schedules LoadScene four
 * seconds later. The remaining public methods only delegate to AdsManager.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class adInitialize : MonoBehaviour {
	
	[SerializeField]
	private string AppLovin_sdk_Key = "YOUR_APPLOVIN_SDK_KEY";
	
	[SerializeField] private  string BannerId;
	[SerializeField] private  string InterstitialId;
	[SerializeField] private  string unityid;
	[SerializeField] private  string heyzappid;
	[SerializeField] private  string admobRewardedVideo;

	//***NATIVE ADS 
	public string smallNativeID;
	public string mediumNativeID;
	public string largeNativeID;
	public AdPosition smallNativePosition;
	public AdPosition mediumNativePosition;
	public AdPosition largeNativePosition;

	/// <summary>
	/// Native ad sizes are passed to AdsManager width first, so with these defaults the small ad is
	/// 280 by 80, the medium 280 by 132 and the large 280 by 250.
	/// </summary>
	public int smallheight=80,smallwidth=280,mediumheight=132,mediumwidth=280,largeheight=250,largewidth=280;
	
	/// <summary>
	/// Static, so it survives scene loads; once Awake has cleared it, later instances skip all
	/// setup and the scene change.
	/// </summary>
	public static bool initializeOnce = true;

	void Awake () {
		// Invoke runs on scaled time, so this is set first to keep a zero time scale from stalling
		// the delayed LoadScene.
		Time.timeScale=1;
	if (initializeOnce) {
		initializeOnce = false;
		
		AdsManager.BannerAtLeft = true ;
		AdsManager.Instance.initAdmobBanner (BannerId);
		AdsManager.Instance.initAdmobInterstitial (InterstitialId);
		AdsManager.Instance.InitUnityadd (unityid);
		AdsManager.Instance.InitHeyzap (heyzappid);
		AdsManager.Instance.InitAppLovin(AppLovin_sdk_Key);
		AdsManager.Instance.LoadAppLovin();
		AdsManager.Instance.LoadApLovinRewardedVideo();
		AdsManager.Instance.initSmallNativeAd(smallNativeID,smallwidth,smallheight,smallNativePosition);
		AdsManager.Instance.initMediumNativeAd(mediumNativeID,mediumwidth,mediumheight,mediumNativePosition);
		AdsManager.Instance.initLargeNativeAd(largeNativeID,largewidth,largeheight,largeNativePosition);
		

		Invoke("LoadScene",4);
	}
	}
	
	void LoadScene()
	{	
		Application.LoadLevel (1);
	}

	public void hideInterstitial(){	AdsManager.Instance.HideAdmobInterstitial (); }
	public void requestAdmobRewarded(){ AdsManager.Instance.RequestRewardBasedVideo (admobRewardedVideo); }
	public void showAdmobRewarded(){ AdsManager.Instance.ShowRewardBasedVideo (); }
	/// <summary>
	/// Native ads are selected by the string keys small, medium and large.
	/// </summary>
	public void showSmallNativeAd(){AdsManager.Instance.showNativeAds("small");}
	public void showmediumNativeAd(){AdsManager.Instance.showNativeAds("medium");}
	public void showlargeNativeAd(){AdsManager.Instance.showNativeAds("large");}
	public void showAdmobBanner() { AdsManager.Instance.showBanner (); }
	public void hideSmallNativeAd(){AdsManager.Instance.hideSmallNativeAd();}
	public void hideMediumNativeAd(){AdsManager.Instance.hideMediumNativeAd();}
	public void hideLargeNativeAd(){ AdsManager.Instance.hideLargeNativeAd();print("hide large native ad");}
	public void hideAdmobBanner () { AdsManager.Instance.hideBanner (); }
	public void showAdmobInterstitial () { AdsManager.Instance.ShowInterstitail (); }
	public void showApplovinAD() { AdsManager.Instance.ShowApLovinRewardedVideo(); }
	public void showUnityAD() { AdsManager.Instance.ShowUnityADS(); }
	public void showHeyzap() { AdsManager.Instance.heyzapShow(); }
	public void showTestSuite(){AdsManager.Instance.showTestSuite();}
}
