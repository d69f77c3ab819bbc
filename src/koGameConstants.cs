using UnityEngine;
using System.Collections;

/// <summary>
/// The knockout ("sudden death") sibling of wcGameConstants.
/// </summary>
public class koGameConstants {

	public static int coinsToWinSuddenDeathTournament = 150;

	public static int suddenDeathMatchNumber = 0;

	/// <summary>
	/// Ends the run and clears its save (the bracket state lives in GameConstants); it does not
	/// change screens, so the settings menu can stay open after it.
	/// </summary>
	public static void SuddenDeathQuitAndResetStaticVariables()
	{
		suddenDeathMatchNumber = 0;
		GameConstants.KnockoutQuitAndResetStaticVariables();
	}

}
