using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


/// <summary>
/// Drives the main menu, scene choice and level choice panels, and pages the level buttons five at
/// a time. Every call finds its manager by name through GameObject.Find, so FadeManager,
/// SoundManager, AdsInAppManager, CrossPromotion and PopupCanvas must exist in the scene.
/// </summary>
public class MainMenuUIManager : MonoBehaviour 
{
    public GameObject mainMenu;  // The main menu object is assigned from the inspector tab
    public GameObject  selectLevel;// The select level object is assigned from the inspector tab
    public GameObject selectScene; // The select scene object is assigned from inspector tab

    /// <summary>
    /// Needs at least 25 entries, because the arrow handlers use indices up to 24.
    /// </summary>
    public GameObject[] Levels; // a array of game object is declared and assigned
    public GameObject RightArrow;
    public GameObject LeftArrow;
    /// <summary>
    /// Current page of level buttons, from 0 to 4. Page p shows Levels[5p] to Levels[5p+4], so page
    /// 2 shows Levels[10] to Levels[14].
    /// </summary>
    private int currentPage;

    /// <summary>
    /// Entry i is the lock icon of level i + 1.
    /// </summary>
    public GameObject[] levelLocks;

    void Start ()
    {
        GameObject.Find("FadeManager").GetComponent<FadeManager>().FadeTransition(mainMenu); // A function called FadeTransition in Fade manager Script is called in this script
                                                                                             // It helps to transfer to and from main menu with object main menu which is assigned from inspector tab
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon(); // A function called showCPIcon in crosspromotion script is called using gameobject find and getcomponent to show cpicon on main menu
        GameObject.Find("MusicManager").GetComponent<MusicManager>().resumeMusic(); // A function called resumeMusic in music manager is called to play music in main menu
        RefreshPlayerCoins();   // a fucntion called REfRESH player coins is called to update the coins 
    }

