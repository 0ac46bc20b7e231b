/*
 * Runs a gameplay scene. Start reads the current level's settings, sets up the clock and
 * objective, and passes vehicle 0 to the camera and minimap. FixedUpdate counts the clock down, or
 * notices the GameComplete flag set by PlayerThings, and calls OnLevelFailed or OnLevelComplete.
 * Both endings clear the panels, wait waitSec, then freeze time and show the result panel.
 * Clearing GameStart makes each ending fire only once.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class GamePlayManager : MonoBehaviour
{
	public static GamePlayManager Instance = null;
	public UIManager mUImanager;
	public LevelThings mLevelthings;
	[Header("Game player Camera")]
	public RCC_Camera RccCamera;
	public GameObject ParkingImage;
	public bl_MiniMap MiniMapController;



	float timeLeft = 0;
	public float speedTyping = 2f;
	[SerializeField]
	private float waitSec = 2;
	void Awake ()
	{
		// Only the first instance registers, so a later one leaves the static reference unchanged.
		if (Instance == null) {
			Instance = this;
		} 
		GVAdsManager.instance.RequestInterstitial ();

	}

	public void ParkingImageReset ()
	{
		ParkingImage.GetComponent<Image> ().fillAmount = 0;
	}
	public void ParkingImageFilling (float amount)
	{
		ParkingImage.GetComponent<Image> ().fillAmount = amount;
	}

	void Start ()
	{
		if (GTSoundManager.instance_) {
			GTSoundManager.instance_.PlayMusic (GTSoundManager.SoundName.GPMusic);
		}
		SessionManager.GameStart = true;
		// Child 0 holds the clock text that UIManager.TimeUI writes to, so it is shown only for
		// timed levels.
		if (mLevelthings.getInfo ().useTime) {

			mUImanager.GamePlayPanel.transform.GetChild (0).transform.gameObject.SetActive (true);

		} else {

			mUImanager.GamePlayPanel.transform.GetChild (0).transform.gameObject.SetActive (false);
		}

		if (mLevelthings.getInfo ().useObjective) {

			mUImanager.ShowObjective (mLevelthings.getInfo ().Objective);
		}
		if (mLevelthings.getInfo ().useTime) {

			timeLeft = mLevelthings.getInfo ().time;
		}

		// Level.Awake has already staged the other vehicles. This call places vehicle 0 at its
		// start point.
		RccCamera.playerCar = Level.instance.SetCurrentCar ();
		MiniMapController.SetTarget (Level.instance.getlevelThings ().Vehicle);
	}



	public void OnLevelComplete ()
	{
		// Ad to show on level complete.
		GVAdsManager.instance.ShowInterstitial ();
		mUImanager.OffAllPanels ();
		StartCoroutine (LevelCompleteWait ());
	}
	public void OnLevelFailed ()
	{
		// Ad to show on level Failed
		GVAdsManager.instance.ShowInterstitial ();
		mUImanager.OffAllPanels ();
		StartCoroutine (LevelFailedWait ());

	}
	IEnumerator LevelFailedWait ()
	{
		yield return new WaitForSeconds (waitSec);
		if (GTSoundManager.instance_) {
			GTSoundManager.instance_.PlayMusic (GTSoundManager.SoundName.GameOverSFX);
		}
		// Time is frozen only after the delay, so the failed panel appears over a stopped scene.
		Time.timeScale = 0;
		mUImanager.LevelFailedPanel.SetActive (true);
	}
	IEnumerator LevelCompleteWait ()
	{

		// A cutscene flagged to play last is shown, and its length replaces waitSec so the result
		// panel waits for it.
		if (mLevelthings.getInfo ().HaveCutscene) {

			if (mLevelthings.getInfo ().PlayOnLast) {

				mLevelthings.getInfo ().Cutscene.SetActive (true);
				waitSec = mLevelthings.getInfo ().CutsceneTime;
			}

		}

		// Progress and cash are saved before the delay. The reward is CurrentLevel * 50 + 200, so
		// level 3 gives 350, and the same formula fills the panel text.
		PlayerPrefz.SetUnlockNextLevel ();
		PlayerPrefz.AddIntoTotalCash (SessionManager.CurrentLevel * 50 + 200);
		yield return new WaitForSeconds (waitSec);
		if (GTSoundManager.instance_) {
			GTSoundManager.instance_.PlayMusic (GTSoundManager.SoundName.GameCmpltSFX);
		}
		Time.timeScale = 0;
		print (Time.timeScale);
		mUImanager.LevelCompletePanel.SetActive (true);

		mUImanager.LevelCompletePanel.transform.GetChild (0).transform.GetChild (0).transform.GetComponent<Text> ().text = (SessionManager.CurrentLevel * 50 + 200).ToString ();


	}
	public void OnGamePause ()
	{
		GVAdsManager.instance.showChartboostInterstitial (GVAdsManager.GVCBLocation.Pause);
		print ("GamePaused");
		Time.timeScale = 0;
		mUImanager.GamePlayPanel.SetActive (false);
		mUImanager.PausePanel.SetActive (true);
	}
	public void OnGameResume ()
	{

		mUImanager.PausePanel.SetActive (false);
		mUImanager.GamePlayPanel.SetActive (true);
		Time.timeScale = 1;
	}




	void FixedUpdate ()
	{
		// While Time.timeScale is 0, during the objective or pause panels, no fixed steps run, so
		// the clock stands still.
		if (!SessionManager.GameComplete) {



			if (mLevelthings.getInfo ().useTime && SessionManager.GameStart) {

				// With a time of 60, the int cast shows 59 after one second. Below 0.1 the level
				// fails and GameStart is cleared, which stops this branch.
				timeLeft -= Time.fixedDeltaTime;
				SessionManager.timeI = (int)timeLeft;
				mUImanager.TimeUI (SessionManager.timeI);
				if (timeLeft < 0.1f) {
					timeLeft = 0f;
					SessionManager.timeI = 0;
					OnLevelFailed ();
					SessionManager.GameStart = false;
				}
			}

		} else if (SessionManager.GameStart) {
			mUImanager.OffAllPanels ();
			OnLevelComplete ();
			SessionManager.GameStart = false;
		}
	}
}
