// The first scene's managers, kept across scene loads by their own Awake: sound, analytics, and
// the shop (cash bundles, IAP buttons, video rewards) with the plug-in demos.
using System.Linq;
using GVNativeIAP;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class FirstScene
{
	public static void Build ()
	{
		GameObject sound = Make.Obj ("SoundManager");
		sound.AddComponent<AudioSource> ();
		GTSoundManager manager = sound.AddComponent<GTSoundManager> ();
		manager._audioSource = Make.Obj ("Music", sound).AddComponent<AudioSource> ();
		foreach (var clip in typeof (GTSoundManager).GetFields ().Where (f => f.FieldType == typeof (AudioClip))) {
			clip.SetValue (manager, new AudioClip { name = clip.Name });
		}
		Make.Obj ("Analytics").AddComponent<GVAnalyticsManager> ();
		Shop ();
	}

	static void Shop ()
	{
		GameObject bundles = Make.Obj ("CashBundles");
		cashBundlesManager cash = bundles.AddComponent<cashBundlesManager> ();
		cash.coinRefreshSound = bundles.AddComponent<AudioSource> ();
		cash.canvasGameobject = Make.Obj ("CashBundlesCanvas", bundles);
		GameObject panelMain = Make.Obj ("PanelMain", cash.canvasGameobject, false);
		cash.iapButtons = Make.Obj ("IapButtons", panelMain).transform;
		IN_APP_GameCont inApp = cash.canvasGameobject.AddComponent<IN_APP_GameCont> ();
		cash.InAppScript = inApp;
		rewardsByVideos videos = cash.canvasGameobject.AddComponent<rewardsByVideos> ();
		cash.canvasGameobject.AddComponent<userFunctionsAfterBundles> ().number = 3;
		inApp.panelMain = panelMain;
		inApp.panelConfirmation = Make.Obj ("PanelConfirmation", cash.canvasGameobject, false);
		inApp.confirmCash = Make.Text ("ConfirmCash", inApp.panelConfirmation);
		inApp.blackOut = Make.Obj ("BlackOut", cash.canvasGameobject, false);

		GVIAPExample example = Make.Obj ("GVIAPExample", bundles).AddComponent<GVIAPExample> ();
		example.responseText = Make.Text ("ResponseText", example.gameObject);
		GVAllPluginsDemo demo = Make.Obj ("GVAllPluginsDemo", bundles).AddComponent<GVAllPluginsDemo> ();
		demo.totalCoins = Make.Text ("TotalCoins", demo.gameObject);

		int[] amounts = { 1000, 5000, 10000 };
		string[] prices = { "$0.99", "$3.99", "$6.99" };
		inApp.listCashes = new IN_APP_GameCont.cashD[3];
		inApp.pCashesBoxes = new Transform[3];
		for (int i = 0; i < 3; i++) {
			int v = i;
			GameObject box = Make.Obj ("CashBox" + v, cash.iapButtons.gameObject);
			Make.Obj ("CashBox" + v + "Icon", box);
			Make.Text ("CashBox" + v + "GameCash", box);
			Make.Text ("CashBox" + v + "ActualCash", box);
			inApp.listCashes [v] = new IN_APP_GameCont.cashD { gameCashToGive = amounts [v], gameCashText = amounts [v].ToString (), actualCashText = prices [v] };
			inApp.pCashesBoxes [v] = box.transform;
			Iap (box, "cash_" + amounts [v], () => inApp.giveReward_ofIAP (v), example);
		}
		string[] unlocks = { "UnlockAllContent", "UnlockAllLevels", "UnlockAllVehicles" };
		string[] ids = { "unlock_all_content", "unlock_all_levels", "unlock_all_vehicles" };
		inApp.IAP_nonConsumableButtons = new GVIAPButton[3];
		for (int i = 0; i < 3; i++) {
			int u = i;
			inApp.IAP_nonConsumableButtons [u] = Iap (Make.Obj (unlocks [u], cash.iapButtons.gameObject), ids [u], () => inApp.giveReward_UNLOCKS (u), example);
		}
		videos.buttons = new GameObject[2];
		videos.texts_ = new Text[2];
		for (int i = 0; i < 2; i++) {
			videos.buttons [i] = Make.Obj ("VideoButton" + i, panelMain);
			videos.buttons [i].AddComponent<Button> ();
			videos.texts_ [i] = Make.Text ("VideoText" + i, videos.buttons [i]);
		}
	}

	/// <summary>
	/// An IAP button's events as the inspector wires them: success to its reward and the IAP
	/// example, failure to the IAP example.
	/// </summary>
	static GVIAPButton Iap (GameObject o, string productId, UnityAction reward, GVIAPExample example)
	{
		GVIAPButton button = o.AddComponent<GVIAPButton> ();
		button.productId = productId;
		button.purchaseSuccess.AddListener (reward);
		button.purchaseSuccess.AddListener (example.itemPurchaseSuccess);
		button.purchaseFailed.AddListener (example.itemPurchaseFail);
		return button;
	}
}
