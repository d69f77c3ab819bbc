using Commons;
using UnityEngine;

/// <summary>
/// Script to be attached to Main menu
/// </summary>
public class MainMenuListener : MonoBehaviour
{
    /// <summary>
    /// When no team is saved yet, Start shows the hand pointer and the pulsing settings button so
    /// the player picks a team first.
    /// </summary>
    public GameObject moreGamesButton;
    public GameObject mainButtons;
    public GameObject settingButton;
    public GameObject hand;

    void Start()
    {
        if (GameObject.FindGameObjectWithTag("UI"))
        {
        }
        // The team must be loaded before the empty check below, or a returning player would be
        // treated as new.
        GameConstants.loadMySelectedTeam();
        ControllerScript.playedFirstTime();
        // MatchEndMenuManager sets timeScale to 0, so it is set back to 1 here or the menu tweens
        // would stay frozen.
        Time.timeScale = 1;
        if (GameConstants.mySelectedTeam == string.Empty)
        {
            settingButton.GetComponent<TweenScale>().enabled = true;
            mainButtons.GetComponent<TweenAlpha>().enabled = false;
            hand.SetActive(true);
        }
        else
        {
            hand.SetActive(false);
            settingButton.GetComponent<TweenScale>().enabled = false;
            mainButtons.GetComponent<TweenAlpha>().enabled = true;
        }
    }
    void Update()
    {
        // On Android the back key arrives as Escape, so back on the main menu quits the app.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// to be called when rate us button is clicked
    /// </summary>
    public void RateUsButtonClicked()
    {
        // The rating is recorded before the browser opens, since the app may not regain focus
        // afterwards.
        ControllerScript.userHasRatedApp();
        Application.OpenURL(AndroidNativeConstants.ratepopubUrl);
    }

    /// <summary>
    /// to be caled when youtube channel button is clicked
    /// </summary>
    public void youtubeChannelButtonClicked()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }

    /// <summary>
    /// to be called when StoreButton is Clicked
    /// </summary>
    public void StoreButtonClicked()
    {
        // create store menu

        Instantiate(Resources.Load("Menus/StoreMenu"));

        // save the current menu state

        MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;

        // Change the current menu state

        MenuManager.state = MenuManager.MenuState.STORE_MENU;
    }

    /// <summary>
    /// to be called when quick match mode selected
    /// </summary>
    public void OpenQuickGame()
    {
        // The mode is static, so it is still set when the versus menu is created.
        GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;

        //creating versus menu

        MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
        MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
        Instantiate(Resources.Load("Menus/VersusMenu"));
        // Destroy only takes effect at the end of the frame, so the line after it still runs.
        Destroy(transform.root.gameObject);
        MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
    }

