using UnityEngine;

/// <summary>
/// The score of the match in play, copied from InGameState at each round for the summary menu.
/// </summary>
public class GameStatsScript : MonoBehaviour {

	public static int ownTeamGoals;
	public static int otherTeamGoals;

}
