/*
 * Runs the garage vehicle picker. One child of Busses is visible at a time, matched by index to an
 * entry in vehicals that holds that vehicle's buttons, price and driving settings. OnEnable
 * restores the saved index, and next and back step through the list. Each step, purchase or direct
 * pick goes through setSelectedVehicalPlayerPrefs, which saves an unlocked vehicle as the
 * selection and leaves only the current vehicle's Selected or Buy button visible. Locked vehicles
 * go through the unlock or watch-video panels, and purchaseVehical unlocks, charges and selects.
 * Unlock and cash state are read and written through PlayerPrefz.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-vehicle inspector data: its model and locked overlay, its own select, selected and buy
/// buttons, its price label, its unlock price and its driving settings.
/// </summary>
[System.Serializable]
public class vehicalSelectionInfo
{
    public GameObject vehical, locked;
    public GameObject selectBtn, selectedBtn, buyBtn;
    public Text buyText;
    /// <summary>
    /// Compared as a float with total cash but cast to int when charged, so 499.9 charges 499.
    /// </summary>
    public float unlockCash = 500;

    [Header("Vehical Settings")]
    public float maxSteeringAngle = 40;
    public float clutchInertia = 0.5f;
    public float maxSpeed = 160;
}

public class VehicalSelectionController : MonoBehaviour
{
    public SharedContent sharedContent;

    /// <summary>
    /// Entry i must correspond to child i of Busses, since both are addressed with the same index.
    /// </summary>
    public vehicalSelectionInfo[] vehicals;

    public GameObject backBtn, nextBtn;
    public GameObject SelectBtn, SelectedBtn, buyBtn;
    public Transform rightPos, centerPos, leftPos;

    [Header("UI")]
    public GameObject unlockPanel;
    public GameObject watchVideoPanel;
    public Text unlockPCashText, watchVideoCashText;

    /// <summary>
    /// vehicalIndex is the vehicle on display; selectedVehical is the saved choice, which follows
    /// vehicalIndex whenever an unlocked vehicle is displayed.
    /// </summary>
    int vehicalIndex;
    int selectedVehical;
    public GameObject Busses;
    public float vehicalMovingSpeed = 0.5f;
    public float watchVideoReward = 50;

    // Start is called before the first frame update
    void Start()
    {
    }
    private void Awake()
    {

    }

    private void OnEnable()
    {
        // Starts on the saved vehicle, so an index saved by TrackSelectionController or a previous
        // visit here decides which child is shown.
        selectedVehical = PlayerPrefz.GetSelectedVehicle();
        vehicalIndex = selectedVehical;

        for (int t = 0; t < Busses.transform.childCount; t++)
        {
            if (vehicalIndex == t)
            {
                Busses.transform.GetChild(t).transform.gameObject.SetActive(true);
            }
            else
            {
                Busses.transform.GetChild(t).transform.gameObject.SetActive(false);
            }
        }
        // Makes the same call purchaseVehical makes for a bought vehicle, applied here to index 0
        // on every enable.
        PlayerPrefz.SetUnlockedVehicles(0);
        for (int i = 0; i < vehicals.Length; i++)
        {
            // Fills the price placeholder: a label of "Buy {##}" with unlockCash 500 becomes "Buy
            // 500". Once it is replaced, later calls find no placeholder and leave the label as
            // is.
            vehicals[i].buyText.text = vehicals[i].buyText.text.Replace("{##}", vehicals[i].unlockCash.ToString());
            vehicals[i].buyBtn.SetActive(false);
            vehicals[i].selectBtn.SetActive(false);
            vehicals[i].selectedBtn.SetActive(false);
        }

        vehicals[vehicalIndex].selectedBtn.SetActive(true);
        setSelectionBtns(true);
        // Toggles the shared buyBtn by the unlock state of the displayed vehicle.
        checkAndEnableBuyBtn();
    }
    /// <summary>
    /// Picks vehicle cIndex directly. Other vehicles get Select or Buy by their unlock state,
    /// cIndex gets Selected, and both indices move to cIndex before the shared save-and-refresh
    /// step.
    /// </summary>
    public void selectThisBus(int cIndex)
    {
        for (int i = 0; i < vehicals.Length; i++)
        {
            if (i != cIndex)
            {
                vehicals[i].buyBtn.SetActive(false);
                vehicals[i].selectBtn.SetActive(false);
                vehicals[i].selectedBtn.SetActive(false);
                if (PlayerPrefz.GetUnlockedVehicle(i) == 1)
                {
                    vehicals[i].selectBtn.SetActive(true);

                }
                else
                {
                    vehicals[i].buyBtn.SetActive(true);
                }
            }
        }
        vehicals[cIndex].buyBtn.SetActive(false);
        vehicals[cIndex].selectBtn.SetActive(false);
        vehicals[cIndex].selectedBtn.SetActive(true);

        selectedVehical = cIndex;
        vehicalIndex = cIndex;
        // Saves cIndex only if it is unlocked, and resets every vehicle's buttons before showing
        // the button for cIndex.
        setSelectedVehicalPlayerPrefs();
    }

    public void openMainMenu()
    {
        if (GTSoundManager.instance_)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }
        // Hides the Garage that MainMenuController activated when it opened this screen.
        sharedContent.mainMenu.gameObject.SetActive(true);
        sharedContent.Garage.SetActive(false);
        this.gameObject.SetActive(false);
    }
    public void openLevelSelection()
    {
        // The interstitial is shown on every press, even when a locked vehicle keeps the screen
        // from changing.
        GVAdsManager.instance.ShowInterstitial();
        // Level selection opens only for an unlocked vehicle; for a locked one nothing else
        // happens.
        if (PlayerPrefz.GetUnlockedVehicle(vehicalIndex) == 1)
        {
            if (GTSoundManager.instance_)
            {
                GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
            }
            this.gameObject.SetActive(false);
            sharedContent.Garage.SetActive(false);
            sharedContent.levelselection.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Steps to the next vehicle. Example with three vehicles at index 1: child 1 and its buttons
    /// are hidden, and child 2 is shown with Buy or Select/Selected by its unlock state. Next is
    /// then hidden because 2 &gt;= 2, and if vehicle 2 is unlocked it becomes the saved selection.
    /// </summary>
    public void nextBtnClick()
    {
        if (GTSoundManager.instance_)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }
        backBtn.SetActive(true);
        if (vehicalIndex < vehicals.Length - 1)
        {
            // The outgoing model and all its buttons are hidden before the index moves, so no
            // stale button stays on screen.
            Busses.transform.GetChild(vehicalIndex).transform.gameObject.SetActive(false);
            vehicals[vehicalIndex].buyBtn.SetActive(false);
            vehicals[vehicalIndex].selectBtn.SetActive(false);
            vehicals[vehicalIndex].selectedBtn.SetActive(false);
            vehicalIndex++;
            Busses.transform.GetChild(vehicalIndex).transform.gameObject.SetActive(true);
            checkAndEnableSelectionBtn();
            vehicals[vehicalIndex].buyText.text = vehicals[vehicalIndex].buyText.text.Replace("{##}", vehicals[vehicalIndex].unlockCash.ToString());
            if (PlayerPrefz.GetUnlockedVehicle(vehicalIndex) == 1)
            {
                if (vehicalIndex == selectedVehical)
                {
                    vehicals[vehicalIndex].selectedBtn.SetActive(true);
                }
                else
                {
                    vehicals[vehicalIndex].selectBtn.SetActive(true);
                }
            }
            else
            {
                vehicals[vehicalIndex].buyBtn.SetActive(true);
            }
            if (vehicalIndex >= vehicals.Length - 1)
            {
                nextBtn.SetActive(false);
            }
            // Browsing onto an unlocked vehicle saves it as the selection without a separate
            // select press.
            setSelectedVehicalPlayerPrefs();
        }
    }
    /// <summary>
    /// Mirrors nextBtnClick toward index 0 and hides back once the first vehicle is reached.
    /// </summary>
    public void backBtnClick()
    {
        if (GTSoundManager.instance_)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }
        nextBtn.SetActive(true);
        if (vehicalIndex >= 1)
        {
            Busses.transform.GetChild(vehicalIndex).transform.gameObject.SetActive(false);
            vehicals[vehicalIndex].buyBtn.SetActive(false);
            vehicals[vehicalIndex].selectBtn.SetActive(false);
            vehicals[vehicalIndex].selectedBtn.SetActive(false);
            vehicalIndex--;
            Busses.transform.GetChild(vehicalIndex).transform.gameObject.SetActive(true);
            checkAndEnableSelectionBtn();
            vehicals[vehicalIndex].buyText.text = vehicals[vehicalIndex].buyText.text.Replace("{##}", vehicals[vehicalIndex].unlockCash.ToString());
            if (PlayerPrefz.GetUnlockedVehicle(vehicalIndex) == 1)
            {
                if (vehicalIndex == selectedVehical)
                {
                    vehicals[vehicalIndex].selectedBtn.SetActive(true);
                }
                else
                {
                    vehicals[vehicalIndex].selectBtn.SetActive(true);
                }
            }
            else
            {
                vehicals[vehicalIndex].buyBtn.SetActive(true);
            }
            if (vehicalIndex <= 0)
            {
                backBtn.SetActive(false);
            }
            setSelectedVehicalPlayerPrefs();
        }

    }
    void setSelectionBtns(bool isSelected)
    {
    }
    void checkAndEnableSelectionBtn()
    {
        if (vehicalIndex == selectedVehical)
        {
            setSelectionBtns(true);
        }
        else
        {
            setSelectionBtns(false);
        }
    }
    /// <summary>
    /// Drives the single shared buyBtn rather than the per-vehicle ones, and hides it when the
    /// displayed vehicle is unlocked.
    /// </summary>
    void checkAndEnableBuyBtn()
    {
        if (PlayerPrefz.GetUnlockedVehicle(vehicalIndex) == 1)
        {
            buyBtn.SetActive(false);
        }
        else
        {
            buyBtn.SetActive(true);
        }
    }
    /// <summary>
    /// Saves the displayed vehicle when it is unlocked, then clears every vehicle's buttons and
    /// shows one for the displayed vehicle. An unlocked vehicle has just become the selection, so
    /// it ends with Selected shown. A locked one shows Buy, and the saved selection stays as it
    /// was.
    /// </summary>
    void setSelectedVehicalPlayerPrefs()
    {
        if (PlayerPrefz.GetUnlockedVehicle(vehicalIndex) == 1)
        {
            selectedVehical = vehicalIndex;
            vehicals[vehicalIndex].selectedBtn.SetActive(true);
            PlayerPrefz.SetSelectedVehicle(selectedVehical);
            Debug.Log("Selected bus:" + selectedVehical);
        }
        for (int i = 0; i < vehicals.Length; i++)
        {
            vehicals[i].buyBtn.SetActive(false);
            vehicals[i].selectBtn.SetActive(false);
            vehicals[i].selectedBtn.SetActive(false);
        }
        if (PlayerPrefz.GetUnlockedVehicle(vehicalIndex) == 1)
        {
            if (vehicalIndex == selectedVehical)
            {
                vehicals[vehicalIndex].selectedBtn.SetActive(true);
            }
            else
            {
                vehicals[vehicalIndex].selectBtn.SetActive(true);
            }
        }
        else
        {
            vehicals[vehicalIndex].buyBtn.SetActive(true);
        }

    }

    /// <summary>
    /// Saves an unlocked displayed vehicle; for a locked one it opens a panel chosen by cash.
    /// Example: with unlockCash 500, 300 cash opens the watch-video panel showing 500, while 600
    /// cash opens the unlock panel showing "500  $".
    /// </summary>
    public void selectVehical()
    {
        if (GTSoundManager.instance_)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }
        if (PlayerPrefz.GetUnlockedVehicle(vehicalIndex) == 1)
        {
            selectedVehical = vehicalIndex;
            PlayerPrefz.SetSelectedVehicle(selectedVehical);
            setSelectionBtns(true);
        }
        else
        {
            if (PlayerPrefz.GetTotalCash() < vehicals[vehicalIndex].unlockCash)
            {
                watchVideoPanel.SetActive(true);
                watchVideoCashText.text = vehicals[vehicalIndex].unlockCash.ToString();
            }
            else
            {
                unlockPanel.SetActive(true);
                unlockPCashText.text = vehicals[vehicalIndex].unlockCash.ToString() + "  $";
            }
        }
        GVAdsManager.instance.ShowInterstitial();
    }

    /// <summary>
    /// Retargets vehicalIndex to bIndex so that buyYesClick and purchaseVehical act on that
    /// vehicle; the displayed Busses child does not change.
    /// </summary>
    public void buyBtnClick(int bIndex)
    {
        vehicalIndex = bIndex;
        if (GTSoundManager.instance_)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }
        unlockPanel.SetActive(true);
        unlockPCashText.text = vehicals[bIndex].unlockCash.ToString() + "  $";
    }
    public void buyBtnClick()
    {
        if (GTSoundManager.instance_)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }
        unlockPanel.SetActive(true);
        unlockPCashText.text = vehicals[vehicalIndex].unlockCash.ToString() + "  $";
    }
    /// <summary>
    /// Cash is checked again at confirmation, so a shortfall opens the watch-video panel instead of
    /// buying.
    /// </summary>
    public void buyYesClick()
    {
        if (GTSoundManager.instance_)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }

        if (PlayerPrefz.GetTotalCash() < vehicals[vehicalIndex].unlockCash)
        {
            watchVideoPanel.SetActive(true);
            watchVideoCashText.text = vehicals[vehicalIndex].unlockCash.ToString();
            print("Not enough money");
        }
        else
        {
            purchaseVehical();
        }
    }
    /// <summary>
    /// The unlock is recorded before selectThisBus, because setSelectedVehicalPlayerPrefs saves the
    /// vehicle as the selection only once it is unlocked.
    /// </summary>
    public void purchaseVehical()
    {
        if (GTSoundManager.instance_)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.PurchaseSFX);
        }
        print(vehicalIndex);
        PlayerPrefz.SetUnlockedVehicles(vehicalIndex);
        vehicals[vehicalIndex].locked.SetActive(false);
        unlockPanel.SetActive(false);
        PlayerPrefz.deductTotalCash((int)vehicals[vehicalIndex].unlockCash);
        selectThisBus(vehicalIndex);
    }

    public void closeUnlockPanel()
    {
        if (GTSoundManager.instance_)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }
        unlockPanel.SetActive(false);
    }
    public void closeWatchVideoPanel()
    {
        if (GTSoundManager.instance_)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }
        watchVideoPanel.SetActive(false);
    }

    /// <summary>
    /// Only closes the watch-video panel; no cash is added here, unlike
    /// MainMenuController.wathcVideo, which adds its reward directly.
    /// </summary>
    public void wathcVideo()
    {
        closeWatchVideoPanel();
    }
}