    /// <summary>
    /// To be called to open kitselectionmenu
    /// </summary>
    public void kitSelectionMenu()
    {
        Instantiate(Resources.Load("Menus/TeamKitMenu"));
        Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// To be called when story mode button is clicked
    /// </summary>
    public void StoryModeButtonClicked()
    {
        // An empty team name means no team has been chosen, so the player is sent to team
        // selection instead.
        if (GameConstants.mySelectedTeam != string.Empty)
        {
            Instantiate(Resources.Load("Menus/StoryModemenu"));
            MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
            MenuManager.state = MenuManager.MenuState.STORY_MENU;
            GameModeManager.mode = GameModeManager.GameMode.STORY;
        }
        else
        {
            MenuManager.state = MenuManager.MenuState.TEAM_SELECTION_MENU;
            Instantiate(Resources.Load("Menus/TeamSelectMenu"));
        }
        Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// To be called when map mode button is clicked
    /// </summary>
    public void MapModeButtonClicked()
    {
        if (GameConstants.mySelectedTeam != string.Empty)
        {
            Instantiate(Resources.Load("Menus/MapMenu"));
            MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
            // The map menu uses the same STORY state and mode as story mode.
            MenuManager.state = MenuManager.MenuState.STORY_MENU;
            GameModeManager.mode = GameModeManager.GameMode.STORY;
            Destroy(transform.root.gameObject);
        }
        else
        {
            MenuManager.state = MenuManager.MenuState.TEAM_SELECTION_MENU;
            Instantiate(Resources.Load("Menus/TeamSelectMenu"));
            Destroy(transform.root.gameObject);
        }
    }

    /// <summary>
    /// To be called when Open Career mode button
    /// </summary>
    public void OpenCareerModeClicked()
    {
        // The event is sent before the branch, so it is counted whether or not a team is chosen.
        GameAnalyticsManager.SendCustomEvent("mainmenu:play");

        if (GameConstants.mySelectedTeam != string.Empty)
        {
            // Change the menu state
            MenuManager.state = MenuManager.MenuState.SELECTION_MENU;

            // create career mode menu
            Instantiate(Resources.Load("Menus/SelectionMenu"));
        }
        else
        {
            MenuManager.state = MenuManager.MenuState.TEAM_SELECTION_MENU;
            Instantiate(Resources.Load("Menus/TeamSelectMenu"));
        }
        // save the current menu state
        MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
        Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// To buland traning match
    /// </summary>
    public void OpenTraningMatch()
    {
        // The static mode is set before the scene load so it is already in place when gameplay
        // starts.
        GameModeManager.mode = GameModeManager.GameMode.TRAINING;
        // load gameScene
        ControllerScript.LoadGamePlayScene();
    }

    /// <summary>
    /// Called when settings button click
    /// </summary>
    public void SettingsButtonClicked()
    {
        GameAnalyticsManager.SendCustomEvent("mainmenu:settings");
        
        // Settings opens as an overlay and the main menu stays alive underneath it.
        Instantiate(Resources.Load("SubMenus/SettingsMenu"));
        // The tutorial guide is only moved on when one exists, because its instance is used only
        // after this check.
        if (GameObject.FindGameObjectWithTag("TutorGuide") != null)
            TutorGuideMenuManager.instance.state = TutorGuideMenuManager.TutorGuideState.CHANGE_TEAM;
    }

    /// <summary>
    /// This is for test only.
    /// </summary>
    public void deleteTutorialKey()
    {
        // Reloading the menu scene makes the missing tutorial key take effect at once.
        PlayerPrefs.DeleteKey("TutorialGuide");
        ControllerScript.LoadMenuScene();
    }

    /// <summary>
    /// To be called when the more games button clicked
    /// </summary>
    public void MoreGamesButtonClicked()
    {
        GameObject UI = GameObject.FindGameObjectWithTag("UI");
        if (UI != null)
        {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
        }
    }

    /// <summary>
    /// To be called when facebook button clicked
    /// </summary>
    public void FacebookButtonClicked()
    {
        GameAnalyticsManager.SendCustomEvent("mainmenu:facebookbutton");
        AndroidNativeConstants.OpenFacebookPage();
    }

    /// <summary>
    /// For testing all playerprefs will be deleted
    /// </summary>
    public void clearPlayerPrefs()
    {
        // DeleteAll clears only stored prefs, so the static values still in memory are reset too
        // before the reload.
        PlayerPrefs.DeleteAll();
        wcGameConstants.wcQuitAndResetStaticVariables();
        koGameConstants.SuddenDeathQuitAndResetStaticVariables();
        GameConstants.KnockoutQuitAndResetStaticVariables();
        GameConstants.tournamentQuitAndResetStaticVariables();
        ControllerScript.LoadMenuScene();
    }

    /// <summary>
    /// To be called when user clicked leaderboard button
    /// </summary>
    public void LeaderboardButtonClicked()
    {
        GameAnalyticsManager.SendCustomEvent("mainmenu:leaderboardButton");
    }

    void OnClick()
    {
    }


    /// <summary>
    /// To be called when user clicked rate us button
    /// </summary>
    public void RateUsDialog()
    {
        GameAnalyticsManager.SendCustomEvent("mainmenu:rateusdialog");
    }

    public void openBeachScoccer()
    {
        
    }

    /// <summary>
    /// To be called when achievements button is clicked.
    /// </summary>
    public void openPlayersAchievementMenu()
    {
        GameAnalyticsManager.SendCustomEvent("mainmenu:achievementmenu");
        MenuManager.state = MenuManager.MenuState.ACHIEVEMENT_MENU;
        MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
        Instantiate(Resources.Load("Menus/PlayerAchievementsMenu"));
        Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// To be called when stadium selection menu button is clicked.
    /// </summary>
    public void openStadiumSelectionMenu()
    {
        GameAnalyticsManager.SendCustomEvent("mainmenu:stadiummenu");

        // The menu state is set before the new menu is created, and the main menu is destroyed
        // afterwards.
        GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
        MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;
        MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
        Instantiate(Resources.Load("Menus/StadiumSelectMenu"));
        Destroy(transform.root.gameObject);
    }

    public void moreByZalbeVelButtonClicked()
    {
    }
}
