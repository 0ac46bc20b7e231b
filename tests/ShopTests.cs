/*
 * Checks cash, shop, purchase, ad and analytics behaviour through Play's commands, using saved
 * prefs and console lines as evidence. Billing.answersPaid decides whether a purchase succeeds. A
 * freshly created GVAdsManager has no rewarded video requested, so video rewards are tested both
 * ways. The last test resets the engine mid-test to show that saved progress comes back after a
 * restart.
 */
using GVNativeIAP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class ShopTests
{
	[Fact]
	public void CashTextCountsUpAfterAVideoAndItsButtonsOpenTheShop ()
	{
		// The video adds 100 at once, 40 to 140, and confirms it. The shown text only counts up:
		// it is partway after three seconds and done after four.
		Start ((Constants.CTOTALCASH, 40));
		Assert.Equal ("40$", Text ("CashText"));
		Do ("click CashText zWatchVideo");
		Assert.Equal (140, Cash);
		Assert.True (Shown ("PanelConfirmation"));
		Assert.Equal ("100 cash!", Text ("ConfirmCash"));
		Do ("wait 3");
		Assert.InRange (int.Parse (Text ("CashText").Trim ('$')), 41, 139);
		Do ("wait 1");
		Assert.Equal ("140$", Text ("CashText"));
		Do ("click CashText zCashBundles");
		Assert.True (Shown ("PanelMain"));
		// Without a paid answer from billing, the unlock is logged as unpaid.
		Assert.Contains ("[Billing] unlock_all_levels: unpaid", Do ("click CashText zIAP_Unlock_button 1"));
	}

	[Fact]
	public void CashBundlesShowHideAndKeepTheGarageCash ()
	{
		Start ();
		Do ("click CashBundles showHideCashBundle true");
		Assert.True (Shown ("PanelMain"));
		Do ("click CashBundles hideCashBundle");
		Assert.False (Shown ("CashBundlesCanvas"));
		// setCash then addCash gives 750. Both the saved prefs and the cash bundles manager see
		// it, and a sound plays.
		Do ("click CashBundles setCash 700", "click CashBundles addCash 50");
		Assert.Equal (750, Cash);
		Assert.Equal (750, cashBundlesManager.getCash ());
		Assert.True (Get<AudioSource> ("CashBundles").isPlaying);
	}

	[Fact]
	public void CashBoxesShowTheirTextsAndPayTheirReward ()
	{
		Start ();
		Assert.Equal ("5000", Text ("CashBox1GameCash"));
		Assert.Equal ("$0.99", Text ("CashBox0ActualCash"));
		// Box index 1 logs its event as box 2 and shows a blackout until its reward arrives. The
		// reward pays 5000 and confirms it.
		Assert.Contains ("[Analytics] cashBox_2_IAPs_button", Do ("click CashBundlesCanvas ButtonCashIAP 1"));
		Assert.True (Shown ("BlackOut"));
		Assert.Contains ("[Analytics] iap-bundle-2-purchased", Do ("click CashBundlesCanvas giveReward_ofIAP 1"));
		Assert.Equal (5000, Cash);
		Assert.False (Shown ("BlackOut"));
		Assert.Equal ("5000 CASH !", Text ("ConfirmCash"));
		// Cash ends at 5100 after both video calls, although the video reward's confirmation reads
		// 1000.
		Do ("click CashBundlesCanvas giveReward_VIDEOS 1");
		Assert.Equal ("1000 CASH !", Text ("ConfirmCash"));
		Do ("click CashBundlesCanvas popup_dg Thanks", "click CashBundlesCanvas watchVideo");
		Assert.Equal ("Thanks", Text ("ConfirmCash"));
		Assert.Equal (5100, Cash);
	}

	[Fact]
	public void AnUnpaidUnlockUnlocksNothing ()
	{
		Start ();
		// Start leaves answersPaid false, so the purchase fails and nothing is unlocked or saved.
		Do ("click CashBundlesCanvas unlockButtonCall 0");
		Assert.Equal ("Fail To Purchase Item", Text ("ResponseText"));
		Assert.Equal (0, PlayerPrefz.GetTotalUnlockedLevels () + PlayerPrefz.GetUnlockedVehicle (5));
		Assert.False (PlayerPrefs.HasKey ("GVNoAds_inapp"));
	}

	/// <summary>
	/// Index 0 unlocks everything, including no ads. Index 1 unlocks only levels and index 2 only
	/// vehicles. With no ads, the garage's interstitial is skipped.
	/// </summary>
	[Theory]
	[InlineData (0, true, true, true)]
	[InlineData (1, false, true, false)]
	[InlineData (2, false, false, true)]
	public void APaidUnlockUnlocksWhatItsIndexSays (int index, bool noAds, bool levels, bool vehicles)
	{
		Start ();
		Billing.answersPaid = true;
		Do ("click CashBundlesCanvas unlockButtonCall " + index);
		Assert.Equal ("Item Purchase Successfully", Text ("ResponseText"));
		Assert.Equal (noAds, PlayerPrefs.HasKey ("GVNoAds_inapp"));
		Assert.Equal (levels ? 14 : 0, PlayerPrefz.GetTotalUnlockedLevels ());
		Assert.Equal (vehicles ? 1 : 0, PlayerPrefz.GetUnlockedVehicle (9));
		Assert.Equal (!noAds, Do ("click MainMenu openVehicalSelection").Contains ("interstitial shown"));
	}

	[Fact]
	public void RestoreUnlocksOnlyMatchingProducts ()
	{
		Start ();
		// Only known product ids take effect: "other" is ignored, so vehicles unlock but levels do
		// not.
		Do ("click CashBundlesCanvas IAP_restoreButton_success {\"productIds\":[\"other\",\"unlock_all_vehicles\"]}");
		Assert.Equal (1, PlayerPrefz.GetUnlockedVehicle (9));
		Assert.Equal (0, PlayerPrefz.GetTotalUnlockedLevels ());
	}

	[Fact]
	public void TheClaimPaysOnceAndTheThirdVideoPays ()
	{
		Start ();
		// The first video reward is a one-time claim, so a second press pays nothing and the label
		// reads CLAIMED.
		Do ("click CashBundlesCanvas functionVideo 0", "click CashBundlesCanvas functionVideo 0");
		Assert.Equal (100, Cash);
		Assert.Equal ("CLAIMED", Text ("VideoText0"));
		// The second reward needs three videos. Two presses leave one to go, and the third pays
		// 1000 and resets the label to 3.
		Do ("click CashBundlesCanvas functionVideo 1", "click CashBundlesCanvas functionVideo 1");
		Assert.Equal ("WATCH 1 VIDEOS", Text ("VideoText1"));
		Assert.Equal (100, Cash);
		Do ("click CashBundlesCanvas functionVideo 1");
		Assert.Equal (1100, Cash);
		Assert.Equal ("WATCH 3 VIDEOS", Text ("VideoText1"));
	}

	[Fact]
	public void ARewardedVideoWithNoneRequestedPaysNothing ()
	{
		Start ();
		// A fresh manager has no rewarded video requested, so no video path pays and the video
		// counter stays put.
		GVAdsManager.instance = new GVAdsManager ();
		Do ("click CashBundlesCanvas functionVideo 1", "click CashText zWatchVideo", "click LevelSelection UnlockLevel", "click GVAllPluginsDemo showRewardedVideo");
		Assert.Equal (0, Cash + PlayerPrefz.GetTotalUnlockedLevels () + PlayerPrefs.GetInt ("totalcoins"));
		Assert.Equal ("WATCH 3 VIDEOS", Text ("VideoText1"));
	}

	[Fact]
	public void AdsDemoShowsEachAdAndRewardsItsVideo ()
	{
		Start ();
		string log = Do ("click GVAllPluginsDemo showBanner", "click GVAllPluginsDemo hideBanner", "click GVAllPluginsDemo destroyBanner",
			"click GVAllPluginsDemo requestInterstitial", "click GVAllPluginsDemo showInterstitial", "click GVAllPluginsDemo showInterstitialCallback",
			"click GVAllPluginsDemo showChartboostInterstitial", "click GVAllPluginsDemo requestRewardedVideo", "click GVAllPluginsDemo showRewardedVideo",
			"click GVAllPluginsDemo logEvent");
		// The expected log lists each call's output in order. Carriage returns are removed so line
		// endings don't matter.
		Assert.Equal ("[Ads] banner shown\n[Ads] banner hidden\n[Ads] banner destroyed\n[Ads] interstitial requested\n[Ads] interstitial shown\n"
			+ "[Ads] interstitial shown\nAd-Show\nAd-Hide\n[Ads] interstitial shown at PlayBtn\n[Ads] rewarded video requested\n"
			+ "[Ads] rewarded video watched\nYou got 100 coins reward\n[Analytics] play-btn-click\n", log.Replace ("\r", ""));
		Assert.Equal ("Total Coins: 100", Text ("TotalCoins"));
	}

	[Fact]
	public void IapExampleShowsEachResponse ()
	{
		Start ();
		Do ("click GVIAPExample itemPurchaseSuccess");
		Assert.Equal ("Item Purchase Successfully", Text ("ResponseText"));
		Do ("click GVIAPExample callThisEventResponse {\"productIds\":[\"a\"],\"count\":1,\"status\":0}");
		// The response lists status, count and each product id after its index.
		Assert.Equal ("status: 0 count: 1 productIds:  [0] a : ", Text ("ResponseText"));
	}

	[Fact]
	public void AnalyticsNamesEventsAndNeedsItsAwake ()
	{
		Start ();
		// An id of -3 gives vehicle-3-purchased, with the number placed straight after vehicle.
		GVAnalyticsManager.instance.LogEvent (GVAnalyticsManager.GVAnalyticsEvent.VehiclePurchased, -3);
		Assert.Contains ("[Analytics] vehicle-3-purchased", Log);
		// A manager created without its Awake reports an error and drops the event.
		new GVAnalyticsManager ().LogEvent ("early");
		Assert.Contains ("Error: LOAD SPLASH SCREEN ANALYTICS NOT WORKING...", Log);
		Assert.DoesNotContain ("[Analytics] early", Log);
	}

	[Fact]
	public void MoPubVersionIsFixed ()
	{
		Assert.Equal ("5.4.1", new MoPubSDKVersion ().Number);
	}

	[Fact]
	public void SavedProgressFollowsItsRulesAndSurvivesARestart ()
	{
		Start ((Constants.CUNLOCKEDLEVELS, 12));
		// Two next-level unlocks from 12 end at 13, yet unlock-all gives 14.
		PlayerPrefz.SetUnlockNextLevel ();
		PlayerPrefz.SetUnlockNextLevel ();
		Assert.Equal (13, PlayerPrefz.GetTotalUnlockedLevels ());
		PlayerPrefz.SetUnlockAllLevel ();
		PlayerPrefz.SetUnlockedVehicles (2);
		PlayerPrefz.SetSelectedVehicle (2);
		PlayerPrefz.AddIntoTotalCash (30);
		PlayerPrefz.deductTotalCash (50);
		PlayerPrefz.setRateUs ();
		// Everything lives in saved prefs, so it survives an engine reset and a fresh Host.Start.
		// Cash is not clamped: 0 + 30 - 50 = -20.
		Engine.Reset ();
		Host.Start ();
		Assert.Equal (14, PlayerPrefz.GetTotalUnlockedLevels ());
		Assert.Equal (1, PlayerPrefz.GetUnlockedVehicle (2));
		Assert.Equal (0, PlayerPrefz.GetUnlockedVehicle (1));
		Assert.Equal (2, PlayerPrefz.GetSelectedVehicle ());
		Assert.Equal (-20, Cash);
		Assert.Equal (1, PlayerPrefz.getRateUs ());
		Assert.Equal ("-20$", Text ("CashText"));
	}
}
