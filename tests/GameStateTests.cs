/*
 * Checks that saved game state survives a restart and that the reset calls clear it. The state
 * covered is coins, unlocks, the chosen team, knockout and tournament progress, the player list
 * and achievements. Each test starts from the clean folder and cleared statics that GameTest sets
 * up. Restart only makes PlayerPrefs read its file again, so a value passes only if it was written
 * out. Tests clear the in-memory copy before Restart, so that a load which did nothing cannot
 * still pass.
 */
using System.Collections;
using System.Runtime.Serialization;
using UnityEngine;
using Xunit;

public class GameStateTests : GameTest
{
	[Fact]
	public void CoinsAreSpentAndEarnedAndSurviveARestart()
	{
		int start = GameConstants.getCoins();
		GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.CoinsEarnQuickMatchWin);
		GameConstants.updateCoins(GameConstants.getCoins() - 5);
		Restart();
		// Example: with start 0 the expected value is CoinsEarnQuickMatchWin − 5, and it must come
		// back from the saved prefs.
		Assert.Equal(start + GameConstants.CoinsEarnQuickMatchWin - 5, GameConstants.getCoins());
	}

	[Fact]
	public void ItemsAndModesUnlockAndLockAgain()
	{
		// The item key is the continent name, the separator, then the index, 1 here.
		string team = GameConstants.AFRICAN_Continent + GameConstants.UNDER_SCOURE + 1;
		Assert.False(GameConstants.isItemUnlocked(team));
		GameConstants.unlockItem(team);
		GameConstants.unlockWorldCup();
		GameConstants.unLockTournament();
		Restart();
		Assert.True(GameConstants.isItemUnlocked(team));
		Assert.True(GameConstants.isWorldcupUnlocked());
		// These locks and resets are checked without a restart, so they must take effect in
		// memory.
		GameConstants.lockWorldCup();
		GameConstants.tournamentQuitAndResetStaticVariables();
		Assert.False(GameConstants.isWorldcupUnlocked());
		Assert.False(GameConstants.isTournamentUnlock());
	}

	[Fact]
	public void TheTeamIsSavedAsContinentAndIndexAndLoadedBack()
	{
		GameConstants.selectedContinent = GameConstants.EUROPEAN_Continent;
		GameConstants.saveMySelectedTeam(GameConstants.selectedContinent, 2);
		Assert.Equal(ControllerScript.EuropianTeams[2], GameConstants.mySelectedTeam);
		// The team is cleared so that the later match can only come from loadMySelectedTeam.
		GameConstants.mySelectedTeam = string.Empty;
		Restart();
		GameConstants.loadMySelectedTeam();
		Assert.Equal(ControllerScript.EuropianTeams[2], GameConstants.mySelectedTeam);
	}

	[Fact]
	public void KnockoutStateIsSavedLoadedAndReset()
	{
		GameConstants.knockoutPlayingTeams.AddRange(new[] { "RCK", "BUL", "WAR" });
		GameConstants.knockoutMatchNumber = 2;
		GameConstants.SaveKnockoutStaticVariablesValue();
		GameConstants.knockoutPlayingTeams.Clear();
		GameConstants.knockoutMatchNumber = 0;
		Restart();
		GameConstants.LoadKnockoutStaticVariablesValue();
		Assert.Equal(new object[] { "RCK", "BUL", "WAR" }, GameConstants.knockoutPlayingTeams.ToArray());
		Assert.Equal(2, GameConstants.knockoutMatchNumber);

		// Loading after the reset must give an empty list and 0. This shows the reset clears the
		// saved values as well as memory.
		GameConstants.KnockoutQuitAndResetStaticVariables();
		GameConstants.LoadKnockoutStaticVariablesValue();
		Assert.Empty(GameConstants.knockoutPlayingTeams);
		Assert.Equal(0, GameConstants.knockoutMatchNumber);
	}

	[Fact]
	public void TournamentTeamsGoThroughGameStorageFilesAndReset()
	{
		GameConstants.tournamentPlayingTeams.Add(new tournamentTeam("RCK", 4, 2, true, 2, 0, 0, true));
		GameConstants.tournamentPlayingTeams.Add(new tournamentTeam("BUL", 1, 2, false, 0, 1, 1, false));
		GameConstants.tournamentMatchNumber = 2;
		GameConstants.SavetournamentStaticVariablesValue();
		// Tournament progress is kept in a file in the data folder, not only in PlayerPrefs.
		Assert.True(System.IO.File.Exists(Application.persistentDataPath + "/playerInfo.dat"));
		GameConstants.tournamentPlayingTeams.Clear();
		GameConstants.tournamentMatchNumber = 0;
		Restart();
		GameConstants.LoadtournamentStaticVariablesValue();
		Assert.Equal(2, GameConstants.tournamentMatchNumber);
		tournamentTeam first = (tournamentTeam)GameConstants.tournamentPlayingTeams[0];
		Assert.Equal("RCK", first.name);
		Assert.Equal(4, first.pointss);

		GameConstants.tournamentQuitAndResetStaticVariables();
		GameConstants.LoadtournamentStaticVariablesValue();
		Assert.Empty(GameConstants.tournamentPlayingTeams);
	}

	[Fact]
	public void ASingleTeamTournamentDoesNotOverwriteTheSave()
	{
		GameConstants.tournamentPlayingTeams.Add(new tournamentTeam("RCK", 0, 0, true, 0, 0, 0, false));
		GameConstants.SavetournamentStaticVariablesValue();
		// With a single team the save writes no file.
		Assert.False(System.IO.File.Exists(Application.persistentDataPath + "/playerInfo.dat"));
	}

	[Fact]
	public void ThePlayerListIsSavedAndLoadedThroughTheBinder()
	{
		var list = new ArrayList { new TeamManagement("01", "A", 0.5f, 0.6f, 0.7f, 0.8f), new TeamManagement("03", "B", 0.1f, 0.2f, 0.3f, 0.4f) };
		PlayerListStorage.plistSave(list);
		// A fresh list makes sure the count of 2 comes from plistLoad.
		GameConstants.teamPlayerList = new ArrayList();
		PlayerListStorage.plistLoad();
		Assert.Equal(2, GameConstants.teamPlayerList.Count);
		TeamManagement b = (TeamManagement)GameConstants.teamPlayerList[1];
		Assert.Equal("03", b.ShirtNumber);
		Assert.Equal(0.4f, b.BallControl);
	}

	[Fact]
	public void TheLineUpOpenedAgainKeepsAndSavesTenPlayers()
	{
		// Boot marks the guide done and picks European team 0. Leaving the line-up with Back and
		// reopening it checks that the list stays at ten.
		Boot();
		Tap("Play");
		Tap("QuickGame");
		Tap("Stadiums/1");
		Tap("TeamUpgrade");
		Tap("Back");
		Tap("TeamUpgrade");
		Assert.Equal(10, GameConstants.teamPlayerList.Count);
		PlayerListStorage.plistLoad();
		Assert.Equal(10, GameConstants.teamPlayerList.Count);
	}

	[Fact]
	public void ThePlayerListBinderRefusesForeignTypes()
	{
		// System.Version is not a game type, so loading it must throw instead of restoring it.
		PlayerListStorage.plistSave(new ArrayList { new System.Version(1, 2) });
		Assert.Throws<SerializationException>(() => PlayerListStorage.plistLoad());
	}

	[Fact]
	public void AnAchievementUnlockRaisesTheLevelOnce()
	{
		Assert.False(AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.MAKE7GOALS));
		AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.MAKE7GOALS);
		Restart();
		Assert.True(AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.MAKE7GOALS));
		// One unlock takes the level from 1 to 2, and the unlocked count is 1 after the restart.
		Assert.Equal(2, AchievementManager.getPlayerLevel());
		Assert.Equal(1, AchievementManager.getTotalNumberOfAchievementsUnlocked());
	}
}
