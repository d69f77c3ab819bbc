/*
 * Shows the league table and starts each league match. Awake marks the selected continent as
 * League. Start loads the saved tournament state and, on a fresh tournament, builds a table of the
 * player's team plus nine shuffled teams. It then fills one ranking row per team with flag, wins,
 * losses, draws and points, hides the spare rows, and flags the team whose matchNumber equals the
 * current match number. Next picks the first listed team, other than the player's, not yet marked
 * as played against the host, stores it as the opponent and opens the versus menu; at match number
 * 9 it saves the state instead.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System.Security.Cryptography;
using UnityEngine.UI;

public class TournamentLevelsMenuManager : MainMenuListener
{
    public UILabel matchTitleLabel;
    public UILabel matchSubTitleLabel;
    public GameObject[] tournamentTeamsRankingArray;
    public GameObject menuItemsWidget;


	void Awake()
	{
		GameConstants.selectedContinent = "League";
	}

    public void loadtournamentTeams()
    {
        GameConstants.LoadtournamentStaticVariablesValue();
        matchTitleLabel.text = GameConstants.tournamentMatchNumber.ToString();
        // The table is built only for a fresh tournament: match number 0 and no teams loaded.
        if (GameConstants.tournamentMatchNumber == 0 && GameConstants.tournamentPlayingTeams.Count <= 0)
        {
            tournamentRandomTeamSelection();
        }



    }


	void Start()
	{   
		loadtournamentTeams();

        // Row i shows list entry i, so the array needs at least as many rows as there are teams.
        for (int a = 0; a < GameConstants.tournamentPlayingTeams.Count; a++)
        {
            tournamentTeam tm = (tournamentTeam)GameConstants.tournamentPlayingTeams[a];
            tournamentTeamsRankingArray[a].GetComponentInChildren<UISprite>().spriteName = tm.name;

            
            UILabel[] labelsChildren = tournamentTeamsRankingArray[a].GetComponentsInChildren<UILabel>();
            

            // The label order follows the child order returned by GetComponentsInChildren, so the
            // row prefab's hierarchy fixes which label shows which stat.
            labelsChildren[0].text = tm.win.ToString();
            labelsChildren[1].text = tm.lose.ToString();
            labelsChildren[2].text = tm.draw.ToString();
            labelsChildren[3].text = tm.pointss.ToString();
        }

        if (tournamentTeamsRankingArray.Length > GameConstants.tournamentPlayingTeams.Count)
        {
            // Walks back from the last row and hides every row past the team count.
            for (int a = tournamentTeamsRankingArray.Length - 1; a >= GameConstants.tournamentPlayingTeams.Count; a--)
            {
                tournamentTeamsRankingArray[a].SetActive(false);
            }
        }
        for (int a = 0; a < GameConstants.tournamentPlayingTeams.Count; a++)
        {
            tournamentTeam tm = (tournamentTeam)GameConstants.tournamentPlayingTeams[a];
            // Only the first team whose matchNumber matches the current match is flagged as
            // playing.
            if (tm.matchNumber == GameConstants.tournamentMatchNumber)
            {
                tm.playing = true;
                break;
            }

    }
}

    public void nextButtonClicked()
    {
        // At match number 9 the state is saved and the screen stays open; no opponent is chosen.
        if (GameConstants.tournamentMatchNumber == 9)
        {
            GameConstants.SavetournamentStaticVariablesValue();
        }
        else
        {
        // Opponents are taken in list order, which is the shuffled order built at the start of the
        // tournament. Each chosen team is marked as played, so the next call moves on to the next
        // team.
        for (int a = 0; a < GameConstants.tournamentPlayingTeams.Count; a++)
        {
            tournamentTeam tm = (tournamentTeam)GameConstants.tournamentPlayingTeams[a];
            if (!tm.alreadyPlayedWithHost)
            {
                if (tm.name != GameConstants.mySelectedTeam)
                {
                    tm.alreadyPlayedWithHost = true;
                    GameConstants.tournamentOppenentTeam = tm.name;
                    Debug.Log(a + ":opponnet team is " + tm.name +" myselectedteam "+ GameConstants.mySelectedTeam);
                    break;
                }  
            }
        }

        // If no team qualifies, the opponent keeps its previous value.
        ControllerScript.team2Name = GameConstants.tournamentOppenentTeam;
        MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
        Instantiate(Resources.Load("Menus/VersusMenu"));
        Destroy(transform.root.gameObject);
        }
    }

    public void backButtonClicked()
	{
		MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
		Instantiate(Resources.Load("Menus/SelectionMenu"));
		Destroy(transform.root.gameObject);
	}
    public void tournamentRandomTeamSelection()
    {

        string[] listOfTeams = ControllerScript.getArrayOfTeams();
        if (GameConstants.tournamentPlayingTeams == null)
        {
            GameConstants.tournamentPlayingTeams = new System.Collections.ArrayList();
        }

        // The player's entry always goes first, so in a fresh table it sits in the first ranking
        // row.
        tournamentTeam tm = new tournamentTeam(GameConstants.mySelectedTeam, 0, 10, true,0,0,0,false);
        GameConstants.tournamentPlayingTeams.Add(tm);

        listOfTeams = reshuffle(listOfTeams);

        int teamIndex = 0;

        // Adds nine teams from the shuffled list, stepping past the player's team if it comes up.
        // The list therefore needs at least ten names, so that nine non-player names are
        // reachable.
        for (int a = 0; a < 9; a++)
        {
            if (listOfTeams[teamIndex].Equals(GameConstants.mySelectedTeam))
            {
                teamIndex++;
            }

            tm = new tournamentTeam(listOfTeams[teamIndex], 0, a, false,0,0,0,false);
            GameConstants.tournamentPlayingTeams.Add(tm);
            teamIndex++;
        }
    }

    /// <summary>
    /// Shuffles the array in place and returns the same array. Each position t swaps with a random
    /// index from t up to Length - 1, because the integer Random.Range excludes its maximum.
    /// </summary>
    string[] reshuffle(string[] names)
    {
        for(int t=0;t<names.Length;t++)
        {
            string tmp = names[t];
            int r = Random.Range(t,names.Length);
            names[t] = names[r];
            names[r] = tmp;
        }
    return  names;
    }

}
