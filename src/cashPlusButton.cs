/*
 * Cash display and shortcut buttons. Each instance joins a static list on Awake unless
 * dontAddInRefreshList is set, and shows the balance from PlayerPrefz at once; cashBundlesManager
 * later calls refreshSt(true) so every listed label counts up from its old value. UI-wired methods
 * open the cash shop, start an unlock purchase, or play a rewarded video that grants 100 cash and
 * shows a popup.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using GVNativeIAP;
using System.Collections.Generic;

public class cashPlusButton : MonoBehaviour
{
    public bool dontAddInRefreshList;
    public Text cashText;

    [Header("For popups after video:")]
    public string message_to_show;
    public GameObject popup_confirmation;

    public static List<cashPlusButton> instances = new List<cashPlusButton>();
    void Awake() {
        
        if(!dontAddInRefreshList){
        addInList(this);
        }
        refreshSt(false);
    }

    public static void refreshSt(bool val)
    {
        foreach(var item in instances){
            if(item){
            if(item.cashText != null){
                item.refreshCash(val);
            }
            }
        }
    }

    public static void addInList( cashPlusButton obj)
    {
       bool isNew = true;

       // Destroyed objects compare equal to null in Unity, so entries from unloaded scenes are
       // pruned before the duplicate check.
       instances.RemoveAll( item =>   item == null);

       foreach(var item in instances){
        if(item == obj) {isNew = false;}
        }
        if(isNew) {instances.Add(obj); print("added!");}
    }


    //public functions

    public void zCashBundles()
    {
        cashBundlesManager.showCashBundle();
    }

    public void zIAP_Unlock_button(int i)
    {
        cashBundlesManager.IAP_BUTTON(i);
    }

    public void refreshCash(bool val)
    {
        if(cashText!=null){
            if(val)
            {  //if val ==  true then wait for some seconds before refreshin with cash increasing anim
               string prevCash = cashText.text;
               // The label must be digits followed by "$"; trimming yields the start value, e.g.
               // "500$" becomes 500.
               prevCash = prevCash.Trim('$');
                StartCoroutine(incWithAnim(int.Parse(prevCash),PlayerPrefz.GetTotalCash()));
            }else{
             cashText.text  =  PlayerPrefz.GetTotalCash() +"$";
            }
        }

    }

    IEnumerator incWithAnim(int prevCash, int newCash)
    {
        // Waits 2.7 seconds, then twenty steps 0.025 seconds apart lerp from old to new; for 500
        // to 1500, step 10 shows 1000, and the last line sets the exact total because the loop
        // stops at 19/20.
        yield return new WaitForSeconds(2.7f);
        for(int i = 0 ; i < 20; i ++){
            yield return new WaitForSeconds(0.025f);
            cashText.text  = (int)(Mathf.Lerp(prevCash ,newCash, i /20f ))  +"$";
        }
        cashText.text  =  newCash +"$";
        yield return new WaitForSeconds(1f);
    }

    void OnApplicationQuit()
    {
        print("quit");
        // Empties the static list so it holds no references once the application quits.
        instances.Clear();
    }

   public void zWatchVideo()
   {
        GVAdsManager.instance.ShowRewardedVideo((state, callback) =>
        {
            if (state.Equals("incentivized_result_complete"))
            {
               giveReward();
            }
        });
        GVAnalyticsManager.instance.LogEvent(GVAnalyticsManager.GVAnalyticsEvent.WatchVideoEarnCoins);
   }

   public void giveReward()
   {
    cashBundlesManager.addCash(100);
    // An empty message falls back to "100 cash!", matching the amount added.
    if(message_to_show == string.Empty) message_to_show = "100 cash!";
    cashBundlesManager.popub_message(message_to_show);
   }

   void panelOff()
   {
        if(popup_confirmation!=null){popup_confirmation.SetActive(false);}
   }
}
