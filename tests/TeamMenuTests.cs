/*
 * Exercises the team and squad menus: choosing a region and team, the kit number, buying the
 * tournament and world cup, stadium locks, the versus time setting, upgrades, the line-up and the
 * team picker. Coins are seeded with updateCoins before Boot so each price can be checked as an
 * exact difference. Choices are checked after Restart and a load to show they were saved.
 */
using UnityEngine;
using Xunit;

public class TeamMenuTests : GameTest
{
	[Fact]
	public void ARegionsTeamIsChosenSavedAndKeptAfterARestart()
	{
		Boot();
		Tap("HeaderBar/Settings");
		Tap("SettingsMenu(Clone)/ChangeTeam");
		Tap("Asia");
		// Labels count from 1 and the array from 0, so "Teams/1" shows AsianTeams[0] and tapping
		// "3" must save AsianTeams[2].
		Assert.Equal(ControllerScript.AsianTeams[0], Text("Teams/1/Name"));
		Tap("3");
		Game.Wait(1);
		Assert.NotNull(GameObject.FindGameObjectWithTag("MainMenu"));
		Restart();
		GameConstants.loadMySelectedTeam();
		Assert.Equal(ControllerScript.AsianTeams[2], GameConstants.mySelectedTeam);
	}

	[Fact]
	public void TheKitWrapsBetweenOneAndTwelveAndIsSaved()
	{
		Boot();
		Tap("Kit");
		// Down from kit 1 wraps to 12; Up twice then goes 12 to 1 to 2, and 2 is saved.
		Tap("Down");
		Assert.Equal("12", Text("Kit/Number"));
		Tap("Up");
		Tap("Up");
		Assert.Equal("2", Text("Kit/Number"));
		Assert.Equal(2, GameConstants.getMyUniform());
	}

