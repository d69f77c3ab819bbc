/*
 * Keeps World Cup scoring and coin values and the shared tournament state in static fields, and
 * moves that state to and from PlayerPrefs. Saving writes a flag, both match counters, the four
 * team lists through GameStorage and the winning team. Loading reads them back only when that flag
 * is 1. Resetting clears the lists and counters and the stored flag, locks the mode and returns to
 * the main menu.
 */
using UnityEngine;
using System.Collections;

public class wcGameConstants {

	// tournament constants
	public static int wcMatchWinPoints = 2;
	public static int wcMatchLosePoints = 0;
	public static int wcMatchDrawPoints = 1;

	public static int coinsEarnWCMatchWin = 30;
	public static int coinsEarnWCMatchLose = 0;
	public static int coinsEarnWCMatchDraw = 5;

	public static int coinsToRestartwcMatch = 120;
	public static int coinsToWinCup = 250;
	public static int coinsToLooseCup = 50;

	/// <summary>
	/// wcGroupStage ends the group stage once wcMatchNumber reaches this count.
	/// </summary>
	public const int wcTotalMatches = 3;
	public static int wcMatchNumber = 0; 
	public static int wcknockoutMatch = 0;
	public static int wctournamentSave =0;

	public static ArrayList wcPlayingTeams  = new ArrayList();
	public static ArrayList wcKOTeams  = new ArrayList();
	public static ArrayList wcSFTeams  = new ArrayList();
	public static ArrayList wcFinalTeams  = new ArrayList();




	public static void wcSaveWinningTeam() {
		PlayerPrefs.SetString("WinningTeam", ControllerScript.winningTeam);
	}

	public static void wcLoadWinningTeam() {
		ControllerScript.winningTeam = PlayerPrefs.GetString("WinningTeam", string.Empty);
	}

	public static void wcSavetournamentStaticVariablesValue()
	{
		// With fewer than two teams in the group list nothing is written, so an empty or cleared
		// tournament leaves the stored values untouched.
		if (wcPlayingTeams.Count > 1) {
			PlayerPrefs.SetInt ("wcSave", 1);
			PlayerPrefs.SetInt ("wcMatchNumber", wcMatchNumber);
			PlayerPrefs.SetInt ("wcKOMatchNumber", wcknockoutMatch);

			GameStorage.wcSave (wcPlayingTeams);
			GameStorage.wcS8Save (wcKOTeams);
			GameStorage.wcS4Save (wcSFTeams);
			GameStorage.wcFinalSave (wcFinalTeams);

			wcSaveWinningTeam ();
			PlayerPrefs.Save ();
		
			Debug.Log ("wcSavetournamentStaticVariablesValue");
		}
	}


	public static void wcLoadtournamentStaticVariablesValue()
	{
		wctournamentSave = PlayerPrefs.GetInt("wcSave", 0);
		if(wctournamentSave == 1)
		{
			// Only the group list is cleared in this method before the GameStorage loads run.
			wcPlayingTeams.Clear();

			wcMatchNumber = PlayerPrefs.GetInt("wcMatchNumber", 0);
			wcknockoutMatch = PlayerPrefs.GetInt("wcKOMatchNumber", 0);

			GameStorage.wcLoad();
			GameStorage.wcS8Load();
			GameStorage.wcSFLoad();
			GameStorage.wcFinalLoad();		

			wcLoadWinningTeam ();
		}
	}


	public static void wcQuitAndResetStaticVariables()
	{

		wcPlayingTeams.Clear();
		wcSFTeams.Clear ();
		wcFinalTeams.Clear ();
		wcKOTeams.Clear ();
		wcMatchNumber = 0; 
		wctournamentSave =0;
		wcknockoutMatch = 0;
		GameConstants.lockWorldCup ();

		// With the stored flag at 0, a later load leaves the static state as it is.
		PlayerPrefs.SetInt("wcSave", 0);
		PlayerPrefs.SetInt("wcMatchNumber", 0);
		PlayerPrefs.SetInt("wcKOMatchNumber", 0);
		PlayerPrefs.SetString("WinningTeam", string.Empty);

		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMenuScene();
	}

}
