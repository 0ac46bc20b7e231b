/*
 * Runs a carousel of vehicle objects. OnEnable reads the saved vehicle index and places earlier
 * vehicles at leftPos, the saved one at centerPos and later ones at rightPos; the back and next
 * buttons then move the centre index one place at a time. The Select/Selected pair shows whether
 * the centred vehicle is the saved one. selectSeason shows the shared loading screen for a fixed
 * wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrackSelectionController : MonoBehaviour
{
    public SharedContent sharedContent;

    public GameObject[] vehicals;

    public GameObject backBtn, nextBtn;
    public GameObject SelectBtn, SelectedBtn;
    public Transform rightPos, centerPos, leftPos;
    /// <summary>
    /// vehicalIndex is the centred vehicle; selectedVehical is the saved choice, which changes only
    /// in OnEnable and selectVehical.
    /// </summary>
    int vehicalIndex;
    int selectedVehical;
    public float vehicalMovingSpeed = 0.5f;
    public float loadingScreenWait = 2f;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnEnable()
    {
        selectedVehical = PlayerPrefz.GetSelectedVehicle();
        vehicalIndex = selectedVehical;

        backBtn.SetActive(false);
        nextBtn.SetActive(true);

        // Example: with four vehicles and saved index 1, back is shown and next stays shown since
        // 1 < 3; vehicle 0 goes left, 1 to the centre, and 2 and 3 right.
        if (selectedVehical > 0)
        {
            backBtn.SetActive(true);
        }
        if (selectedVehical >= vehicals.Length - 1)
        {
            nextBtn.SetActive(false);
        }

        for (int i = 0; i < vehicals.Length; i++)
        {
            if (i < selectedVehical)
            {
                vehicals[i].transform.localPosition = leftPos.localPosition;
            }
            else if (i == selectedVehical)
            {
                vehicals[i].transform.localPosition = centerPos.localPosition;

            }
            else
            {
                vehicals[i].transform.localPosition = rightPos.localPosition;
            }
        }
        // The centred vehicle is the saved one at this point, so the Selected state is shown.
        setSelectionBtns(true);
    }

    public void openVehicalSelection()
    {
        sharedContent.vehicalSelection.gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void nextBtnClick()
    {
        // Back is shown before the bound check; the index only advances while below the last slot,
        // so a press at the end changes nothing else.
        backBtn.SetActive(true);
        if (vehicalIndex < vehicals.Length - 1)
        {
            // Positions jump directly. Only the outgoing and incoming vehicles move; the rest keep
            // their left or right spots.
            vehicals[vehicalIndex].transform.localPosition = leftPos.localPosition;
            vehicalIndex++;
            vehicals[vehicalIndex].transform.localPosition = centerPos.localPosition;
            checkAndEnableSelectionBtn();
            if (vehicalIndex >= vehicals.Length - 1)
            {
                nextBtn.SetActive(false);
            }
        }
    }
    public void backBtnClick()
    {
        nextBtn.SetActive(true);
        if (vehicalIndex >= 1)
        {
            vehicals[vehicalIndex].transform.localPosition = rightPos.localPosition;
            vehicalIndex--;
            vehicals[vehicalIndex].transform.localPosition = centerPos.localPosition;
            checkAndEnableSelectionBtn();
            if (vehicalIndex <= 0)
            {
                backBtn.SetActive(false);
            }
        }
    }
    void setSelectionBtns(bool isSelected)
    {
        SelectBtn.SetActive(!isSelected);
        SelectedBtn.SetActive(isSelected);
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
    public void selectVehical()
    {
        selectedVehical = vehicalIndex;
        // Persists the centred index, so the next OnEnable here or in vehicle selection starts
        // from it.
        PlayerPrefz.SetSelectedVehicle(selectedVehical);
        setSelectionBtns(true);
    }


    public void selectSeason(int seasonIndex)
    {
        StartCoroutine(LoadingScreen());
    }
    /// <summary>
    /// Shows the loading screen for loadingScreenWait seconds of scaled game time, then hides it;
    /// with a time scale of 0 it stays up.
    /// </summary>
    IEnumerator LoadingScreen()
    {
        sharedContent.loadingScreen.SetActive(true);
        yield return new WaitForSeconds(loadingScreenWait);
        sharedContent.loadingScreen.SetActive(false);
    }
}
