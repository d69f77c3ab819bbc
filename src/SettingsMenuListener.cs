/*
 * Drives the settings menu. Start reads each stored option through ControllerScript and shows it
 * as a BtnOn or BtnOff sprite, and each toggle handler flips that sprite and writes the new value
 * back. Because the sprite name is the state the toggles read, each toggle checks the sprite
 * rather than asking ControllerScript again. The knockout and tournament resets go through a
 * shared alert dialog whose static confirm and cancel events call back here, with
 * isKnockoutAlertDialog telling the confirm handler which progress to clear. ChangeTeam leaves for
 * team selection and also removes a main menu if one is tagged in the scene.
 */
using UnityEngine;
using Commons;

/// <summary>
/// To be attach to settings menu
/// </summary>
public class SettingsMenuListener : MonoBehaviour {

    /// <summary>
    /// Each holds a UISprite whose spriteName is read and written as the on/off state; selectedTeam
    /// shows the team flag instead.
    /// </summary>
    public GameObject musicStatus, everyPlayStatus, shareStatus, selectedTeam;
    public GameObject autoReplayStatus;
    /// <summary>
    /// Shown only while no team has been selected.
    /// </summary>
    public GameObject hand;
    /// <summary>
    /// Records which reset opened the alert dialog; AlertDialogConfirmButtonClicked reads it.
    /// </summary>
    private bool isKnockoutAlertDialog = false;
    void Start()
    {
        // Loads the saved team first, so mySelectedTeam holds it before the flag sprite and the
        // hand are set from it.
        GameConstants.loadMySelectedTeam();
        Debug.Log(this);
        Debug.Log("settings menu called. ");
        if (GameConstants.mySelectedTeam == string.Empty)
        {
            // An empty team shows the placeholder sprite named "with question mark" instead of a
            // flag.
            selectedTeam.GetComponent<UISprite>().spriteName = "with question mark";
        }
        else
            selectedTeam.GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
        // Sharing, sound, EveryPlay and auto replay each map a true result to BtnOn and a false
        // one to BtnOff.
        if (ControllerScript.isFacebookSharingEnabled())
            shareStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
        else
            shareStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";

        if (ControllerScript.isSoundOn())
            musicStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
        else
            musicStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";

        if (ControllerScript.isEveryPlayOn())
            everyPlayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
        else
            everyPlayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";

        if (ControllerScript.isAutoReplayEnabled())
            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
        else
            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";

        if (GameConstants.mySelectedTeam == string.Empty)
        {
            hand.SetActive(true);
        }
        else
            hand.SetActive(false);

    }

    void OnClick()
    {
    }
    /// <summary>
    /// To be called when reset knockout button clicked
    /// </summary>
    public void ResetKnockout()
    {
        // The flag must be set before the dialog appears, since the shared confirm handler reads
        // it to choose between the knockout and tournament reset.
        isKnockoutAlertDialog = true;
        // The dialog's events are static, so the handlers are attached here and removed in
        // OnDestroy; descriptionText and enableCloseButton are set before the dialog is
        // instantiated.
        AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
        AlertDialogManager.AlertDialogCancelButtonClicked += new AlertDialogManager.OnClickEvent(AlertDialogCancelButtonClicked);
        AlertDialogManager.descriptionText = "你将失去所有的进步 ? ";
        AlertDialogManager.enableCloseButton = true;
        Instantiate(Resources.Load("SubMenus/AlertDialog"));
    }

