using UnityEngine;
using System.Collections;

/// <summary>
/// Game-wide state shared across scenes: coins, unlocks, the player's team, name, kit and
/// performance (kept in PlayerPrefs), prices and rewards, and the tournament and knockout runs.
/// wcGameConstants is the same for the world cup.
/// </summary>
public class GameConstants {

	public enum Winner { NONE, PLAYER, AI }

	// Insufficient is also the state a reward returns to once it is paid.
	public enum AdRewardStates { Insufficient, MapLevel }

	// continents, as the world map names them; unlock keys are continent + UNDER_SCOURE + slot
	public const string AMERICAN_Continent = "America";
	public const string AFRICAN_Continent = "Africa";
	public const string OCEANIAN_Continent = "Oceania";
	public const string ASIAN_Continent = "Asia";
	public const string EUROPEAN_Continent = "Europe";
	public const string UNDER_SCOURE = "_";
	public const string DASH = "-";

	// prices and rewards
	public static int CoinsEarnQuickMatchWin = 20;
	public static int coinsToUnlockTournament = 100;
	public static int coinsToUnlockWorldCup = 150;
	public static int coinsToUnlockKnockOut = 50;
	public static int coinsToRestartKnockoutMatch = 50;
	public static int matchesNeedToUpgradeLevel = 10;
	/// <summary>
	/// Indexed by line-up slot: 0 to 4 are the starters, 5 to 9 the substitutes for sale.
	/// </summary>
	public static int[] PlayerPrice = { 0, 0, 0, 0, 0, 50, 75, 100, 125, 150 };

	// tournament constants
	public static int tournamentMatchWinPoints = 2;
	public static int tournamentMatchLosePoints = 0;
	public static int tournamentMatchDrawPoints = 1;

	public static int coinsEarntournamentMatchWin = 30;
	public static int coinsEarntournamentMatchLose = 0;
	public static int coinsEarntournamentMatchDraw = 5;
	public static int coinsEarntournamentWin = 200;

	public static int tournamentMatchNumber = 0;
	public static string tournamentOppenentTeam = string.Empty;
	public static ArrayList tournamentPlayingTeams = new ArrayList();

	// knockout: the opponents' team names, one a match
	public const int knockoutTotalMatches = 3;
	public static int knockoutMatchNumber = 0;
	public static ArrayList knockoutPlayingTeams = new ArrayList();

	// the player's side and the current match
	public static string mySelectedTeam = string.Empty;
	public static string selectedContinent = string.Empty;
	public static int selectedCountry = 0;
	public static int lastCountryUnlocked = 0;
	public static int MapLevelNo = 0;
	public static int neededCoins = 0;
	public static string managerAdvice = string.Empty;
	public static int totalConsecutiveLoses = 0;
	public static int CURRENT_ROUND_NUMBER = 0;
	public static Winner winner = Winner.NONE;
	public static AdRewardStates rewardCurrentState = AdRewardStates.Insufficient;
	public static float PLAYER_PERFORMANCE_VALUE = 0.5f;
	public static ArrayList teamPlayerList = new ArrayList();

	public static bool isfirstTime = true;
	public static bool isEveryPlayVideoSupported = false;
	public static bool isHalfTimeAnimationRunning = false;


	// coins: a new player starts with 100
	public static int getCoins() {
		return PlayerPrefs.GetInt("Coins", 100);
	}

	/// <summary>
	/// Stores the new total; callers pass getCoins() plus or minus the amount.
	/// </summary>
	public static void updateCoins(int coins) {
		PlayerPrefs.SetInt("Coins", coins);
		PlayerPrefs.Save();
	}

	// unlocks: the item name is the PlayerPrefs key, with 1 meaning unlocked
	public static void unlockItem(string item) {
		PlayerPrefs.SetInt(item, 1);
		PlayerPrefs.Save();
	}

	public static bool isItemUnlocked(string item) {
		return PlayerPrefs.GetInt(item, 0) == 1;
	}

