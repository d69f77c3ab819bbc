/*
 * Covers the game modes reached from the main menu: knockout, tournament, the world map, story,
 * the level map and the world cup group stage. OpenKnockout boots and opens the knockout menu;
 * OpenSavedKnockout first saves a run at a chosen round so the menu opens there.
 * PlayFromTheVersusMenu sets the time setting and starts the match from the versus menu. Progress
 * lives in statics of GameConstants and related classes and is checked directly, or after Restart
 * and a load to show it was saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ModeTests : GameTest
{
	static void PlayFromTheVersusMenu()
	{
		PlayerPrefs.SetInt("GamePlayTimeCounter", 1);
		Tap("btnPlay");
		Game.Wait(0.5f);
	}

	static void OpenKnockout()
	{
		Boot();
		Tap("Play");
		Tap("Knockout");
	}

	/// <summary>A run saved at that round, then the bracket opened as a returning player does.</summary>
	static void OpenSavedKnockout(int round)
	{
		// Three team codes and a round are saved before Boot; round 1 opens as the semi-final and
		// round 2 as the final.
		GameConstants.knockoutPlayingTeams.AddRange(new[] { "RCK", "BUL", "WAR" });
		GameConstants.knockoutMatchNumber = round;
		GameConstants.SaveKnockoutStaticVariablesValue();
		OpenKnockout();
	}

	[Fact]
	public void AKnockoutWinMovesToTheNextRoundAndReopensTheBracket()
	{
		OpenKnockout();
		Assert.Equal("First Round", Text("Items/Title"));
		// The opponent is read from the bracket's first match, and the versus menu must show the
		// same name.
		string opponent = Sprite("Items/Match1");
		Tap("Items/Next");
		Tap("Stadiums/1");
		Assert.Equal(opponent, Text("Opponent/Name"));
		PlayFromTheVersusMenu();
		PlayToTheEnd(defend: true, "MatchEndMenu_Knockout(Clone)");
		Tap("NextMatch");
		Game.Wait(0.5f);
		Assert.Equal("Semi Final", Text("Items/Title"));
		Restart();
		// The static is zeroed so that only loading can bring back the saved round 1.
		GameConstants.knockoutMatchNumber = 0;
		GameConstants.LoadKnockoutStaticVariablesValue();
		Assert.Equal(1, GameConstants.knockoutMatchNumber);
	}

	[Fact]
	public void AKnockoutLossEndsTheRun()
	{
		OpenKnockout();
		Tap("Items/Next");
		Tap("Stadiums/1");
		PlayFromTheVersusMenu();
		PlayToTheEnd(defend: false, "MatchEndMenu_Knockout(Clone)");
		// A loss must hide NextMatch, clear the playing teams and reset the saved knockout flag to
		// 0.
		Assert.Null(Game.Find("NextMatch"));
		Assert.Empty(GameConstants.knockoutPlayingTeams);
		Assert.Equal(0, PlayerPrefs.GetInt("knockoutSave"));
	}

	[Fact]
	public void TheGameModeManagerLoadsTheSavedKnockoutWhenItStarts()
	{
		GameConstants.knockoutPlayingTeams.AddRange(new[] { "RCK", "BUL", "WAR" });
		GameConstants.knockoutMatchNumber = 1;
		GameConstants.SaveKnockoutStaticVariablesValue();
		// The statics are cleared after saving, so the values seen after the first frame can only
		// come from GameModeManager loading them.
		GameConstants.knockoutPlayingTeams.Clear();
		GameConstants.knockoutMatchNumber = 0;
		new GameObject("GameModeManager").AddComponent<GameModeManager>();
		Game.Frame();
		Assert.Equal(1, GameConstants.knockoutMatchNumber);
		Assert.Equal(3, GameConstants.knockoutPlayingTeams.Count);
	}

	[Fact]
	public void WinningTheKnockoutFinalPaysThePrize()
	{
		OpenSavedKnockout(2);
		Assert.Equal("Final", Text("Items/Title"));
		Tap("Items/Next");
		Tap("Stadiums/1");
		int coins = GameConstants.getCoins();
		PlayFromTheVersusMenu();
		PlayToTheEnd(defend: true, "MatchEndMenu_Knockout(Clone)");
		Assert.NotNull(GameObject.Find("VictoryMenu(Clone)"));
		// Winning the final must add exactly the knockout prize to the balance taken before the
		// match.
		Assert.Equal(coins + koGameConstants.coinsToWinSuddenDeathTournament, GameConstants.getCoins());
	}

	[Fact]
	public void ATournamentMatchGivesPointsToBothSidesAndSimulatesTheOthers()
	{
		GameConstants.unLockTournament();
		Boot();
		Tap("Play");
		Tap("Tournament");
		// Opening the tournament must fill the table with 10 teams.
		Assert.Equal(10, GameConstants.tournamentPlayingTeams.Count);
		Tap("TournamentLevelsMenu(Clone)/Next");
		PlayFromTheVersusMenu();
		PlayToTheEnd(defend: true, "MatchEndMenu_Tournament(Clone)");
		var teams = GameConstants.tournamentPlayingTeams.Cast<tournamentTeam>().ToList();
		// The user's team must have one win and exactly the win points.
		Assert.Equal(GameConstants.tournamentMatchWinPoints, teams.Single(t => t.name == GameConstants.mySelectedTeam).pointss);
		Assert.Equal(1, teams.Single(t => t.name == GameConstants.mySelectedTeam).win);
		// More than one team having points shows that the other matches were simulated.
		Assert.True(teams.Count(t => t.pointss > 0) > 1);
		// The table equals its own ascending sort, so teams are kept lowest points first.
		Assert.Equal(teams.Select(t => t.pointss).OrderBy(p => p), teams.Select(t => t.pointss));
		Assert.Equal(1, GameConstants.tournamentMatchNumber);
	}

	[Fact]
	public void TheWorldMapOpensTeamsInOrderAndALockedContinentAlerts()
	{
		GameConstants.unlockWorldCup();
		Boot();
		Tap("Play");
		Tap("WorldCup");
		Assert.NotNull(Shown("Continents/Africa/Lock"));
		Tap("Continents/Africa");
		Assert.NotNull(GameObject.Find("AlertDialog(Clone)"));
		Tap("AlertDialog(Clone)/Body/Close");
		Tap("Continents/America");
		// Team 1 is still locked: its price of 50 coins is set and no versus menu opens.
		Tap("Countries/1");
		Assert.Equal(50, GameConstants.neededCoins);
		Assert.Null(GameObject.Find("VersusMenu(Clone)"));
		Tap("Countries/0");
		PlayFromTheVersusMenu();
		PlayToTheEnd(defend: true, "MatchEndMenu_Quick(Clone)");
		// Team keys are the continent, UNDER_SCOURE and an index; winning with team 0 unlocks
		// index 1 only, not 2.
		Assert.True(GameConstants.isItemUnlocked(GameConstants.AMERICAN_Continent + GameConstants.UNDER_SCOURE + 1));
		Assert.False(GameConstants.isItemUnlocked(GameConstants.AMERICAN_Continent + GameConstants.UNDER_SCOURE + 2));
	}

	[Fact]
	public void AStoryWinTicksTheLevelAndOpensTheNext()
	{
		Boot();
		Tap("Story");
		// The second story level starts locked.
		Assert.NotNull(Shown("StoryModeMenu(Clone)/1/Lock"));
		Tap("StoryModeMenu(Clone)/0");
		Assert.Null(Game.Find("SubStoryMenu(Clone)/1"));
		Tap("SubStoryMenu(Clone)/0");
		PlayFromTheVersusMenu();
		PlayToTheEnd(defend: true, "MatchEndMenu_Quick(Clone)");
		StoryModeConstants.storyNumber = 0;
		Assert.True(StoryModeConstants.isLevelUnlocked(0));
		Assert.False(StoryModeConstants.isLevelUnlocked(1));
	}

	[Fact]
	public void BackTappedTwiceAfterTheWorldCupResetsItOnce()
	{
		Boot();
		GameObject screen = new GameObject("wcGroupStage");
		screen.SetActive(false); // its labels are not there, so it does not start
		wcGroupStage stage = screen.AddComponent<wcGroupStage>();
		wcGameConstants.wcknockoutMatch = 3;
		// Two back clicks in a row, then one OK, must load the main menu once.
		stage.backButtonClicked();
		stage.backButtonClicked();
		int menuLoads = 0;
		// The callback counts each load of the main menu scene.
		Engine.RegisterScene("MainMenuScene", () => menuLoads++);
		Tap("OkButton");
		Assert.Equal(1, menuLoads);
	}

	[Fact]
	public void TheLevelMapOpensTheVersusMenuOnlyForAReachedLevel()
	{
		Boot();
		Tap("Map");
		// Level 3 is not reached, so no versus menu opens; Level 1 sets MapLevelNo to 1 and opens
		// it.
		Tap("Level3");
		Assert.Null(GameObject.Find("VersusMenu(Clone)"));
		Tap("Level1");
		Assert.Equal(1, GameConstants.MapLevelNo);
		Assert.NotNull(GameObject.Find("VersusMenu(Clone)"));
	}

	[Fact]
	public void TheWorldMapsVideoOpensTheNextTeam()
	{
		GameConstants.unlockWorldCup();
		Boot();
		Tap("Play");
		Tap("WorldCup");
		Tap("Continents/America");
		// The video must unlock team 1 and move the video button to team 2.
		Tap("WatchVideo");
		Assert.True(GameConstants.isItemUnlocked(GameConstants.AMERICAN_Continent + GameConstants.UNDER_SCOURE + 1));
		Assert.NotNull(Game.Find("Countries/2/WatchVideo"));
	}

	[Fact]
	public void TheWorldMapsListDrawnAgainShowsTheUnlockedTeamsAndItsVideoOpensTheNext()
	{
		GameConstants.unlockWorldCup();
		Boot();
		Tap("Play");
		Tap("WorldCup");
		Tap("Continents/America");
		// Team 1 is unlocked directly and the list redrawn; locks for teams 0 and 1 must then be
		// hidden and team 2's shown.
		GameConstants.unlockItem(GameConstants.AMERICAN_Continent + GameConstants.UNDER_SCOURE + 1);
		WorldMapMenuListener.share.SelectContinentAgain(GameConstants.AMERICAN_Continent);
		Assert.Equal(new[] { false, false, true }, WorldMapMenuListener.share.teamLocks.Take(3).Select(l => l.activeSelf));
		Tap("WatchVideo");
		Assert.True(GameConstants.isItemUnlocked(GameConstants.AMERICAN_Continent + GameConstants.UNDER_SCOURE + 2));
	}

	[Fact]
	public void TheKnockoutOpponentsStrengthFollowsTheRound()
	{
		OpenSavedKnockout(1);
		Tap("Items/Next");
		Tap("Stadiums/1");
		Assert.Equal("60%", Text("Opponent/Defense/Value")); // the semi-final's tier; the first round's gives 70%
	}

	[Fact]
	public void EndMatchInAWorldMapMatchReturnsToTheMainMenu()
	{
		GameConstants.unlockWorldCup();
		Boot();
		Tap("Play");
		Tap("WorldCup");
		Tap("Continents/America");
		Tap("Countries/0");
		PlayFromTheVersusMenu();
		// Ending a world map match from the pause menu must return to the main menu scene.
		Tap("Pause");
		Tap("EndMatch");
		Game.Wait(0.5f);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}
}
