/*
 * Holds the gameplay scene's panels and handles their buttons. Awake hides everything except the
 * gameplay panel, and the objective panel pauses time until it is dismissed. Pause and resume go
 * through GamePlayManager. Next, restart and main menu show the loading panel and load a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class UIManager : MonoBehaviour
{
	[Header ("Panels Refrence")]
	public GameObject PausePanel;
	public GameObject LevelFailedPanel, LevelCompletePanel, ObjectivePanel, LoadingPanel, GamePlayPanel;
	public GameObject MiniManpCanvas;
	[Header ("Game player Canvas")]
	public GameObject RccCanvas;
	[Header ("Show FPS Text")]
	public bool FPStest;
	public GameObject FPSPanel;
	void Awake ()
	{
		OffAllPanels ();
		GamePlayPanel.SetActive (true);
		if (FPStest) {
			// The FPS panel shows only in test mode, after OffAllPanels has hidden it.
			FPSPanel.SetActive (true);
		}
	}

	/// <summary>
	/// This hides the gameplay panel too, so callers must re-enable whichever panel should show.
	/// </summary>
	public void OffAllPanels ()
	{
		PausePanel.SetActive (false);
		LevelFailedPanel.SetActive (false);
		LevelCompletePanel.SetActive (false);
		ObjectivePanel.SetActive (false);
		FPSPanel.SetActive (false);
		LoadingPanel.SetActive (false);
		GamePlayPanel.SetActive (false);


	}


	public void ShowObjective (string objective)
	{
		// Freezes the game while the objective is read; ExitObjectivePanel restores a time scale
		// of 1.
		Time.timeScale = 0;
		GamePlayPanel.SetActive (false);
		ObjectivePanel.SetActive (true);
		ObjectivePanel.transform.GetChild (0).transform.GetChild (0).transform.GetComponent<Text> ().text = objective;
	}

	#region Button Clicks 
	public void ExitObjectivePanel ()
	{
		if (GTSoundManager.instance_) {
			GTSoundManager.instance_.PlayMusic (GTSoundManager.SoundName.BTNClickSFX);
		}
		ObjectivePanel.SetActive (false);
		GamePlayPanel.SetActive (true); 
		Time.timeScale = 1;
	}
	public void BTNclickGamePause ()
	{
		if (GTSoundManager.instance_) {
			GTSoundManager.instance_.PlayMusic (GTSoundManager.SoundName.BTNClickSFX);
		}
		GamePlayManager.Instance.OnGamePause ();

	}
	public void BTNclickResumeGame ()
	{
		if (GTSoundManager.instance_) {
			GTSoundManager.instance_.PlayMusic (GTSoundManager.SoundName.BTNClickSFX);
		}
		GamePlayManager.Instance.OnGameResume ();
	}
	public void BTNclickNextlevel ()
	{
		if (GTSoundManager.instance_) {
			GTSoundManager.instance_.PlayMusic (GTSoundManager.SoundName.BTNClickSFX);
		}

		// The level stops at TotalLevels, so level 13 stays 13. The same scene then reloads and
		// reads the new level.
		if (SessionManager.TotalLevels > SessionManager.CurrentLevel) {
			SessionManager.CurrentLevel++;
		}
			
		LoadingPanel.SetActive (true);
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);

	}
	public void BTNclickRestartLevel ()
	{
		if (GTSoundManager.instance_) {
			GTSoundManager.instance_.PlayMusic (GTSoundManager.SoundName.BTNClickSFX);
		}
		LoadingPanel.SetActive (true);
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}
	public void BTNclickMainMenu ()
	{
		if (GTSoundManager.instance_) {
			GTSoundManager.instance_.PlayMusic (GTSoundManager.SoundName.BTNClickSFX);
		}
		LoadingPanel.SetActive (true);
		SceneManager.LoadScene ("MainMenu");
	}

    #endregion
    public void TimeUI (int ShowTime)
	{

		// Writes to the clock text under child 0, which GamePlayManager.Start hides for untimed
		// levels.
		GamePlayPanel.transform.GetChild (0).transform.GetChild (0).gameObject.GetComponent<Text> ().text =  ShowTime.ToString();
	}
}