	public static void unlockTutorial(string key) {
		PlayerPrefs.SetInt(key, 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The five starters of the line-up are the player's own, so their slots count as unlocked.
	/// </summary>
	public static void unlockPlayers() {
		for (int i = 0; i < 5; i++)
			PlayerPrefs.SetInt("Players" + i, 1);
		PlayerPrefs.Save();
	}

	public static void unLockTournament() {
		PlayerPrefs.SetInt("TournamentUnlocked", 1);
		PlayerPrefs.Save();
	}

	public static bool isTournamentUnlock() {
		return PlayerPrefs.GetInt("TournamentUnlocked", 0) == 1;
	}

	public static void unlockWorldCup() {
		PlayerPrefs.SetInt("WorldCupUnlocked", 1);
		PlayerPrefs.Save();
	}

	public static void lockWorldCup() {
		PlayerPrefs.SetInt("WorldCupUnlocked", 0);
		PlayerPrefs.Save();
	}

	public static bool isWorldcupUnlocked() {
		return PlayerPrefs.GetInt("WorldCupUnlocked", 0) == 1;
	}

	public static void unlockKnockout() {
		PlayerPrefs.SetInt("KnockoutUnlocked", 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Saves the team at index in the continent's list; both callers pass selectedContinent, the
	/// one ControllerScript.getTeamNameInt reads. With no continent chosen, or one without a list,
	/// the team already in mySelectedTeam is saved.
	/// </summary>
	public static void saveMySelectedTeam(string continent, int index) {
		if (!string.IsNullOrEmpty(continent) && ControllerScript.getTeamNameInt(index) != string.Empty)
			mySelectedTeam = ControllerScript.getTeamNameInt(index);
		PlayerPrefs.SetString("MySelectedTeam", mySelectedTeam);
		PlayerPrefs.Save();
	}

	// empty when no team was chosen yet
	public static void loadMySelectedTeam() {
		mySelectedTeam = PlayerPrefs.GetString("MySelectedTeam", string.Empty);
	}

	// playerName is written by HeaderBarListener.UpdateMyName
	public static string getPlayerName() {
		return PlayerPrefs.GetString("playerName", "Player");
	}

	public static int getPlayerAge() {
		return PlayerPrefs.GetInt("playerAge", 18);
	}

	// kits are numbered 1 to 12 (Textures/Uniform/N)
	public static int getMyUniform() {
		return PlayerPrefs.GetInt("MyUniform", 1);
	}

	public static void setMyUniformTexture(int uniform) {
		PlayerPrefs.SetInt("MyUniform", uniform);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The mean skill of the five starters, 0 to 1; loaded into PLAYER_PERFORMANCE_VALUE.
	/// </summary>
	public static float getPerformance() {
		PLAYER_PERFORMANCE_VALUE = PlayerPrefs.GetFloat("PlayerPerformance", 0.5f);
		return PLAYER_PERFORMANCE_VALUE;
	}

	public static void setPerformance() {
		PlayerPrefs.SetFloat("PlayerPerformance", PLAYER_PERFORMANCE_VALUE);
		PlayerPrefs.Save();
	}


	/// <summary>
	/// Nothing is written unless at least two teams exist, so an empty or cleared tournament never
	/// overwrites the stored save.
	/// </summary>
	public static void SavetournamentStaticVariablesValue() {
		if (tournamentPlayingTeams.Count > 1) {
			PlayerPrefs.SetInt("tournamentSave", 1);
			PlayerPrefs.SetInt("tournamentMatchNumber", tournamentMatchNumber);
			GameStorage.Save(tournamentPlayingTeams);
			PlayerPrefs.Save();
		}
	}

	// With no valid save the in-memory values are kept.
	public static void LoadtournamentStaticVariablesValue() {
		if (PlayerPrefs.GetInt("tournamentSave", 0) == 1) {
			tournamentPlayingTeams.Clear();
			tournamentMatchNumber = PlayerPrefs.GetInt("tournamentMatchNumber", 0);
			GameStorage.Load();
		}
	}

	/// <summary>
	/// Clears memory and PlayerPrefs and relocks the mode; unlike the world cup it stays on the
	/// current screen, so callers choose where to go next.
	/// </summary>
	public static void tournamentQuitAndResetStaticVariables() {
		tournamentPlayingTeams.Clear();
		tournamentMatchNumber = 0;
		tournamentOppenentTeam = string.Empty;

		PlayerPrefs.SetInt("tournamentSave", 0);
		PlayerPrefs.SetInt("tournamentMatchNumber", 0);
		PlayerPrefs.SetInt("TournamentUnlocked", 0);
	}


	public static void SaveKnockoutStaticVariablesValue() {
		PlayerPrefs.SetInt("knockoutSave", 1);
		PlayerPrefs.SetInt("knockoutMatchNumber", knockoutMatchNumber);
		for (int i = 0; i < knockoutPlayingTeams.Count; i++)
			PlayerPrefs.SetString("knockoutTeam" + i, knockoutPlayingTeams[i].ToString());
		PlayerPrefs.Save();
	}

	// With no valid save the in-memory values are kept.
	public static void LoadKnockoutStaticVariablesValue() {
		if (PlayerPrefs.GetInt("knockoutSave", 0) == 1) {
			knockoutPlayingTeams.Clear();
			knockoutMatchNumber = PlayerPrefs.GetInt("knockoutMatchNumber", 0);
			for (int i = 0; i < knockoutTotalMatches; i++)
				knockoutPlayingTeams.Add(PlayerPrefs.GetString("knockoutTeam" + i, string.Empty));
		}
	}

	// Clears memory and PlayerPrefs; the caller picks the next screen.
	public static void KnockoutQuitAndResetStaticVariables() {
		knockoutPlayingTeams.Clear();
		knockoutMatchNumber = 0;

		PlayerPrefs.SetInt("knockoutSave", 0);
		PlayerPrefs.SetInt("knockoutMatchNumber", 0);
		for (int i = 0; i < knockoutTotalMatches; i++)
			PlayerPrefs.DeleteKey("knockoutTeam" + i);
	}

}
