/*
 * Runs the mode-choice screen. selectGameMode stores the chosen mode in
 * SessionManager.CurrentLevel and gives the matching image its highlighted sprite.
 * openVehicalSelections moves on to vehicle selection only after some mode has been picked, and
 * openMainMenu returns to the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameModesController : MonoBehaviour
{
    public SharedContent sharedContent;

    public Image freeModeImg, chellangeModeImg;
    public Sprite freeModeSpriteSelected;
    Sprite freeModeSpriteNormal;
    public Sprite chellangeModeSpriteSelected;
    Sprite chellangeModeSpriteNormal;

    bool isModeSelected;

    private void Start()
    {
        // Captures the unhighlighted sprites set in the scene. resetModeImgs restores these, so
        // this must run before the first selectGameMode.
        freeModeSpriteNormal = freeModeImg.sprite;
        chellangeModeSpriteNormal = chellangeModeImg.sprite;
    }

    public void openMainMenu()
    {
        sharedContent.mainMenu.gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void selectGameMode(int mode)
    {
        SessionManager.CurrentLevel = mode;
        isModeSelected = true;
        resetModeImgs();
        // Mode 0 highlights the free image and 1 the challenge image. Any other value is still
        // stored and counts as a selection, but both images stay normal.
        switch (mode)
        {
            case 0:
                freeModeImg.sprite = freeModeSpriteSelected;
                break;
            case 1:
                chellangeModeImg.sprite = chellangeModeSpriteSelected;
                break;
        }
    }

    void resetModeImgs()
    {
        freeModeImg.sprite = freeModeSpriteNormal;
        chellangeModeImg.sprite = chellangeModeSpriteNormal;
    }

    public void openVehicalSelections()
    {
        if (isModeSelected){
            sharedContent.vehicalSelection.gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }
    
}
