using UnityEngine;

public class userFunctionsAfterBundles : MonoBehaviour
{
    public delegate void noParDelegate();
    public static userFunctionsAfterBundles instance;
    public static noParDelegate[] AfterSuccessDelegate;

    [Header("total consumable IAP buttons:")]
    public int number;
    void Awake() {
        instance = this;
    }
     void Start() {
        
        // The array is sized in Start, so setRefreshDelegate must be called after this with num
        // below number.
        AfterSuccessDelegate = new noParDelegate[number];
     }

     public void callback_(int i)
     {
        try { toDoList(i);
              AfterSuccessDelegate[i](); } catch{}
     }

     public void toDoList(int i)
     {
          if(i == 0){
            PlayerPrefs.SetInt("GVNoAds_inapp",10);
             GVAdsManager.instance.destroyBanner();
             PlayerPrefz.SetUnlockAllLevel();
             for(int unlocker = 0 ; unlocker <10 ; unlocker++ )
             PlayerPrefz.SetUnlockedVehicles(unlocker);
             }

          

          if(i == 1){
             PlayerPrefz.SetUnlockAllLevel();
             }

           if(i == 2){
             for(int unlocker = 0 ; unlocker <10 ; unlocker++ )
             PlayerPrefz.SetUnlockedVehicles(unlocker);
             }

             
     }
   
    public static void setRefreshDelegate(noParDelegate methodName , int num)  //call it in void start
    {
        AfterSuccessDelegate[num] = null;
        AfterSuccessDelegate[num] += methodName;
    }
}