    public void ResetTournament()
    {
        // Same dialog as ResetKnockout; only the flag differs, which sends a confirm to the
        // tournament reset.
        isKnockoutAlertDialog = false;
        AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
        AlertDialogManager.AlertDialogCancelButtonClicked += new AlertDialogManager.OnClickEvent(AlertDialogCancelButtonClicked);
        AlertDialogManager.descriptionText = "你将失去所有的进步 ?";
        AlertDialogManager.enableCloseButton = true;
        Instantiate(Resources.Load("SubMenus/AlertDialog"));
    }
    /// <summary>
    /// To be called when back button clicked
    /// </summary>
    public void CloseDialog()
    {
        Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// To be called when music status button clicked
    /// </summary>
    public void MusicStatus()
    {
        // BtnOn turns sound off with false; any other sprite name turns it on with true.
        if (musicStatus.gameObject.GetComponent<UISprite>().spriteName == "BtnOn")
        {
            musicStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
            ControllerScript.toggleSoundOnOff(false);
        }
        else
        {
            musicStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
            ControllerScript.toggleSoundOnOff(true);
        }

    }

    /// <summary>
    /// To be called when facebook button clicked
    /// </summary>
    public void facebookShareStatus()
    {
        if (shareStatus.gameObject.GetComponent<UISprite>().spriteName == "BtnOn")
        {
            shareStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
            // Sharing takes 0 for off and 1 for on rather than a bool.
            ControllerScript.toggleFacebookSharingOnOff(0);
        }
        else
        {
            shareStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
            ControllerScript.toggleFacebookSharingOnOff(1);
        }

    }

   

    /// <summary>
    /// To be called when everyplay status is toggled
    /// </summary>
    public void EveryPlayStatus()
    {

        // Turning EveryPlay off also turns auto replay off, and turning it on turns auto replay
        // on, so both buttons match afterwards; AutoEveryPlayReplayStatus can then change auto
        // replay alone.
        if (everyPlayStatus.gameObject.GetComponent<UISprite>().spriteName == "BtnOn")
        {
            everyPlayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
            ControllerScript.EveryPlayOnOff(0);
            // disable auto reply
            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
            ControllerScript.AutoReplayOnOff(0);
        }
        else
        {
            everyPlayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
            ControllerScript.EveryPlayOnOff(1);
            // enable auto reply
            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
            ControllerScript.AutoReplayOnOff(1);
        }
    }

    /// <summary>
    /// To be called when everyplay status is toggled
    /// </summary>
    public void AutoEveryPlayReplayStatus()
    {

        if (autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName == "BtnOn")
        {
            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
            ControllerScript.AutoReplayOnOff(0);
        }
        else
        {
            autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
            ControllerScript.AutoReplayOnOff(1);
        }
    }


    // To be called when restore purchases button clicked from settings
    public void RestorePurchases()
    {
    }

    /// <summary>
    /// To be called when Open Tutorial clicked
    /// </summary>
    public void OpenTutorial()
    {
        Instantiate(Resources.Load("SubMenus/TutorialMenu"));

    }

    /// <summary>
    /// To be caled when open leaderboard clicked
    /// </summary>
    public void OpenLeaderboard()
    {
        
    }

    /// <summary>
    /// Clears knockout progress when the dialog came from ResetKnockout and tournament progress
    /// otherwise, then sets the menu state back to the settings menu.
    /// </summary>
    void AlertDialogConfirmButtonClicked()
    {
        if (isKnockoutAlertDialog)
            koGameConstants.SuddenDeathQuitAndResetStaticVariables();
        else
            GameConstants.tournamentQuitAndResetStaticVariables();
        MenuManager.state = MenuManager.MenuState.SETTING_MENU;
    }

    void AlertDialogCancelButtonClicked()
    {
        // Cancel keeps the progress.
        MenuManager.state = MenuManager.MenuState.SETTING_MENU;
    }

    void OnDestroy()
    {
        // The events are static: without this a later, unrelated alert runs the reset again.
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
        AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
    }

    public void ChangeTeam()
    {
        // The state moves to team selection, and previousState records the settings menu as where
        // it came from.
        MenuManager.state = MenuManager.MenuState.TEAM_SELECTION_MENU;
        Instantiate(Resources.Load("Menus/RegionTeamSelectionMenu"));
        MenuManager.previousState = MenuManager.MenuState.SETTING_MENU;
        Destroy(transform.root.gameObject);

        // The tag lookup still works after Destroy on this menu, since Unity destroys objects at
        // the end of the frame; a main menu found under the tag is removed as well.
        GameObject menuGameObject = GameObject.FindGameObjectWithTag("MainMenu");
        if (menuGameObject != null)
        {
            Destroy(menuGameObject);
        }
    }
}
