/*
 * Builds the match end screen from the final score held by the InGameState on the main camera, and
 * pauses the game while it shows. On a win it pays the quick match coin reward and, depending on
 * the game mode, unlocks the next story level or the next world map country or continent. It then
 * fills in team names, flag sprites and the score. The restart, quit and play handlers each set
 * the time scale back to 1 before loading a scene, which the pause in Start requires.
 */
using UnityEngine;
using Commons;


/// <summary>
/// To be attached to match end menu
/// </summary>
public class MatchEndMenuManager : MonoBehaviour
{
    public UILabel goalsLabel;
    public UILabel team1Label, team2Label, coinsEarn;
    public UISprite team1Sprite, team2Sprite;
    /// <summary>
    /// Set once in Start; it decides both the coin reward and the unlocking.
    /// </summary>
    private bool isPlayerWonMatch = false;
    void Start()
    {
        // Stays at 0 until one of the button handlers below sets it back to 1.
        Time.timeScale = 0;
        Debug.Log(GameModeManager.mode + ":****************** ControllerScript.winningTeam" + ControllerScript.winningTeam);
        // A draw counts as a win here, since equal scores pass the >= test; for example 2-2 sets
        // isPlayerWonMatch.
        if (Camera.main.GetComponent<InGameState>().score_local >= Camera.main.GetComponent<InGameState>().score_visiting)
        {
            isPlayerWonMatch = true;
        }
        if (isPlayerWonMatch)
        {
            coinsEarn.text = GameConstants.CoinsEarnQuickMatchWin.ToString();
            coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.CoinsEarnQuickMatchWin;
            // The label shows the reward itself, its counting script gets the same amount as its
            // endingValue, and the stored coin total grows by that amount.
            GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.CoinsEarnQuickMatchWin);

            int goalDifference = Camera.main.GetComponent<InGameState>().score_local - Camera.main.GetComponent<InGameState>().score_visiting;


            
            if (GameModeManager.mode == GameModeManager.GameMode.STORY)
            {
                StoryModeConstants.unlockLevel(StoryModeConstants.levelNumber);
            }
            else if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH)
            {
            }

            else if (GameModeManager.mode == GameModeManager.GameMode.WORLDMAP)
            {
                // The branch is taken when selectedCountry equals the length of that continent's
                // team array, which, with countries numbered from 1, is the last one; it then
                // unlocks the next continent and its country with suffix 0, in the order American,
                // African, Oceanian, Asian, European.
                if (GameConstants.selectedContinent.Equals(GameConstants.AMERICAN_Continent) && GameConstants.selectedCountry == ControllerScript.AmericanTeams.Length)
                {
                    GameConstants.unlockItem(GameConstants.AFRICAN_Continent);
                    GameConstants.unlockItem(GameConstants.AFRICAN_Continent + GameConstants.UNDER_SCOURE + 0);
                }
                else if (GameConstants.selectedContinent.Equals(GameConstants.AFRICAN_Continent) && GameConstants.selectedCountry == ControllerScript.AfricanTeams.Length)
                {
                    GameConstants.unlockItem(GameConstants.OCEANIAN_Continent);
                    GameConstants.unlockItem(GameConstants.OCEANIAN_Continent + GameConstants.UNDER_SCOURE + 0);
                }
                else if (GameConstants.selectedContinent.Equals(GameConstants.OCEANIAN_Continent) && GameConstants.selectedCountry == ControllerScript.OceanicTeams.Length)
                {
                    GameConstants.unlockItem(GameConstants.ASIAN_Continent);
                    GameConstants.unlockItem(GameConstants.ASIAN_Continent + GameConstants.UNDER_SCOURE + 0);
                }
                else if (GameConstants.selectedContinent.Equals(GameConstants.ASIAN_Continent) && GameConstants.selectedCountry == ControllerScript.AsianTeams.Length)
                {
                    GameConstants.unlockItem(GameConstants.EUROPEAN_Continent);
                    GameConstants.unlockItem(GameConstants.EUROPEAN_Continent + GameConstants.UNDER_SCOURE + 0);
                }
                else if (GameConstants.selectedContinent.Equals(GameConstants.EUROPEAN_Continent) && GameConstants.selectedCountry == ControllerScript.EuropianTeams.Length)
                {
                    // Winning the last European country has no further item to unlock, so it only
                    // logs.
                    Debug.Log("gameFinished...");
                }
                else
                {
                    // Otherwise the next country of the same continent is unlocked. For example, a
                    // win at country 3 (slot 2) unlocks key continent + UNDER_SCOURE + 3, slot 3.
                    GameConstants.unlockItem(GameConstants.selectedContinent + GameConstants.UNDER_SCOURE + GameConstants.selectedCountry);
                    Debug.Log("country:" + GameConstants.selectedCountry);
                }
            }
        }
        // The player's team name also serves as the sprite name for its flag, and the opponent's
        // name comes from its index through getTeamNameInt.
        team1Label.text = GameConstants.mySelectedTeam;
        team2Label.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
        team1Sprite.spriteName = GameConstants.mySelectedTeam;
        team2Sprite.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
        goalsLabel.text = Camera.main.GetComponent<InGameState>().score_local + GameConstants.DASH + Camera.main.GetComponent<InGameState>().score_visiting;
        // Runs after wins and losses alike; the method itself decides whether to go on.
        dispayStoreItemDialog();
    }
    public void restartButtonClicked()
    {
        // Restores normal time, which Start set to 0, before reloading the gameplay scene.
        Time.timeScale = 1f;
        ControllerScript.LoadGamePlayScene();
    }
    public void tellFriendButtonClicked()
    {
    }
    /// <summary>
    /// QuitMatchButtonClicked and PlayButtonClicked do the same thing: unpause, set the menu state
    /// to the main menu and load the menu scene.
    /// </summary>
    public void QuitMatchButtonClicked()
    {
        Time.timeScale = 1;
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        ControllerScript.LoadMenuScene();
    }
    /// <summary>
    /// to be called to play button clicked
    /// </summary>
    public void PlayButtonClicked()
    {
        Time.timeScale = 1;
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        ControllerScript.LoadMenuScene();
    }

    /// <summary>
    /// To be called to display store item dialog
    /// </summary>
    void dispayStoreItemDialog()
    {
        // Returns early when winningTeam matches the player's team name. Otherwise the parity of
        // the total matches played picks which of the two store items is checked first.
        if (ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam))
            return;

        if (ControllerScript.totalNumberOfMatchesPlayed() % 2 == 0)
        {
            if (!StoreItemsManagerScript.isUnlimitedEnergyUnlocked())
            {
              
            }
            else if (!StoreItemsManagerScript.isPerfectSnatchUnlocked())
            {
              
            }
        }
        else
        {
            if (!StoreItemsManagerScript.isPerfectSnatchUnlocked())
            {
              
            }
            else if (!StoreItemsManagerScript.isUnlimitedEnergyUnlocked())
            {
               
            }
        }
    }
}
