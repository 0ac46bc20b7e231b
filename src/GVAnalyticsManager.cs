using UnityEngine;
using System.Diagnostics.CodeAnalysis;

public class GVAnalyticsManager : MonoBehaviour
{
	public static GVAnalyticsManager instance = new GVAnalyticsManager();
	private bool isFromAwake = false;

	[SerializeField]
	 [Header ("Flurry Settings")]
    private string FlurryiOSApiKey = string.Empty;

	[SerializeField]
	private string FlurryAndroidApiKey = string.Empty;

	public enum GVAnalyticsEvent
	{
		PlayBtn,
		SettingsBtn,
		RateUsBtn,
		RateUsInGame,
		RateUsYes,
		RateUsNo,
		MoreGamesBtn,
		ExitBtn,
		HelpBtn,
		ShopOpen,
		WatchVideoUnlockLvl,
		WatchVideoEarnCoins,
		PlayerPurchased,
		PlayerSelect,
		VehiclePurchased,
		VehicleSelect,
		WeaponPurchased,
		WeaponSelect,
		ToolPurchased,
		ToolSelect,
		ItemPurchased,
		ItemSelect,
		InAppPurchased,
		LevelPlay,
		LevelFailed,
		LevelComplete,
		GameModeSelected,
	}
	// Use this for initialization

	void Awake()
	{ 
		if (!instance.isFromAwake) 
		{ 
			instance = this; 
		
			DontDestroyOnLoad(this.gameObject);
		} 
		else 
		{ 
			Destroy(this.gameObject);
			return;
		}
		
		
		
		#if !UNITY_EDITOR
		Analytics.IAnalytics analytics = Analytics.MonoSingleton<Analytics.Flurry>.Instance;
		analytics.SetLogLevel(Analytics.LogLevel.All);
		analytics.StartSession(FlurryiOSApiKey, FlurryAndroidApiKey);
		#endif
		isFromAwake = true;

	}

	void Start () 
	{
		LogEvent("GameLaunch");
	}

	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	void Assert(bool condition, string message, Object context)
	{
		if(!condition)
			Debug.LogError(message, context);
	}

	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	void AssertNotNull(
    [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "target")]
    object target, string message, Object context)
	{
	}
	public void LogEvent(string EventName)
	{
		if (isFromAwake)
		{
			#if !UNITY_EDITOR
			Analytics.IAnalytics analytics = Analytics.MonoSingleton<Analytics.Flurry>.Instance;
			analytics.LogEvent(EventName);
			#endif
		}
		else {
			Debug.LogError("LOAD SPLASH SCREEN ANALYTICS NOT WORKING...");
		}
	}

	public void LogEvent(GVAnalyticsEvent gvAnalyticsEvent)
   	{
	   		LogEvent(getStringFromEventType(gvAnalyticsEvent ,0));
   	}

   	public void LogEvent(GVAnalyticsEvent gvAnalyticsEvent,int number)
   	{
	   		LogEvent(getStringFromEventType(gvAnalyticsEvent,Mathf.Abs(number)));
   	}

   	string getStringFromEventType(GVAnalyticsEvent gvAnalyticsEvent , int number)
   	{
   		switch(gvAnalyticsEvent)
   		{
   			case GVAnalyticsEvent.PlayBtn :return "play-btn-click";
   			case GVAnalyticsEvent.SettingsBtn :return "settings-btn-click";
   			case GVAnalyticsEvent.RateUsBtn :return "rateus-btn-click";
   			case GVAnalyticsEvent.MoreGamesBtn :return "moregames-btn-click";
   			case GVAnalyticsEvent.ExitBtn :return "exit-btn-click";
            case GVAnalyticsEvent.HelpBtn :return "help-ban-click";
   			case GVAnalyticsEvent.RateUsInGame :return "rateus-in-game";
   			case GVAnalyticsEvent.RateUsYes : return "rateus-yes";
   			case GVAnalyticsEvent.RateUsNo : return "rateus-no";
   			case GVAnalyticsEvent.ShopOpen : return "shop-open";
   			case GVAnalyticsEvent.WatchVideoUnlockLvl : return "watch-video-UnlcokLVL";
   			case GVAnalyticsEvent.WatchVideoEarnCoins : return "watch-video-EarnCoins";
   			case GVAnalyticsEvent.PlayerPurchased : return "player-"+number+"-purchased";
   			case GVAnalyticsEvent.PlayerSelect : return "player-"+number+"-selected";
   			case GVAnalyticsEvent.VehiclePurchased : return "vehicle-"+number+"-purchased";
   			case GVAnalyticsEvent.VehicleSelect : return "vehicle-"+number+"-selected";
   			case GVAnalyticsEvent.WeaponPurchased : return "weapon-"+number+"-purchased";
   			case GVAnalyticsEvent.WeaponSelect : return "weapon-"+number+"-selected";
   			case GVAnalyticsEvent.ToolPurchased : return "tool-"+number+"-purchased";
   			case GVAnalyticsEvent.ToolSelect : return "tool-"+number+"-selected";
   			case GVAnalyticsEvent.ItemPurchased : return "item-"+number+"-purchased";
   			case GVAnalyticsEvent.ItemSelect : return "item-"+number+"-selected";
   			case GVAnalyticsEvent.InAppPurchased : return "iap-bundle-"+number+"-purchased";
   			case GVAnalyticsEvent.LevelPlay : return "level-"+number+"-play";
   			case GVAnalyticsEvent.LevelFailed : return "level-"+number+"-failed";
   			case GVAnalyticsEvent.LevelComplete : return "level-"+number+"-complete";
   			case GVAnalyticsEvent.GameModeSelected : return "gamemode-"+number+"-selected";
   			default : return "unrecognized";
   		}
   	}
}