    void Update ()
    {
        // Runs every frame so the arrows match the page. The left arrow is hidden on page 0 and
        // the right arrow on page 4, so presses can't go past either end. A page outside 0 to 4
        // matches no branch and leaves the arrows as they were.
        if(currentPage == 0)
        {
            RightArrow.SetActive(true); // if the condition satisfies then the gameobject right arrow is set to true or visible
            LeftArrow.SetActive(false);
        }
        if(currentPage == 1)
        {
            RightArrow.SetActive(true);
            LeftArrow.SetActive(true);
        }
        if(currentPage == 2)
        {
            RightArrow.SetActive(true);
            LeftArrow.SetActive(true);
        }
        if (currentPage == 3)
        {
            RightArrow.SetActive(true);
            LeftArrow.SetActive(true);
        }
        if (currentPage == 4)
        {
            RightArrow.SetActive(false);
            LeftArrow.SetActive(true);
        }

        // Escape, which is the Android back button, opens the quit popup only while the main menu
        // is showing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (mainMenu.activeInHierarchy)
            {
                GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().displayApplicationQuitPopup(); // if key escape is pressed then the popup application quit is called 
            }
        }


    }


    public void PlayPressed() // A function played pressed is called when play button is pressed in main menu
    {
        GameObject.Find("FadeManager").GetComponent<FadeManager>().FadeTransition(mainMenu, selectScene); // A function fade transition from fade managers script is called to play fade transition when pay button on main menu is pressed.
                                                                                                          // it takes two parameters that are the main menu and the scene menu it changes the current menu to scene menu with fade transition
        LeftArrow.SetActive(false);
        // Lock icons are refreshed on each Play press, so they show the saved lock state by the
        // time the level panel is reached.
        CheckLevelLocks();   // A function checklevel locks is called

        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().hideCPIcon(); // It hides crosspromotion icon when play button is presses 
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();  // A function to plays sound when play button is pressed is called.
    }


    public void MoreGamesPressed()   // A function more games pressed is called wherr the more Games button is pressed in main menu
    {
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showMoreApps(); // In this script manager a function named showMoreApps in ads inAppManager script is called to show more applications
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    }


    public void RateUsPressed()
    {
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showRateUs();  // In this script manager a function named showrateUs in ads inAppManager script is called to rate as
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    }
    
    public void PrivacyPolicyPressed()
    {
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().ShowPrivacyPolicy(); // In this script manager a function named ShowPrivacyPolicy in ads inAppManager script is called to show privacy policy
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    }

    public void LevelSelected(int num)   // A function LevelSelected takes one integer as input is pressed to get the levels that are selected
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so a level with no lock
        // entry counts as unlocked. For num 3 the key is "level3Locked". A value other than 0 or 1
        // runs neither branch.
        if (PlayerPrefs.GetInt("level" + num + "Locked") == 0)  // If the selected level is unlocked it is saved and played, otherwise a popup is shown
        {
            PlayerPrefs.SetInt("levelSelected", num); 
            // Saved before the fade starts, so the chosen level is stored before the transition
            // leaves this panel.
            PlayerPrefs.Save();

            GameObject.Find("FadeManager").GetComponent<FadeManager>().FadeTransition(selectLevel, 2); // A function is called to get fade transition and to move or play next level
        }
        else if (PlayerPrefs.GetInt("level" + num + "Locked") == 1)
        {
            // The popup is opened first and its heading and message are set afterwards, replacing
            // whatever text it held.
            GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().DisplayPopUp(); // A function to display pop up is called and the message is written in popupnmanager script
            GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().popUpHeadingText.text = "Sorry"; 
            GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().popUpMessageText.text = "This level is locked! Please complete previous levels to unlock this level";
        }

        // Runs after either branch, so the interstitial is requested whether or not the level was
        // locked.
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }

    private void CheckLevelLocks() // Shows or hides the lock icon of each level according to its saved lock state
    {
        for (int i = 0; i < levelLocks.Length; i++)
        {
            // Same key scheme as LevelSelected, shifted by one, so i = 0 reads "level1Locked". A
            // missing key reads as 0 and hides the icon. Other values leave the icon as it was.
            if (PlayerPrefs.GetInt("level" + (i + 1) + "Locked") == 0)
            {
                levelLocks[i].gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("level" + (i + 1) + "Locked") == 1)
            {
                levelLocks[i].gameObject.SetActive(true);
            }
        }
    }
    private void RefreshPlayerCoins() // A function refresh player coins is created in the game which when called refreshes player coins
    {
        
    }

    public void SelectLevelBackPressed() // A function called when back key is pressed in the select level scene to get back to scene menu
    {
        GameObject.Find("FadeManager").GetComponent<FadeManager>().FadeTransition(selectLevel, selectScene); // A function called fade transition is used when back key is pressed 
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    }

    public void SceneBtnPressed(int num) // A function take one integer numer as input is called when a scene button is pressed 
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("FadeManager").GetComponent<FadeManager>().FadeTransition(selectScene, selectLevel); // A function called fade transition is called to fade from scene to level sections
        PlayerPrefs.SetInt("SceneSelected", num); 
        PlayerPrefs.Save();
    }

    public void SelectedSceneBackPressed() // A function called when back key is pressed in the select scene scene to get back to main menu menu
    {
        GameObject.Find("FadeManager").GetComponent<FadeManager>().FadeTransition(selectScene, mainMenu);// A function called fade transition is used when back key is pressed 
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
        // Shown again here because PlayPressed hid it on the way out of the main menu.
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon(); // A function is called to show cp icon in main menu
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    }

    public void RightArrowPresses()
    {
        Debug.Log("Right Arrow Pressed");

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        // The page is raised first, then the branch for the new page shows its five levels and
        // hides the five of the page just left. Going from page 1 to page 2 shows Levels[10..14]
        // and hides Levels[5..9].
        currentPage++;
        if(currentPage == 0)
        {
            Levels[0].SetActive(true);
            Levels[1].SetActive(true);
            Levels[2].SetActive(true);
            Levels[3].SetActive(true);
            Levels[4].SetActive(true);
        }
        if (currentPage == 1)
        {
            Levels[5].SetActive(true);
            Levels[6].SetActive(true);
            Levels[7].SetActive(true);
            Levels[8].SetActive(true);
            Levels[9].SetActive(true);
            Levels[0].SetActive(false);
            Levels[1].SetActive(false);
            Levels[2].SetActive(false);
            Levels[3].SetActive(false);
            Levels[4].SetActive(false);
        }
        if (currentPage == 2)
        {
            Levels[10].SetActive(true);
            Levels[11].SetActive(true);
            Levels[12].SetActive(true);
            Levels[13].SetActive(true);
            Levels[14].SetActive(true);
            Levels[5].SetActive(false);
            Levels[6].SetActive(false);
            Levels[7].SetActive(false);
            Levels[8].SetActive(false);
            Levels[9].SetActive(false);
        }
        if (currentPage == 3)
        {
            Levels[15].SetActive(true);
            Levels[16].SetActive(true);
            Levels[17].SetActive(true);
            Levels[18].SetActive(true);
            Levels[19].SetActive(true);
            Levels[10].SetActive(false);
            Levels[11].SetActive(false);
            Levels[12].SetActive(false);
            Levels[13].SetActive(false);
            Levels[14].SetActive(false);
        }
        if (currentPage == 4)
        {
            Levels[20].SetActive(true);
            Levels[21].SetActive(true);
            Levels[22].SetActive(true);
            Levels[23].SetActive(true);
            Levels[24].SetActive(true);
            Levels[15].SetActive(false);
            Levels[16].SetActive(false);
            Levels[17].SetActive(false);
            Levels[18].SetActive(false);
            Levels[19].SetActive(false);
        }
    }
    public void LeftArrowPressed()
    {
        Debug.Log("Left Arrow Pressed");

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        // Works like RightArrowPresses in reverse. The page is lowered first, then the new page's
        // five levels are shown and the page just left, five indices higher, is hidden.
        currentPage--;
        if (currentPage == 0)
        {
            Levels[0].SetActive(true);
            Levels[1].SetActive(true);
            Levels[2].SetActive(true);
            Levels[3].SetActive(true);
            Levels[4].SetActive(true);
            Levels[5].SetActive(false);
            Levels[6].SetActive(false);
            Levels[7].SetActive(false);
            Levels[8].SetActive(false);
            Levels[9].SetActive(false);
        }
        if (currentPage == 1)
        {
            Levels[5].SetActive(true);
            Levels[6].SetActive(true);
            Levels[7].SetActive(true);
            Levels[8].SetActive(true);
            Levels[9].SetActive(true);
            Levels[10].SetActive(false);
            Levels[11].SetActive(false);
            Levels[12].SetActive(false);
            Levels[13].SetActive(false);
            Levels[14].SetActive(false);
        }
        if (currentPage == 2)
        {
            Levels[10].SetActive(true);
            Levels[11].SetActive(true);
            Levels[12].SetActive(true);
            Levels[13].SetActive(true);
            Levels[14].SetActive(true);
            Levels[15].SetActive(false);
            Levels[16].SetActive(false);
            Levels[17].SetActive(false);
            Levels[18].SetActive(false);
            Levels[19].SetActive(false);
        }
        if (currentPage == 3)
        {
            Levels[15].SetActive(true);
            Levels[16].SetActive(true);
            Levels[17].SetActive(true);
            Levels[18].SetActive(true);
            Levels[19].SetActive(true);
            Levels[20].SetActive(false);
            Levels[21].SetActive(false);
            Levels[22].SetActive(false);
            Levels[23].SetActive(false);
            Levels[24].SetActive(false);
        }
        if (currentPage == 4)
        {
            Levels[20].SetActive(true);
            Levels[21].SetActive(true);
            Levels[22].SetActive(true);
            Levels[23].SetActive(true);
            Levels[24].SetActive(true);
        }
    }

}
