/*
 * Video reward counters kept in PlayerPrefs: "ppVids" plus an index holds how many videos remain
 * before a payout, and index 0 is a one-time claim marked by "claimer1". functionVideo routes a
 * press; index 0 claims at once if unclaimed, others play a rewarded video, skipped in the editor.
 * resumeFromVideo then counts down, pays the amount from cashBundlesManager, resets the counter
 * and redraws the labels by calling Start again.
 */
using UnityEngine;
using UnityEngine.UI;
public class rewardsByVideos: MonoBehaviour
{
    [HideInInspector]
    public int[] arrayIntVids; 
    private string ppVids = "ppVids";
    void oneTimeOnly()
    {
       // Guard key written once, so the counters for indices 1 and 2 are seeded to 3 and 6 only on
       // first run.
       string oneTime = "first_time_198452";
        if(!PlayerPrefs.HasKey(oneTime))
        {
            //use once to not come again and again to update playerprefs
            PlayerPrefs.SetInt(oneTime, 10);
            PlayerPrefs.SetInt(ppVids+1, 3);
            PlayerPrefs.SetInt(ppVids+2, 6);
        }

    }
    
    public GameObject[] buttons;
    public Text[] texts_;
     void Start()
     {
         oneTimeOnly();
         arrayIntVids = new int[3];
         arrayIntVids[0] = 1; //no incerement
         arrayIntVids[1] = PlayerPrefs.GetInt(ppVids + 1);
         if(!PlayerPrefs.HasKey("claimer1"))
             {texts_[0].text = "CLAIM" ;} 
             else {texts_[0].text = "CLAIMED" ; buttons[0].GetComponent<Button>().interactable = false;}

         texts_[1].text = "WATCH " + arrayIntVids[1] + " VIDEOS" ;
     }
     public void functionVideo(int i)
     {
        if(i == 0)
        {
            if(!PlayerPrefs.HasKey("claimer1")){   
               resumeFromVideo(i);
        }
        }else
        {
                        watchVideoTime(i);

        }
     }

     public void watchVideoTime(int i)
     {
         if(Application.platform ==  RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
         {
             resumeFromVideo(i);
             return;
         }

        
        GVAnalyticsManager.instance.LogEvent("watch_video_for_cash_bundle");
        GVAdsManager.instance.ShowRewardedVideo((state, callback) =>
        {
            if (state.Equals("incentivized_result_complete"))
            {
                resumeFromVideo(i);
            }
        });
     }
    public void resumeFromVideo(int i)
    {
        // REward for watching ads
        
        int howMuchCash =  cashBundlesManager.instance.cashRewards_Videos[i];
        bool proceed = false;
        PlayerPrefs.SetInt(ppVids + i , PlayerPrefs.GetInt(ppVids + i) - 1);
        if(i ==  0)
        {
            PlayerPrefs.SetInt("claimer1",10);
              proceed = true;
        }
        
        // A counter at 3 reaches 0 after three completed videos; the third pays out and resets it
        // to 3. Index 2 works the same way from 6.
        if(i  ==  1 && PlayerPrefs.GetInt(ppVids + i) <= 0)
        {
            PlayerPrefs.SetInt(ppVids + i , 3);
            proceed = true;
        }

        if(i  ==  2 && PlayerPrefs.GetInt(ppVids + i) <= 0)
        {
            PlayerPrefs.SetInt(ppVids + i , 6);
            proceed = true;
        }
        if(proceed){
        cashBundlesManager.addCash(howMuchCash);
        GetComponent<IN_APP_GameCont>().giveReward_VIDEOS(i);
        }
          // Start rebuilds arrayIntVids and rewrites the labels, so the remaining count shown is
          // current.
          Start();// updating texts
        
    }
}
