/*
 * Drives the level-select menu. It opens buttons according to saved progress, lets a completed
 * rewarded video unlock one more level, and loads the gameplay scene for a clicked level.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LevelSelection : MonoBehaviour
{
	public SharedContent sharedcontent;
	public GameObject[] Levels;
	void Awake ()
	{
		
		// The bound is inclusive, so 0 unlocked opens button 0 and 2 unlocked opens buttons 0 to
		// 2. Each opened button has its child 1 hidden and becomes clickable.
		for (int i = 0; i <= PlayerPrefz.GetTotalUnlockedLevels () && i < Levels.Length; i++) {
			Levels [i].transform.GetChild (1).gameObject.SetActive (false);
			Levels [i].GetComponent<Button> ().interactable = true;

		}

	}
	public void UnlockLevel(){
		
		GVAdsManager.instance.ShowRewardedVideo ((string state, string callback) => {
			if(state=="incentivized_result_complete"){						
				// After SetUnlockNextLevel, the stored count equals the index of the newly opened
				// button, which matches the inclusive loop in Awake.
				if(Levels.Length>PlayerPrefz.GetTotalUnlockedLevels()){
					PlayerPrefz.SetUnlockNextLevel();
					Debug.Log("Level Unlocked");
					Levels[PlayerPrefz.GetTotalUnlockedLevels()].transform.GetChild(1).gameObject.SetActive(false);
					Levels[PlayerPrefz.GetTotalUnlockedLevels()].GetComponent<Button>().interactable=true;
				}
			}
		});
	}
	void OnEnable ()
	{

	}

	public void LevelClicked (int LevelNo)
	{
		if (GTSoundManager.instance_) {
			GTSoundManager.instance_.PlayMusic (GTSoundManager.SoundName.BTNClickSFX);
		}
		// The level number is static, so the gameplay scene still reads it after the load.
		SessionManager.CurrentLevel = LevelNo;

		sharedcontent.loadingScreen.SetActive (false);
		sharedcontent.loadingScreen.gameObject.SetActive (true);
		GVAdsManager.instance.ShowInterstitial ();
		SceneManager.LoadScene ("Gameplay");

		

	}


	public void BtnBack ()
	{
		if (GTSoundManager.instance_) {
			GTSoundManager.instance_.PlayMusic (GTSoundManager.SoundName.BTNClickSFX);
		}
		sharedcontent.Garage.SetActive (true);
		sharedcontent.vehicalSelection.gameObject.SetActive (true);
		gameObject.SetActive (false);
	}
}
