// Stand-in for the ad service: it prints a line for each ad it requests or shows. After the
// no-ads unlock ("GVNoAds_inapp" saved) it shows no interstitial and no banner. A rewarded video
// plays only once one was requested; the next one loads as it closes.
using System;
using UnityEngine;

public class GVAdsManager
{
	public static GVAdsManager instance = new GVAdsManager ();
	bool rewardedVideoLoaded;

	public enum GVCBLocation
	{
		PlayBtn,
		Pause
	}

	static bool NoAds => PlayerPrefs.HasKey ("GVNoAds_inapp");

	static void Say (string line) => Console.WriteLine ("[Ads] " + line);

	public void RequestInterstitial () => Say ("interstitial requested");

	public void RequestRewardedVideo ()
	{
		rewardedVideoLoaded = true;
		Say ("rewarded video requested");
	}

	public void ShowInterstitial () => ShowInterstitial (null);

	public void ShowInterstitial (Action<string, string> callback)
	{
		if (NoAds)
			return;
		Say ("interstitial shown");
		callback?.Invoke ("show", "interstitial");
		callback?.Invoke ("hide", "interstitial");
	}

	public void showChartboostInterstitial (GVCBLocation location)
	{
		if (!NoAds)
			Say ("interstitial shown at " + location);
	}

	public void ShowRewardedVideo (Action<string, string> callback)
	{
		if (!rewardedVideoLoaded) {
			Say ("no rewarded video loaded");
			callback ("incentivized_result_not_loaded", "rewarded");
			return;
		}
		Say ("rewarded video watched");
		callback ("incentivized_result_complete", "rewarded");
	}

	public void showBanner ()
	{
		if (!NoAds)
			Say ("banner shown");
	}

	public void hideBanner () => Say ("banner hidden");

	public void destroyBanner () => Say ("banner destroyed");
}
