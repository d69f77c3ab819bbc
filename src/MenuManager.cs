/*
 * Chooses the first menu prefab when the menu scene starts, based on the static state that other
 * menus set before changing scene. It may also load the player's team once per run, sends an
 * analytics event and starts menu music when sound is on. setVisibleAnimated is the shared entry
 * animation that other menus call on their item widget.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	public enum MenuState{
		MAIN_MENU,
		INSUFFICIENT_COINS_MENU,
		MAP_MENU,
		KNOCKOUT_MENU,	
        VERSUS_MENU,
        SELECTION_MENU,
        TEAM_SELECTION_MENU,
		SETTING_MENU,
		HUD_MENU,
		STORE_MENU,
		TOURNAMENT_MENU,
		ACHIEVEMENT_MENU,
		STADIUM_SELECTION_MENU,
		WORLDCUP_MENU,
		WCKNOCKOUTS,
		STORY_MENU
	}

    /// <summary>
    /// Static, so it keeps its value across scene loads; its default is MAIN_MENU, the first
    /// member.
    /// </summary>
    public static MenuManager.MenuState state;
    public static MenuManager.MenuState previousState;

    // Use this for initialization
    void Start () {
		
		if(GameObject.FindGameObjectWithTag("UI")!=null)
		{
			GameAnalyticsManager.SendCustomEvent("mainmenu:firsttimeplaying");
			
			// isfirstTime is cleared after loading, so later menu scene loads skip this.
			if (GameConstants.isfirstTime)
			{
				GameConstants.loadMySelectedTeam();
				GameConstants.isfirstTime = false;
			}
		}

        if (MenuManager.state == MenuState.MAIN_MENU)
        {
            // When isPlayingFirstTime() returns false, playedFirstTime() is called and the region
            // team selection opens instead of the main menu.
            if (!ControllerScript.isPlayingFirstTime())
            {
                ControllerScript.playedFirstTime();
                Instantiate(Resources.Load("Menus/RegionTeamSelectionMenu"));
            }
            else
            {
                Instantiate(Resources.Load("Menus/MainMenu"));
            }
        }

        else if (MenuManager.state == MenuState.MAP_MENU)
        {
            Instantiate(Resources.Load("Menus/MapMenu"));
        }
		else if(MenuManager.state == MenuState.KNOCKOUT_MENU)
        {
            Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
        }
		else if(MenuManager.state == MenuState.TOURNAMENT_MENU)
		{
			Instantiate(Resources.Load("Menus/TournamentLevelsMenu"));
		}
        else if (MenuManager.state == MenuState.VERSUS_MENU)
        {
            // VERSUS_MENU with any other game mode instantiates no menu.
            if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH)
            {
                Instantiate(Resources.Load("Menus/TeamSelectMenu"));

            }
            else if (GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT)
            {
                Instantiate(Resources.Load("Menus/KnockoutLevelsMenu"));
            }
        }
		else if(MenuManager.state == MenuState.WORLDCUP_MENU)
		{
			// The knockouts screen opens only when wcMatchNumber equals wcTotalMatches and
			// wcknockoutMatch is above 0; otherwise the group stage shows.
			if (wcGameConstants.wcMatchNumber == wcGameConstants.wcTotalMatches && wcGameConstants.wcknockoutMatch>0){
				Instantiate(Resources.Load("Menus/wcKnockOuts"));

			}
			else{
			Instantiate(Resources.Load("Menus/wcGroupStage"));
			}
		}
		
		else if(MenuManager.state == MenuState.STORY_MENU){
			Instantiate(Resources.Load("Menus/StoryModeMenu"));
          
		}
		else if (MenuManager.state == MenuState.WCKNOCKOUTS){
        	Instantiate(Resources.Load("Menus/wcKnockOuts"));
		}else{
			// Any other state, such as STORE_MENU, falls back to the main menu.
			Instantiate(Resources.Load("Menus/MainMenu"));

    }

        if(ControllerScript.isSoundOn()){
            MenuMusicController.instance.play();
        }
	}

    public static void setVisibleAnimated(GameObject itemsWidget)
    {
	// iTween.ScaleFrom starts the widget at zero width and grows it back to its current scale over
	// 0.7 seconds.
	iTween.ScaleFrom(itemsWidget, iTween.Hash("x", 0, "y", 1, "z", 1, "Time", 0.7f));
    }
}
