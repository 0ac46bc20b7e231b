/*
 * Acts as the hub of scene references, so each menu controller reaches the other screens, the
 * Garage, the loading screen and gameplay panels through one SharedContent. Awake pre-requests
 * interstitial and rewarded ads. Start shows the main menu with the Garage hidden, and Update
 * opens the exit panel whenever Escape is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Groups the gameplay, pause, completion, failure and watch-video objects so they appear as one
/// foldout in the inspector.
/// </summary>
[System.Serializable]
public class GameplayUI
{
    public GameObject gameplayPanel;
    public GameObject pausePanel;
    public GameObject totalCoinsText;

    [Header("Level Complete")]
    public GameObject trackCompletePanel;
    public GameObject trackCompleteRewardText;
    public GameObject lvlCmpBestText;
    public GameObject lvlCmpCurrentText;

    [Header("Gameover")]
    public GameObject trackFailPanel;
    public GameObject lvlFailBestText;

    [Header("Watch Video Panel")]
    public GameObject watchVideoPanel;
}
public class SharedContent : MonoBehaviour
{
    public MainMenuController mainMenu;
    public GameModesController gameModes;
    public VehicalSelectionController vehicalSelection;
    public TrackSelectionController trackSelection;
    public LevelSelection levelselection;

    [Header("GamePlay UI")]
    public GameplayUI gameplayUI;
    public Text coins;
    public GameObject loadingScreen;

    [Header("Exit Panel")]
    public GameObject exit;

    public GameObject Garage;

    private void Start()
    {
        mainMenu.gameObject.SetActive(true);
        Garage.SetActive(false);
    }

    private void Update()
    {
        // On Android the back button also reports as Escape, so it opens the exit panel too.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exit.SetActive(true);
        }
    }

    private void Awake()
    {
        // The ads are requested in Awake, ahead of Start-time menu setup, so they can load before
        // menu buttons ask to show them.
        GVAdsManager.instance.RequestInterstitial();
        GVAdsManager.instance.RequestRewardedVideo();
    }
}
