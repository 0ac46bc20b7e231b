/*
 * Demo buttons that forward straight to the ads and analytics singletons, each public method meant
 * to be wired to a UI event. Only the coin label is kept as state, and only the rewarded-video
 * handler does real work, adding coins to PlayerPrefs when the ad reports completion.
 */
using UnityEngine;
using UnityEngine.UI;
using ZONENavigationPlugin;
using ZONEAdsPlugin;
using GVNativeIAP;
public class GVAllPluginsDemo : MonoBehaviour
{
	public Text totalCoins;
	// Use this for initialization
	void Start ()
	{
	}

     #region "ZONEAds Plugin"
	//Show Banner
	public void showBanner()
	{
		GVAdsManager.instance.showBanner();
	}

	//Hide Banner
	public void hideBanner()
	{
	GVAdsManager.instance.hideBanner();
	}
	//Destroy Banner
	public void destroyBanner()
	{   GVAdsManager.instance.destroyBanner();
	}

	//Request Interstitial
	public void requestInterstitial()
	{
	    GVAdsManager.instance.RequestInterstitial();
	}
	public void showInterstitial()
	{
		GVAdsManager.instance.ShowInterstitial();
	}
	public void showInterstitialCallback()
	{
		// The callback receives the ad's state string; only "show" and "hide" are logged, and any
		// other state passes silently.
		GVAdsManager.instance.ShowInterstitial((adState, adTag) =>
		{
			if (adState == "show")
			{
				Debug.Log("Ad-Show");
			}
			if (adState == "hide")
			{
				Debug.Log("Ad-Hide");
			}
		});
	}

	public void showChartboostInterstitial()
	{
		GVAdsManager.instance.showChartboostInterstitial(GVAdsManager.GVCBLocation.PlayBtn);
	}

	public void requestRewardedVideo()
	{
		GVAdsManager.instance.RequestRewardedVideo();
	}

	public void showRewardedVideo()
	{
		// Coins are granted only for the "incentivized_result_complete" state; e.g. a stored 250
		// becomes 350 and the label reads "Total Coins: 350", while a missing key counts as 0.
		GVAdsManager.instance.ShowRewardedVideo((state , callback) =>
		{
		if (state == "incentivized_result_complete")
		{
		Debug.Log("You got 100 coins reward");
		int coins = PlayerPrefs.GetInt("totalcoins", 0);
		coins += 100;
		PlayerPrefs.SetInt("totalcoins",coins);
		totalCoins.text = "Total Coins: " + coins;
		}
		});
	}
    #endregion



    #region "Analytics"
	public void logEvent()
	{
	
	GVAnalyticsManager.instance.LogEvent(GVAnalyticsManager.GVAnalyticsEvent.PlayBtn);
	}

	
	#endregion

}
