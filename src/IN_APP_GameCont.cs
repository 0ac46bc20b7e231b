/*
 * Shop controller for cash bundles and unlock purchases. On Start it fills each cash box's child
 * Text labels from listCashes. Purchase buttons log an analytics event and show the blackOut
 * cover; the reward methods hide it again, open the confirmation panel and credit cash through
 * cashBundlesManager. Unlocks go to the GVIAPButton at the same index, and restored product ids
 * are matched back to those indices so userFunctionsAfterBundles can reapply them.
 */
using UnityEngine;
using UnityEngine.UI;

using GVNativeIAP;
public class IN_APP_GameCont : MonoBehaviour
{
    
    	/// <summary>
    	/// One cash bundle: the amount credited and the two strings shown on its box.
    	/// </summary>
    	[System.Serializable]public struct cashD
    	{
    		public int gameCashToGive;
    		public string gameCashText;
    		public string actualCashText;
    	}

    public cashD[] listCashes;
    public Transform[] pCashesBoxes;
    public GameObject panelMain, panelConfirmation, blackOut;

    public Text confirmCash;
        
    /// <summary>
    /// Child positions inside each pCashesBoxes transform where the game-cash and price Text
    /// components sit.
    /// </summary>
    public int indexGameCashText = 1;
    public int indexActualCashText = 2;
    public const string noAdsString = "NoAds_556677";
    public GVIAPButton[] IAP_nonConsumableButtons;
    public string noAds_ID_IAP = "no_Ads";

    void OnEnable()
    {
        
    }
     public void plus_button()
     {
        string evt = "cash_button_plus_iap"; print(evt);
        GVAnalyticsManager.instance.LogEvent(evt);
     }
         void Awake() {
    }
     void setLIST()
     {
            // Walks pCashesBoxes, so listCashes needs at least as many entries; box i shows bundle
            // i.
            for(int i = 0 ; i < pCashesBoxes.Length; i++)
            {
                pCashesBoxes[i].GetChild(indexGameCashText).GetComponent<Text>().text = listCashes[i].gameCashText;
                pCashesBoxes[i].GetChild(indexActualCashText).GetComponent<Text>().text = listCashes[i].actualCashText;
          }
     }

    void Start()
     {
         setLIST();
     }



    public void ButtonCashIAP(int val)
    {
          // Indices outside listCashes are ignored; the event name is one-based, so val 0 logs
          // "cashBox_1_IAPs_button".
          if(val  >=  0 && val < listCashes.Length)
          {
            GVAnalyticsManager.instance.LogEvent("cashBox_"+(val+1)+"_IAPs_button");
            blackOut.SetActive(true);
          }
    }

    public void giveReward_VIDEOS(int v)
    {
           blackOut.SetActive(false);
           panelConfirmation.SetActive(true);
          if(v == 0)  {confirmCash.text = "100 CASH !";}
          if(v == 1)  {confirmCash.text = "1000 CASH !";}
    }
    public void popup_dg(string msg)
    {
        blackOut.SetActive(false);
        panelConfirmation.SetActive(true);
        confirmCash.text = msg;
    }
    public void giveReward_ofIAP(int v)
    {
           blackOut.SetActive(false);
           panelConfirmation.SetActive(true);
           // v must be a valid listCashes index; the analytics number is v+1, so v 2 is logged as
           // "iap-bundle-3-purchased".
           confirmCash.text = listCashes[v].gameCashText+ " CASH !";
           cashBundlesManager.addCash(listCashes[v].gameCashToGive);
           GVAnalyticsManager.instance.LogEvent(GVAnalyticsManager.GVAnalyticsEvent.InAppPurchased,(v+1));
           allRefreshes();
        
    }
        public void giveReward_UNLOCKS(int i)
    {
        print(123);
           blackOut.SetActive(false);
           panelConfirmation.SetActive(true);
           
            // Only indices 0 to 2 set a message, but callback_ still runs for any i when the
            // instance exists.
            if(i == 0)
            confirmCash.text = " ALL THE LOCKED GAME CONTENT !";

            if(i == 1)
            confirmCash.text = " ALL THE LEVELS UNLOCKED !";

            if(i == 2)
            confirmCash.text = " ALL THE VEHICLES UNLOCKED !";
            if(userFunctionsAfterBundles.instance){userFunctionsAfterBundles.instance.callback_(i);}
    }

    public void unlockButtonCall(int i)
    {
        // i picks the button in IAP_nonConsumableButtons, the same index the restore handler and
        // userFunctionsAfterBundles.callback_ use.
        IAP_nonConsumableButtons[i].purchaseProduct();
    }

    public void watchVideo()
    {
        GVAnalyticsManager.instance.LogEvent(GVAnalyticsManager.GVAnalyticsEvent.WatchVideoEarnCoins);
        GVAdsManager.instance.ShowRewardedVideo((state, callback) =>
        {
            giveReward_ofVideo();
        });

    }

    public void giveReward_ofVideo()
    {
        cashBundlesManager.addCash(100);
        allRefreshes();
    }

    void allRefreshes()
    {
    }

    public void zClixk_noAds()
    {
        GVAnalyticsManager.instance.LogEvent("noAds_IAPs_button");
    }
    public void zClixk_restore()
    {
        GVAnalyticsManager.instance.LogEvent("restore_IAPs_button");
    }

    public void IAP_restoreButton_success(IAPRestoreIDs obj)
    {
        // For each restored id, every button with a matching productId triggers callback_ with
        // that button's index, so restoring re-runs the unlock work; a repeated id runs it again.
        foreach(var restoredId in obj.productIds){
        for (int i  = 0 ;i < IAP_nonConsumableButtons.Length; i ++)
        {
            if(restoredId == IAP_nonConsumableButtons[i].productId)
            {
                    if(userFunctionsAfterBundles.instance){userFunctionsAfterBundles.instance.callback_(i);}
            }
        }
    }
    }

}
