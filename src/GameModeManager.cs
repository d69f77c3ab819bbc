/*
 * Stores the current game mode in a static field and builds the knockout bracket. Start loads
 * knockout state from GameConstants, and KnockoutRandomTeamSelection fills
 * GameConstants.knockoutPlayingTeams with distinct random opponents.
 */
using System.Collections;
using UnityEngine;

public class GameModeManager : MonoBehaviour
{
    public enum GameMode
    {
        NONE,
        QUICK_MATCH,
        KNOCKOUT,
        WORLDCUP,
        WORLDMAP,
        LEAGUE,
        MAP,
        QUARTERFINAL,
        SEMIFINAL,
        SUDDENDEATH,
        FINAL,
        TOURNAMENT,
        TRAINING,
        STORY
    }

    public static GameMode mode = GameMode.NONE;

    public GameModeManager()
    {

    }

    void Start()
    {
        GameConstants.LoadKnockoutStaticVariablesValue();
        Debug.Log("tournament satatic variables are loaded. ");
    }

    public static string KnockoutMatchTitle(int matchNumber)
    {
        string[] title = new string[] { "First Round", "Semi Final", "Final" };
        // Indices 0, 1 and 2 give the round names; any other index throws.
        return title[matchNumber];
    }

    public static void KnockoutRandomTeamSelection()
    {
        if (GameConstants.knockoutPlayingTeams == null)
            GameConstants.knockoutPlayingTeams = new ArrayList();
        string[] allTeams = ControllerScript.getArrayOfTeams();
        // The int overload of Random.Range excludes the upper bound, so only the first nine teams
        // (indices 0 to 8) can be drawn.
        int idx = UnityEngine.Random.Range(0, 9);

        string team = allTeams[idx];

        // A repeat or the player's own team triggers a new draw. Otherwise the team is added, and
        // the method recurses until the list holds knockoutTotalMatches teams.
        if (!GameConstants.knockoutPlayingTeams.Contains(team) && !team.Equals(GameConstants.mySelectedTeam))
        {
            GameConstants.knockoutPlayingTeams.Add(team);
            Debug.Log(GameConstants.mySelectedTeam + " VS " + team);

            if (GameConstants.knockoutPlayingTeams.Count < GameConstants.knockoutTotalMatches)
                KnockoutRandomTeamSelection();
        }
        else
            KnockoutRandomTeamSelection();
    }

}
