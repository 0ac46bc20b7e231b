/*
 * Drives the main menu. Start can wipe saved preferences and starts the menu music. The buttons
 * play a click sound, log analytics events, show an interstitial ad or open the Garage with
 * vehicle selection while hiding this menu. Each sound is skipped when no GTSoundManager instance
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour
{
    public SharedContent sharedContent;

    public GameObject tuttorialPanel;

    [Header("For Testing")]
    public bool clearPlayerPrefs;

    public float watchVideoReward = 100;

    // Start is called before the first frame update
    void Start()
    {
        // Testing switch: when ticked, every PlayerPrefs key is deleted each time this menu
        // starts.
        if (clearPlayerPrefs)
        {
            PlayerPrefs.DeleteAll();
        }

        if (GTSoundManager.instance_)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.MMMUSIC);
        }
    }

    private void OnEnable()
    {
        
    }

    public void openVehicalSelection()
    {
        if (GTSoundManager.instance_)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }
        GVAdsManager.instance.showChartboostInterstitial(GVAdsManager.GVCBLocation.PlayBtn);
        GVAnalyticsManager.instance.LogEvent(GVAnalyticsManager.GVAnalyticsEvent.PlayBtn);
        // The Garage is activated together with vehicle selection; VehicalSelectionController
        // hides it again when leaving for the menu or level selection.
        sharedContent.Garage.SetActive(true);
        sharedContent.vehicalSelection.gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void openTuttorialPanel()
    {
        if (GTSoundManager.instance_)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }
        GVAnalyticsManager.instance.LogEvent(GVAnalyticsManager.GVAnalyticsEvent.HelpBtn);
        tuttorialPanel.SetActive(true);
    }
    public void closeTuttorialPanel()
    {
        if (GTSoundManager.instance_)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }
        tuttorialPanel.SetActive(false);
    }

    public void wathcVideo()
    {
        // The float reward is cast to int, so a value such as 100.7 adds 100.
        PlayerPrefz.AddIntoTotalCash((int)watchVideoReward);
    }
}
