/*
 * Shows the knockout bracket. It loads saved knockout progress, draws random teams when nothing
 * has been played, titles the current round, sets each flag to its team and points the arrow at
 * the current match. Next stores the current opponent as team 2 and opens stadium selection; Back
 * returns to the selection menu.
 */
using UnityEngine;

public class KnockoutLevelsMenuManager : MainMenuListener {

    public GameObject arrowPointingCurrentMatch;
    public UILabel matchTitleLabel;
    public UISprite[] arrayOfFlags;

	public GameObject menuItemsWidget;
	

    void Awake()
    {
    }

	// Use this for initialization
	void Start () {

        GameConstants.LoadKnockoutStaticVariablesValue();

        // Teams are drawn only at match 0 with an empty team list, so reopening the screen mid-run
        // keeps the loaded bracket.
        if (GameConstants.knockoutMatchNumber == 0 && GameConstants.knockoutPlayingTeams.Count <= 0)
        {
            Debug.Log("first match : match number " + GameConstants.knockoutMatchNumber + "  playing teams " + GameConstants.knockoutPlayingTeams.Count);
            GameModeManager.KnockoutRandomTeamSelection();
        }

        matchTitleLabel.text = GameModeManager.KnockoutMatchTitle(GameConstants.knockoutMatchNumber);
        iTween.ScaleFrom(matchTitleLabel.gameObject, iTween.Hash("x", 2, "y", 2, "isLocal", true, "Time", 0.7f, "EaseType", "easeOutBounce"));

        // Assumes knockoutPlayingTeams and arrayOfFlags each hold at least knockoutTotalMatches
        // entries.
        for (int index = 0; index < GameConstants.knockoutTotalMatches; ++index)
        {
            arrayOfFlags[index].spriteName = GameConstants.knockoutPlayingTeams[index].ToString();

            // Flags up to and including the current match lose their first child; at match 2,
            // flags 0, 1 and 2 do.
            if (index <= GameConstants.knockoutMatchNumber)
            {
                Destroy(arrayOfFlags[index].gameObject.transform.GetChild(0).gameObject);
            }
        }

        // Only x follows the current flag; y and z keep the arrow on its own row.
        arrowPointingCurrentMatch.transform.position = new Vector3(arrayOfFlags[GameConstants.knockoutMatchNumber].gameObject.transform.position.x,
                                                                    arrowPointingCurrentMatch.transform.position.y,
                                                                    arrowPointingCurrentMatch.transform.position.z);
		
		MenuManager.setVisibleAnimated(menuItemsWidget);
	
	}

    public void nextButtonClicked()
    {
        // The opponent index equals the match number, so match 0 plays team 0.
        ControllerScript.team2Name = GameConstants.knockoutPlayingTeams[GameConstants.knockoutMatchNumber].ToString();
        MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;
        Instantiate(Resources.Load("Menus/StadiumSelectMenu"));
        Destroy(transform.root.gameObject);
    }

    public void backButtonClicked()
    {
        MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
        Instantiate(Resources.Load("Menus/SelectionMenu"));
        Destroy(transform.root.gameObject);
    }
	
}
