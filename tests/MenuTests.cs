/*
 * Checks the menus from boot onward: loading, music, the header bar, the tutorial guide, settings,
 * achievements, the store, coins alerts, opening links and the shared alert dialog. Tests tap
 * objects by name path and read labels through Text and Sprite. Calls to the platform are seen
 * only as printed lines captured by Printed, so payment, link and exit checks match text. A
 * Restart followed by a read checks that a value was saved and not only kept in a static. The
 * alert tests use AlertDialogManager's static events and flags, which stay set for every dialog
 * opened afterwards.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void BootShowsLoadingThenMainMenuWithMusicAndHeaderAndEscapeQuits()
	{
		Boot();
		Assert.NotNull(GameObject.Find("LoadingMenu(Clone)"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("MainMenu"));
		// The header's coin label must equal the saved coin count written as plain digits.
		Assert.Equal(GameConstants.getCoins().ToString(), Text("HeaderBar/Coins"));
		Assert.True(MenuMusicController.instance.GetComponent<AudioSource>().isPlaying);
		// Five seconds is long enough for the loading menu to close, which the next line checks.
		Game.Wait(5);
		Assert.Null(GameObject.Find("LoadingMenu(Clone)"));
		// Escape on the main menu must print the exit call and mark the application as quitting.
		string printed = Printed(() => { Input.PressKey(KeyCode.Escape); Game.Frame(); });
		Assert.Contains("[android] on_app_exit", printed);
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void TheStartTypesTheNameShowsTheMusicAndSavesWhenTheInputEnds()
	{
		// The guide key and a saved team are written first so that start-up finds the guide done
		// and a team chosen.
		PlayerPrefs.SetInt("TutorialGuide", 1);
		GameConstants.saveMySelectedTeam(GameConstants.EUROPEAN_Continent, 0);
		var old = Console.In;
		// Each line of this input is one command for Game.Main; the final "show" prints the scene
		// listing that the two Contains checks read.
		Console.SetIn(new StringReader("wait 1\ntap Name\ntype Name Jordan\ntap SaveName\nshow\n"));
		string printed;
		// Console.In is restored in finally so a failing run does not leave the script as input
		// for later tests.
		try { printed = Printed(Game.Main); } finally { Console.SetIn(old); }
		Assert.Contains("MenuMusic  playing=MenuLoop", printed);
		Assert.Contains("HeaderMenu(Clone)/Jordan/Name  [tap] \"Jordan\"", printed);
		// Reading the name after Restart proves it was saved when the input ended, not only shown.
		Restart();
		Assert.Equal("Jordan", GameConstants.getPlayerName());
	}

	[Fact]
	public void TheGuideLeadsANewPlayerStepByStepAndEndsAtTheUpgradeOk()
	{
		Boot(guideDone: false);
		Assert.NotNull(GameObject.FindGameObjectWithTag("TutorGuide"));
		// Quick Mode is absent until a team is chosen, since the guide opens steps one at a time.
		Assert.Null(Game.Find("Quick Mode"));
		Tap("ChangeTeam");
		Tap("SettingsMenu(Clone)/ChangeTeam");
		Tap("Europe");
		Tap("3");
		Game.Wait(1);
		Tap("Quick Mode");
		Tap("AddWidget");
		// AddQuickness is not offered until the accuracy step is done.
		Assert.Null(Game.Find("AddQuickness"));
		Tap("AddAccuracy");
		Game.Wait(2);
		Tap("AddQuickness");
		Tap("WatchVideo");
		Tap("CoinsAlertDialog(Clone)/Body/Close");
		Tap("AddQuickness");
		Game.Wait(2);
		Tap("TeamUpgradePanel/Ok");
		// Finishing the guide must write the guide key and remove the guide object.
		Assert.True(PlayerPrefs.HasKey("TutorialGuide"));
		Assert.Null(GameObject.FindGameObjectWithTag("TutorGuide"));
		Assert.NotNull(Game.Find("btnPlay"));
	}

	[Fact]
	public void SettingsTogglesPersistAndResetGoesThroughTheAlert()
	{
		Boot();
		Tap("HeaderBar/Settings");
		Tap("Music");
		Assert.False(ControllerScript.isSoundOn());
		Assert.False(MenuMusicController.instance.GetComponent<AudioSource>().isPlaying);
		Tap("AutoReplay");
		Assert.True(ControllerScript.isAutoReplayEnabled());
		// Knockout progress is seeded directly so the reset has something to clear.
		GameConstants.knockoutMatchNumber = 2;
		GameConstants.knockoutPlayingTeams.Add("RCK");
		Tap("ResetKnockout");
		// The reset only happens once the alert's OK is tapped.
		Tap("OkButton");
		Assert.Empty(GameConstants.knockoutPlayingTeams);
		Tap("SettingsMenu(Clone)/Close");
		// After Restart the sound setting must still be off, proving the toggle was saved.
		Restart();
		Assert.False(ControllerScript.isSoundOn());
	}

	[Fact]
	public void AchievementsShowMatchesAndTheCoinAchievement()
	{
		// The data is seeded before Boot so the achievements menu reads it when it opens: 1000
		// coins tick Earn1000Coins, and 4 played with 1 won fill the counters.
		GameConstants.updateCoins(1000);
		for (int i = 0; i < 4; i++) ControllerScript.recordAMatchComplete();
		ControllerScript.recordAMatchWon();
		Boot();
		Tap("Achievements");
		Game.Wait(2);
		Assert.Equal("IconTick", Sprite("Earn1000Coins"));
		Assert.Equal("4", Text("MatchesPlayed"));
		Assert.Equal("1", Text("MatchesWon"));
		Tap("Back");
		Assert.NotNull(GameObject.FindGameObjectWithTag("MainMenu"));
	}

	[Fact]
	public void StorePacksGoToPaymentWhichAnswersUnpaid()
	{
		Boot();
		int coins = GameConstants.getCoins();
		Tap("MainMenu(Clone)/Store");
		// The pack tap must print a payment request for its key; the balance stays the same
		// because payment answers unpaid.
		string printed = Printed(() => Tap("TrunkOfCoins"));
		Assert.Contains("do_pay " + AndroidNativeConstants.INAPPKEY_TRUNK_OF_COINS, printed);
		Assert.Equal(coins, GameConstants.getCoins());
		Tap("StoreMenu(Clone)/Close");
		Assert.Null(GameObject.FindGameObjectWithTag("StoreMenu"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("MainMenu"));
	}

	[Fact]
	public void TheCoinsAlertShowsTheShortfallAndAVideoPaysTwenty()
	{
		GameConstants.updateCoins(100);
		Boot();
		Tap("Play");
		Tap("WorldCup");
		string before = Text("Body/Description");
		// The description starts with the shortfall and a space, e.g. the World Cup price minus
		// 100.
		Assert.StartsWith((GameConstants.coinsToUnlockWorldCup - 100) + " ", before);
		Tap("WatchVideo");
		// One video adds 20 coins, 100 to 120, and the shortfall shown drops by the same 20.
		Assert.Equal(120, GameConstants.getCoins());
		Assert.StartsWith((GameConstants.coinsToUnlockWorldCup - 120) + " ", Text("Body/Description"));
	}

	[Fact]
	public void HeaderRateUsOpensTheStorePageAndRecordsIt()
	{
		Boot();
		string printed = Printed(() => Tap("HeaderBar/RateUs"));
		Assert.Contains("[open url]", printed);
		Assert.True(ControllerScript.hasUserRatedApp());
	}

	[Fact]
	public void TheFacebookPageOpensInTheAppOnlyWhenItIsInstalled()
	{
		Boot();
		Assert.DoesNotContain("fb://", Printed(() => Tap("HeaderBar/Facebook")));
		System.Environment.SetEnvironmentVariable("GAME_ANDROID_PACKAGES", "com.facebook.katana");
		try { Assert.Contains("[open url] fb://", Printed(() => Tap("HeaderBar/Facebook"))); }
		finally { System.Environment.SetEnvironmentVariable("GAME_ANDROID_PACKAGES", null); }
	}

	[Fact]
	public void ASettingsResetDoesNotRunAgainOnALaterAlert()
	{
		Boot();
		Tap("HeaderBar/Settings");
		Tap("ResetKnockout");
		Tap("OkButton");
		Tap("SettingsMenu(Clone)/Close");
		// After a confirmed reset, a later alert's OK must not run the reset again, so the value
		// set here must stay 1.
		GameConstants.knockoutMatchNumber = 1;
		Tap("Achievements");
		Tap("Help");
		Tap("OkButton");
		Assert.Equal(1, GameConstants.knockoutMatchNumber);
	}

	[Fact]
	public void ClosingTheHeadersStoreLeavesTheMenusAndTheirStateAsBefore()
	{
		Boot();
		Tap("Play");
		Tap("QuickGame");
		Tap("HeaderBar/Store");
		Tap("StoreMenu(Clone)/Close");
		Tap("StadiumSelectMenu(Clone)/Back");
		Tap("HeaderBar/Store");
		Tap("StoreMenu(Clone)/Close");
		// Opening and closing the store twice must leave exactly one selection listener and the
		// selection menu state.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<SelectionMenuListener>());
		Assert.Equal(MenuManager.MenuState.SELECTION_MENU, MenuManager.state);
	}

	[Fact]
	public void TheAlertsOkRunsConfirmOnlyOnceAndItsCloseRunsCancel()
	{
		Boot();
		int ok = 0, cancel = 0;
		AlertDialogManager.enableCloseButton = true;
		// The handler joins a static event; two dialogs confirmed in turn must still count 1, so
		// confirm runs only once.
		AlertDialogManager.AlertDialogConfirmButtonClicked += () => ok++;
		UnityEngine.Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
		Tap("OkButton");
		UnityEngine.Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
		Tap("OkButton");
		Assert.Equal(1, ok);
		AlertDialogManager.AlertDialogCancelButtonClicked += () => cancel++;
		UnityEngine.Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
		Tap("AlertDialog(Clone)/Body/Close");
		Assert.Equal(1, cancel);
	}

	[Fact]
	public void ClosingASettingsResetDialogKeepsTheProgress()
	{
		Boot();
		// Closing the reset dialog without OK must keep this value at 2.
		GameConstants.knockoutMatchNumber = 2;
		Tap("HeaderBar/Settings");
		Tap("ResetKnockout");
		Tap("AlertDialog(Clone)/Body/Close");
		Assert.Equal(2, GameConstants.knockoutMatchNumber);
	}

	[Fact]
	public void AStretchedSpriteKeepsItsAspectRatio()
	{
		GameObject cam = new GameObject("Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		GameObject back = new GameObject("Backdrop");
		// The sprite's rect is 200 by 100, a 2:1 shape; after one frame its x and y scale must
		// match.
		back.AddComponent<SpriteRenderer>().sprite = UnityEngine.Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 200, 100), Vector2.zero);
		back.AddComponent<AutoStretchSprite>();
		Game.Frame();
		Assert.Equal(back.transform.localScale.x, back.transform.localScale.y);
	}
}
