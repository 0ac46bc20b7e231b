/*
 * Persistent singleton that owns the cash balance in PlayerPrefs under CASH_STR, plus the
 * cash-bundle canvas. Static methods let other scripts add, set or read cash and open the shop.
 * Each balance change plays the coin sound, animates every registered cashPlusButton and then runs
 * the single refresh delegate. Unlock purchases and popup messages are forwarded to the
 * IN_APP_GameCont in InAppScript.
 */
using UnityEngine;

public class cashBundlesManager : MonoBehaviour
{
    public static noParDelegate refreshDelegate;
    public static noParDelegate TestDelegate;

    public delegate void noParDelegate();
    public static cashBundlesManager instance;
    public GameObject canvasGameobject;
    public AudioSource coinRefreshSound;

    /// <summary>
    /// Index 0 is 100 and index 1 is 1000, matching the confirmation texts in
    /// IN_APP_GameCont.giveReward_VIDEOS.
    /// </summary>
    public int[] cashRewards_Videos = new int[]  // (INTERGER_ID) this id corresponds to cashPlusButton class button attached
    {
        100,  //id == 0       floating cash button for 100$ with video
        1000, //id == 1       after clicking cash bundle button   for 1000$ video
    };
    public IN_APP_GameCont InAppScript;
    [Header("testing mode:(always disable before publishing)")]
    public bool testingIAPS;
    public Transform iapButtons;

    public string CASH_STR_ASSIGN = Constants.CTOTALCASH;
    public static string CASH_STR = Constants.CTOTALCASH;

    void Awake() {
     // A later copy keeps running and only logs an error; it is neither destroyed nor made the
     // instance.
     if (!instance) {   
     instance = this; DontDestroyOnLoad(this);}
     if (instance != this) {Debug.LogError("Violation of Singelton pattern " + this);};
        if(testingIAPS){ testingFunction();};
    }
    
    public void testingFunction()
    {
        // rest of index function for testing iaps
        for (int i  = 0 ; i < iapButtons.childCount;  i ++)
        iapButtons.GetChild(i).GetComponent<GVNativeIAP.GVIAPButton>().productId = "android.test.purchased";
    }
    void Start() {
        // CASH_STR holds the constant default until Start copies the Inspector value, so cash
        // calls made before then use the default key.
        CASH_STR = CASH_STR_ASSIGN;
         }

    public void showHideCashBundle(bool show)
    {
        if(show){
            canvasGameobject.SetActive(true);
            canvasGameobject.transform.GetChild(0).gameObject.SetActive(true);
        }else{
            canvasGameobject.SetActive(false);
        }
    }
    public static void showCashBundle() {if(instance){instance.showHideCashBundle(true);} }

    public void hideCashBundle() {showHideCashBundle(false); }
    public static void hideCashBundleS() {if(instance){instance.showHideCashBundle(false);} }

    public static void setRefreshDelegate(noParDelegate methodName)
    {
        // Clearing first means only the most recently set method runs, and earlier subscribers are
        // dropped.
        refreshDelegate = null; refreshDelegate += methodName;
    }

    void allRefreshes()
    {
        coinRefreshSound.Play();
        cashPlusButton.refreshSt(true);
        try {  refreshDelegate(); } catch{}
    }

    public static void setCash(int cash)
    {
        print("prefs   "+cash);
        PlayerPrefs.SetInt(CASH_STR, cash);
        instance.allRefreshes();
    }

    public static void addCash(int cash)
    {
        // Reads the stored balance, defaulting to 0, and writes the sum; e.g. 500 plus a 1000
        // reward stores 1500. Unlike setCash, this tolerates a missing instance.
        PlayerPrefs.SetInt(CASH_STR, cash+PlayerPrefs.GetInt(CASH_STR));
        if(instance){instance.allRefreshes();}
    }

    public static int getCash()
    {
       return PlayerPrefs.GetInt(CASH_STR);
    }

    public void unlockAll_Button(int i)
    {
        InAppScript.unlockButtonCall(i);
    }


    public static void IAP_BUTTON(int i)
    {
        if(instance){instance.unlockAll_Button(i);}
    }

    public static void popub_message(string msg)
    {
        if(instance){instance.InAppScript.popup_dg(msg);}
    }
}
