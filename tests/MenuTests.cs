/*
 * Exercises the main menu in scene 0: fading between its panels, the scene and level pickers with
 * their saved locks and five-level pages, links, the quit popup and interstitial ads. Tests call
 * the menu's button handlers directly and wait FadeTime, as read from the fade manager, for each
 * panel change. Ads, links and sounds are checked through what the engine prints to the console.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    static MainMenuUIManager Menu => Find<MainMenuUIManager>("Canvas");
    static AudioSource Sounds => Find<AudioSource>("SoundManager");
    static GameObject Icon => Find<CrossPromotion>("CrossPromotion").cpIcon;
    static float FadeTime => Find<FadeManager>("FadeManager").fadeTime;

    /// <summary>
    /// Counts each video interstitial that has been printed so far in this test.
    /// </summary>
    int InterstitialsShown => Regex.Matches(Output, "ad shown: video").Count;

    [Fact]
    public void OpeningFadesInTheMainMenuWithTheIconAndTheMusic()
    {
        Start(0);
        Engine.Frame();
        GameObject overlay = Find<FadeManager>("FadeManager").fadeOverlay;
        // On the first frame the overlay covers the screen and the main menu is still hidden; both
        // switch once the fade time has passed.
        Assert.True(overlay.activeInHierarchy);
        Assert.False(Menu.mainMenu.activeInHierarchy);
        Seconds(FadeTime);
        Assert.False(overlay.activeInHierarchy);
        Assert.True(Menu.mainMenu.activeInHierarchy);
        Assert.True(Icon.activeInHierarchy);
        Assert.True(Find<AudioSource>("MusicManager").isPlaying);
    }

    [Fact]
    public void PlayShowsTheScenePanelWithTheSavedLocks()
    {
        Start(0, "level3Locked=1");
        Seconds(FadeTime);
        // The lock for level 2 is forced on before Play, so the hidden lock afterwards shows that
        // Play resets each lock from the saved values: level 2 is open and level 3 is locked.
        Menu.levelLocks[1].SetActive(true);
        Menu.PlayPressed();
        Seconds(FadeTime);
        Assert.True(Menu.selectScene.activeInHierarchy);
        Assert.False(Menu.mainMenu.activeInHierarchy);
        // The left arrow is hidden on the first page of levels.
        Assert.False(Menu.LeftArrow.activeInHierarchy);
        Assert.False(Menu.levelLocks[1].activeInHierarchy);
        Assert.True(Menu.levelLocks[2].activeInHierarchy);
        Assert.False(Icon.activeInHierarchy);
        Assert.Equal("click", Sounds.clip.name);
    }

    [Fact]
    public void SceneButtonOpensTheLevelPanelAndSavesTheScene()
    {
        Start(0);
        Menu.PlayPressed();
        Seconds(FadeTime);
        Menu.SceneBtnPressed(2);
        Seconds(FadeTime);
        Assert.True(Menu.selectLevel.activeInHierarchy);
        Assert.False(Menu.selectScene.activeInHierarchy);
        Assert.True(Saved("SceneSelected=2"));
    }

    [Fact]
    public void ArrowsPageTheLevelsFiveAtATime()
    {
        Start(0);
        Engine.Frame();
        Assert.False(Menu.LeftArrow.activeInHierarchy);
        Menu.RightArrowPresses();
        Menu.RightArrowPresses();
        Engine.Frame();
        // Each right press moves five levels: 0–4, then 5–9, then 10–14 after two presses.
        Assert.Equal(Enumerable.Range(10, 5), Enumerable.Range(0, Scenes.Levels).Where(i => Menu.Levels[i].activeInHierarchy));
        Assert.True(Menu.LeftArrow.activeInHierarchy && Menu.RightArrow.activeInHierarchy);
        Menu.RightArrowPresses();
        Menu.RightArrowPresses();
        Engine.Frame();
        // Four presses reach the page starting at 20, where the right arrow hides, and one left
        // press steps back to 15–19.
        Assert.False(Menu.RightArrow.activeInHierarchy);
        Menu.LeftArrowPressed();
        Engine.Frame();
        Assert.Equal(Enumerable.Range(15, 5), Enumerable.Range(0, Scenes.Levels).Where(i => Menu.Levels[i].activeInHierarchy));
        Assert.True(Menu.RightArrow.activeInHierarchy);
    }

    [Fact]
    public void LockedLevelShowsThePopupAndUnlockedLevelLoads()
    {
        Start(0, "level4Locked=1");
        Engine.Frame();
        Menu.LevelSelected(4);
        Seconds(FadeTime);
        PopUpManager popUps = Find<PopUpManager>("PopupCanvas");
        Assert.True(popUps.messagePopUp.activeInHierarchy);
        Assert.Equal("Sorry", popUps.popUpHeadingText.text);
        Assert.Equal("This level is locked! Please complete previous levels to unlock this level", popUps.popUpMessageText.text);
        // A locked level only raises the popup and the menu stays in scene 0.
        Assert.Equal(0, Scenes.Current);

        Menu.LevelSelected(3);
        Assert.True(Saved("levelSelected=3"));
        // Waits at most one second of frames for the scene to change, which ends in scene 2, the
        // scene the game test shows loading on into scene 3.
        for (int i = 0; i < Engine.FramesPerSecond && Scenes.Current == 0; i++)
        {
            Engine.Frame();
        }
        Assert.Equal(2, Scenes.Current);
        Assert.Equal(2, InterstitialsShown);
    }

    [Fact]
    public void BackGoesFromLevelsToScenesToTheMainMenu()
    {
        Start(0);
        Menu.PlayPressed();
        Menu.SceneBtnPressed(1);
        Seconds(FadeTime);
        Menu.SelectLevelBackPressed();
        Seconds(FadeTime);
        Assert.True(Menu.selectScene.activeInHierarchy);
        Assert.False(Menu.selectLevel.activeInHierarchy);
        Menu.SelectedSceneBackPressed();
        Seconds(FadeTime);
        Assert.True(Menu.mainMenu.activeInHierarchy);
        Assert.False(Menu.selectScene.activeInHierarchy);
        Assert.True(Icon.activeInHierarchy);
        // Two video interstitials are printed over this run of panel changes.
        Assert.Equal(2, InterstitialsShown);
    }

    [Fact]
    public void LinksOpenTheirPagesWithAClick()
    {
        Start(0);
        Menu.MoreGamesPressed();
        Menu.RateUsPressed();
        Menu.PrivacyPolicyPressed();
        AdsInappManager ads = Find<AdsInappManager>("AdsInAppManager");
        // Each press prints its page's URL and then a click sound, in the order pressed.
        Assert.Contains("open: " + ads.moreAppsURL + "\nsound: click\nopen: " + ads.rateUsURL + "\nsound: click\nopen: " + ads.privacyPolicyURL + "\nsound: click", Output);
    }

    [Fact]
    public void EscapeOpensTheQuitPopupOnlyOnTheMainMenu()
    {
        Start(0);
        Seconds(FadeTime);
        GameObject quit = Find<PopUpManager>("PopupCanvas").applicationQuitPopUp;
        Menu.PlayPressed();
        Seconds(FadeTime);
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        // Escape is ignored on the scene panel and only opens the quit popup once the menu is back
        // on the main menu.
        Assert.False(quit.activeInHierarchy);
        Menu.SelectedSceneBackPressed();
        Seconds(FadeTime);
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(quit.activeInHierarchy);
    }
}