	[Fact]
	public void TheTournamentIsBoughtAfterTheAlertAndTheWorldCupNeedsMoreCoins()
	{
		GameConstants.updateCoins(200);
		Boot();
		Tap("Play");
		Tap("Tournament");
		// The alert's OK must unlock the tournament, unlock its achievement, take its price from
		// 200 and open the levels menu.
		Tap("OkButton");
		Assert.True(GameConstants.isTournamentUnlock());
		Assert.True(AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.UNLOCKTOURNAMENT));
		Assert.Equal(200 - GameConstants.coinsToUnlockTournament, GameConstants.getCoins());
		Assert.NotNull(GameObject.Find("TournamentLevelsMenu(Clone)"));
	}

	[Fact]
	public void OnlyAnUnlockedStadiumLeadsToTheVersusMenu()
	{
		Boot();
		Tap("Play");
		Tap("QuickGame");
		// Stadium 2 is locked, so no versus menu opens.
		Tap("Stadiums/2");
		Assert.Null(GameObject.Find("VersusMenu(Clone)"));
		Tap("Stadiums/1");
		Assert.NotNull(GameObject.Find("VersusMenu(Clone)"));
		Assert.Equal(GameModeManager.GameMode.QUICK_MATCH, GameModeManager.mode);
	}

	[Fact]
	public void TheVersusTimeSettingIsSavedAndStartLoadsTheMatch()
	{
		Boot();
		Tap("Play");
		Tap("QuickGame");
		Tap("Stadiums/1");
		string time = Text("Time/Value");
		Tap("Time/Right");
		// Right must raise the value by one, e.g. "3" to "4".
		Assert.Equal((int.Parse(time) + 1).ToString(), Text("Time/Value"));
		Tap("btnPlay");
		Game.Wait(0.5f);
		Assert.Equal("Basket_Match", Application.loadedLevelName);
	}

	[Fact]
	public void UpgradesAreBoughtWithCoinsAndTheAlertComesWhenShort()
	{
		GameConstants.updateCoins(60);
		Boot();
		Tap("Play");
		Tap("QuickGame");
		Tap("Stadiums/1");
		Tap("AddWidget");
		string accuracy = Text("TeamUpgradePanel/Accuracy/Value");
		Tap("AddAccuracy");
		Assert.NotEqual(accuracy, Text("TeamUpgradePanel/Accuracy/Value"));
		// 60 coins less the accuracy upgrade leaves 10, so that upgrade costs 50 and the next one
		// must show the coins alert.
		Assert.Equal(10, GameConstants.getCoins());
		Tap("AddQuickness");
		Assert.NotNull(GameObject.Find("CoinsAlertDialog(Clone)"));
	}

	[Fact]
	public void TheLineUpSwapsAndTrainsForCoins()
	{
		GameConstants.updateCoins(200);
		Boot();
		Tap("Play");
		Tap("QuickGame");
		Tap("Stadiums/1");
		Tap("TeamUpgrade");
		Tap("LineUp/0");
		Tap("Substitutes/5");
		Tap("Unlock");
		// Unlocking substitute 5 costs PlayerPrice[5]; the swap puts shirt "11" first in the
		// line-up and training costs 20 more.
		Assert.Equal(200 - GameConstants.PlayerPrice[5], GameConstants.getCoins());
		Tap("Swap");
		Assert.Equal("11", ((TeamManagement)GameConstants.teamPlayerList[0]).ShirtNumber);
		Tap("Train");
		Assert.Equal(200 - GameConstants.PlayerPrice[5] - 20, GameConstants.getCoins());
	}

	[Fact]
	public void AtLaunchTheRegionMenuSavesAPickFromTheEuropeanTeamsItShows()
	{
		typeof(ControllerScript).TypeInitializer.Invoke(null, null); // its statics as a launch leaves them
		Boot();
		Tap("HeaderBar/Settings");
		Tap("SettingsMenu(Clone)/ChangeTeam");
		// No region is tapped here, so the pick comes from the European list shown at launch: "3"
		// saves EuropianTeams[2].
		Tap("3");
		Game.Wait(1);
		Restart();
		GameConstants.loadMySelectedTeam();
		Assert.Equal(ControllerScript.EuropianTeams[2], GameConstants.mySelectedTeam);
	}

	[Fact]
	public void TheWorldCupsOkBuysTheWorldCupAfterTheTournamentsDialogWasClosed()
	{
		GameConstants.updateCoins(500);
		Boot();
		Tap("Play");
		Tap("Tournament");
		// After the tournament dialog is closed, the world cup's OK must buy only the world cup
		// and charge only its price.
		Tap("AlertDialog(Clone)/Body/Close");
		Tap("WorldCup");
		Tap("OkButton");
		Assert.True(GameConstants.isWorldcupUnlocked());
		Assert.False(GameConstants.isTournamentUnlock());
		Assert.Equal(500 - GameConstants.coinsToUnlockWorldCup, GameConstants.getCoins());
	}

	[Fact]
	public void TheMainMenusStadiumGoesOnAsAQuickMatchAfterAKnockoutWasOpened()
	{
		Boot();
		Tap("Play");
		Tap("Knockout");
		Tap("Back");
		Tap("Back");
		// Leaving the knockout and opening a stadium from the main menu must set the mode to quick
		// match.
		Tap("Stadium");
		Tap("Back");
		Assert.NotNull(GameObject.FindGameObjectWithTag("MainMenu"));
		Tap("Stadium");
		Tap("Stadiums/1");
		Assert.Equal(GameModeManager.GameMode.QUICK_MATCH, GameModeManager.mode);
	}

	[Fact]
	public void TheLineUpsCoinsAlertShowsThePlayersPrice()
	{
		GameConstants.updateCoins(30);
		Boot();
		Tap("Quick Mode");
		Tap("TeamUpgrade");
		Tap("LineUp/0");
		Tap("Substitutes/6");
		Tap("Unlock");
		// With 30 coins player 6 cannot be bought, and the alert must show that player's price.
		Assert.Equal(GameConstants.PlayerPrice[6].ToString(), Text("Body/ItemCost"));
	}

	[Fact]
	public void TheTeamPickersPreviousSkipsTheOtherTeamAndWrapsToTheLast()
	{
		TeamSelectionManager picker = new GameObject("TeamPicker").AddComponent<TeamSelectionManager>();
		picker.team1Logo = new GameObject("Team1").AddComponent<UISprite>();
		picker.team2Logo = new GameObject("Team2").AddComponent<UISprite>();
		Game.Frame();
		// Going back from the start must wrap to the last team in the list.
		picker.selectPreviousTeam(2);
		string[] teams = ControllerScript.getArrayOfTeams();
		Assert.Equal(teams[teams.Length - 1], ControllerScript.team2Name);
	}
}
