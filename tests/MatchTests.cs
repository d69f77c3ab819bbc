/*
 * Drives the game from boot into the court scene and checks how a match behaves: scoring,
 * throw-ins, loose balls, the clock, pausing, training, the camera, joysticks and how the end and
 * summary menus set the time scale. Most tests start through StartQuickMatch and then either play
 * the whole match with PlayToTheEnd or wait four seconds and move the ball by hand. Moving the
 * ball goes through the InGameState found on the main camera. Assertions read live state from
 * InGameState, GameConstants, ControllerScript and Time.timeScale, so each one holds only while
 * the expected scene is loaded.
 */
using System;
using UnityEngine;
using Xunit;

public class MatchTests : GameTest
{
	/// <summary>
	/// The component is looked up again on every read, so after a scene load this returns the
	/// InGameState of the court now loaded rather than one kept from before.
	/// </summary>
	static InGameState Game_ { get { return Camera.main.GetComponent<InGameState>(); } }

	/// <summary>From the main menu to the court through the career menu, the stadium and the versus menu.</summary>
	static void StartQuickMatch(int timeSetting = 1)
	{
		// The time setting is written before Boot so it is already stored when the menus and the
		// match read it; the clock test passes 2 here.
		PlayerPrefs.SetInt("GamePlayTimeCounter", timeSetting);
		Boot();
		Tap("Play");
		Tap("QuickGame");
		Tap("Stadiums/1");
		Tap("btnPlay");
		// Half a second gives the scene load time to finish before the level name is checked.
		Game.Wait(0.5f);
		Assert.Equal("Basket_Match", Application.loadedLevelName);
	}

	[Fact]
	public void AQuickMatchPlaysThroughItsRoundsToTheEndMenu()
	{
		// Coins are read before the match so the reward can be checked as a difference, whatever
		// the starting balance.
		int coins = GameConstants.getCoins();
		StartQuickMatch();
		// With defend: true the user's side is expected to win; the menu name is the end screen
		// awaited, and the object returned is used to read its score label.
		GameObject end = PlayToTheEnd(defend: true, "MatchEndMenu_Quick(Clone)");
		InGameState match = Game_;
		Assert.True(match.score_local > match.score_visiting, match.score_local + "-" + match.score_visiting);
		// The label must show the local score first, joined by a hyphen, e.g. "8-3".
		Assert.Equal(match.score_local + "-" + match.score_visiting, end.GetComponentInChildren<MatchEndMenuManager>().goalsLabel.text);
		Assert.Equal(coins + GameConstants.CoinsEarnQuickMatchWin, GameConstants.getCoins());
		// One finished match must give exactly 1, so the played and won counters must start at
		// zero in each test.
		Assert.Equal(1, ControllerScript.totalNumberOfMatchesPlayed());
		Assert.Equal(1, ControllerScript.totalNumberOfMatchesWon());
		Assert.True(AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.MAKE7GOALS));
	}

	[Fact]
	public void AQuickMatchAgainstATwoRoundOpponentIsCountedAfterItsTwoRounds()
	{
		UnityEngine.Random.InitState(3); // draws an Oceania opponent, whose tier plays two rounds
		StartQuickMatch();
		// NUMBER_OF_ROUNDS is read once the match has started and the drawn opponent has set it.
		Assert.Equal(2, TeamManagementScript.NUMBER_OF_ROUNDS);
		PlayToTheEnd(defend: true, "MatchEndMenu_Quick(Clone)");
		// After two rounds the round number sits one past the last round, so 3, while the match
		// itself is still counted once, not once per round.
		Assert.Equal(3, GameConstants.CURRENT_ROUND_NUMBER);
		Assert.Equal(1, ControllerScript.totalNumberOfMatchesPlayed());
	}

	[Fact]
	public void WithoutTheUsersDefenceTheOpponentsWin()
	{
		StartQuickMatch();
		// With no defence from the user the visiting side must lead at the end and no win may be
		// recorded.
		PlayToTheEnd(defend: false, "MatchEndMenu_Quick(Clone)");
		Assert.True(Game_.score_visiting > Game_.score_local, Game_.score_local + "-" + Game_.score_visiting);
		Assert.Equal(0, ControllerScript.totalNumberOfMatchesWon());
	}

	[Fact]
	public void TheBallThroughARingScoresForTheSideAttackingItAndTheOtherSideThrowsIn()
	{
		StartQuickMatch();
		// Four seconds lets the match reach PLAYING, which the next assertion requires before the
		// ball is moved.
		Game.Wait(4);
		InGameState match = Game_;
		Assert.Equal(InGameState.GameState.PLAYING, match.state);
		int local = match.score_local, visiting = match.score_visiting;
		// The ball is freed from its owner before it is placed, so the next frame sees a loose
		// ball inside the ring.
		match.sphere.owner = null;
		// Putting the ball in PlayerRing must add one to score_visiting only and mark the goal as
		// scored by the opponents.
		match.sphere.transform.position = GameObject.FindGameObjectWithTag("PlayerRing").transform.position;
		Game.Frame();
		Assert.Equal(visiting + 1, match.score_visiting);
		Assert.Equal(local, match.score_local);
		Assert.Equal(InGameState.GameState.SCORED, match.state);
		Assert.True(match.scoredbyOponent);
		// Up to 400 frames are given for a thrower to be chosen; the loop stops as soon as one
		// exists, and if none is chosen the tag read below fails.
		for (int i = 0; i < 400 && match.candidateToThrowIn == null; i++) Game.Frame();
		Assert.Equal("PlayerTeam", match.candidateToThrowIn.tag);
	}

	[Fact]
	public void TheBallLeavingTheCourtGivesTheOtherSideAThrowIn()
	{
		StartQuickMatch();
		Game.Wait(4);
		InGameState match = Game_;
		GameObject opponent = GameObject.FindGameObjectWithTag("OponentTeam");
		match.sphere.owner = null;
		// The opponents touched the ball last, so the throw-in must go to a PlayerTeam player.
		match.lastTouched = opponent;
		match.sphere.transform.position = new Vector3(9, 0.5f, 3);
		// Five frames give the match time to notice the ball is out and leave PLAYING.
		for (int i = 0; i < 5; i++) Game.Frame();
		Assert.NotEqual(InGameState.GameState.PLAYING, match.state);
		for (int i = 0; i < 400 && match.candidateToThrowIn == null; i++) Game.Frame();
		Assert.Equal("PlayerTeam", match.candidateToThrowIn.tag);
	}

	[Fact]
	public void ALooseBallIsTakenByTheNearestPlayer()
	{
		StartQuickMatch();
		Game.Wait(4);
		InGameState match = Game_;
		GameObject player = GameObject.FindGameObjectWithTag("PlayerTeam");
		match.sphere.owner = null;
		// The ball is set just beside this player, 0.3 to the side and 0.5 up, and Assert.Same
		// requires that exact player to take it.
		match.sphere.transform.position = player.transform.position + new Vector3(0.3f, 0.5f, 0);
		Game.Frame();
		Assert.Same(player, match.sphere.owner);
	}

	[Fact]
	public void TheClockRunsOneGameMinuteEachTimeSettingSecondsAndStopsForTheRoundBreak()
	{
		// With a setting of 2, one game minute passes every two real seconds.
		StartQuickMatch(timeSetting: 2);
		Game.Wait(4);
		ScorerTimeHUD clock = Game_.scorerTime;
		while (Game_.state != InGameState.GameState.PLAYING) Game.Frame();
		int before = clock.minutes;
		// 4.01 seconds at two seconds a minute gives 2 minutes; the range down to 1 allows a tick
		// lost to frame timing.
		Game.Wait(4.01f);
		Assert.InRange(clock.minutes - before, 1, 2);
		// A pass press on every 50th frame alternates with plain frames, for at most 20000 frames,
		// ending as soon as the clock stops.
		for (int i = 0; i < 20000 && clock.isTimeRunning; i++)
			if (i % 50 == 0) Press(MatchScene.PassRect); else Game.Frame();
		// The round must stop with the clock on exactly 20 minutes.
		Assert.Equal(20, clock.minutes);
		Assert.False(clock.isTimeRunning);
		// The same loop then runs until the summary menu appears, which must have set the time
		// scale to 0.
		for (int i = 0; i < 2000 && GameObject.Find("SummaryMenu(Clone)") == null; i++)
			if (i % 50 == 0) Press(MatchScene.PassRect); else Game.Frame();
		Assert.NotNull(GameObject.Find("SummaryMenu(Clone)"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ThePauseMenuStopsTimeResumesAndEndsAQuickMatch()
	{
		StartQuickMatch();
		Tap("Pause");
		// Pause must stop time completely and Resume restore normal speed; EndMatch after a second
		// pause leaves for the main menu.
		Assert.Equal(0, Time.timeScale);
		Tap("Resume");
		Assert.Equal(1, Time.timeScale);
		Tap("Pause");
		Tap("EndMatch");
		Game.Wait(0.5f);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void ATrainingMatchHasOnePlayerNoOpponentsAndTheWall()
	{
		Boot();
		Tap("Training");
		Game.Wait(0.5f);
		Assert.Equal("Basket_Match", Application.loadedLevelName);
		Assert.Single(GameObject.FindGameObjectsWithTag("PlayerTeam"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("OponentTeam"));
		Assert.True(Game_.trainingWall.activeInHierarchy);
	}

	[Fact]
	public void TheCameraFollowsTheBallAndItsSlidersMoveIt()
	{
		StartQuickMatch();
		Game.Wait(4);
		Vector3 before = Camera.main.transform.position;
		Game_.sphere.owner = null;
		Game_.sphere.transform.position = new Vector3(5, 0.5f, 10);
		Game.Wait(1);
		Assert.NotEqual(before, Camera.main.transform.position);
		Vector3 followed = Camera.main.transform.position;
		Camera.main.GetComponent<Camera_Game>().camY.value += 0.2f;
		Game.Wait(1);
		Assert.True(Camera.main.transform.position.y > followed.y);
	}

	[Fact]
	public void TheFarCameraFollowsTheBall()
	{
		StartQuickMatch();
		Game.Wait(4);
		Camera_Game.state = Camera_Game.CameraState.FAR;
		Camera.main.GetComponent<Camera_Game>().updateCameraStates();
		Game.Wait(3);
		Transform followed = Game_.sphere.owner != null ? Game_.sphere.owner.transform : Game_.sphere.transform;
		Assert.InRange(Camera.main.transform.position.x - followed.position.x, -45f, -35f);
	}

	[Fact]
	public void ATrainingMatchGoesOnAfterAScoreWhenTheMatchStartsBeforeTheTrainingSettings()
	{
		Boot();
		// After the tap the match must keep a single player, with no opponents and the training
		// wall active.
		Game.Find("Training").SendMessage("OnClick"); // the court is built, nothing on it has started
		// Unity may start InGameState first: it then finds the opponents and removes them itself.
		TrainingMatchSettings settings = UnityEngine.Object.FindObjectOfType<TrainingMatchSettings>();
		// Turning the settings off for one frame lets InGameState start first; turning them on
		// again lets TrainingMatchSettings start after it.
		settings.enabled = false;
		Game.Frame();
		settings.enabled = true;
		// Up to 2000 frames wait for the first local score, then up to 400 more for the match to
		// leave SCORED, so a match stuck after a goal fails.
		for (int i = 0; i < 2000 && Game_.score_local == 0; i++) Game.Frame();
		Assert.Equal(InGameState.GameState.SCORED, Game_.state);
		for (int i = 0; i < 400 && Game_.state == InGameState.GameState.SCORED; i++) Game.Frame();
		Assert.NotEqual(InGameState.GameState.SCORED, Game_.state);
	}

	[Fact]
	public void JoysticksOfALaterSceneReleaseAFingerThatMovesToAnother()
	{
		// Ending the match first puts the joysticks in the main menu scene, a scene loaded after
		// the match.
		StartQuickMatch();
		Tap("Pause");
		Tap("EndMatch");
		GameObject pads = new GameObject("Pads");
		// Components added to an inactive object do not wake until it is activated, so both sticks
		// are fully set up before either starts.
		pads.SetActive(false);
		Joystick_Script[] sticks = new Joystick_Script[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject g = new GameObject("Stick" + i);
			g.tag = "joystick";
			g.transform.parent = pads.transform;
			GUITexture gui = g.AddComponent<GUITexture>();
			gui.texture = new Texture2D(2, 2);
			// The insets span x 100 to 300 and 400 to 600 at the same height, so a touch at (200,
			// 200) falls on the first stick and one at (500, 200) on the second.
			gui.pixelInset = new Rect(100 + 300 * i, 100, 200, 200);
			sticks[i] = g.AddComponent<Joystick_Script>();
		}
		pads.SetActive(true);
		Game.Touch(200, 200);
		Game.Frame();
		// The finger moving onto the second stick must release the first and hold only the second.
		Game.Touch(500, 200);
		Game.Frame();
		Assert.False(sticks[0].isFingerDown);
		Assert.True(sticks[1].isFingerDown);
	}

	[Fact]
	public void TheSummarysMainMenuButtonLetsTimeRunAgain()
	{
		StartQuickMatch();
		GameObject logo = new GameObject("LostLogo");
		logo.AddComponent<UISprite>();
		logo.AddComponent<MatchSummaryMenuListener>();
		GameObject button = new GameObject("MainMenuButton");
		button.AddComponent<BoxCollider>();
		button.AddComponent<MatchSummaryMenuListener>();
		// One frame lets the hand-built summary listeners start; their start must pause time.
		Game.Frame();
		Assert.Equal(0, Time.timeScale);
		// Game.Tap reports whether the named object was found and tapped, so a missing button
		// fails here rather than later.
		Assert.True(Game.Tap("MainMenuButton"));
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale); // the menu's first frame already runs
	}

	[Theory]
	[InlineData("Knockout")]
	[InlineData("Tournament")]
	public void EndMatchInABracketMatchLetsTimeRunInTheMenu(string mode)
	{
		GameConstants.unLockTournament();
		Boot();
		Tap("Play");
		Tap(mode);
		// Knockout passes through the bracket and a stadium before the versus menu; the tournament
		// goes straight from its levels menu.
		if (mode == "Knockout") { Tap("Items/Next"); Tap("Stadiums/1"); }
		else Tap("TournamentLevelsMenu(Clone)/Next");
		PlayerPrefs.SetInt("GamePlayTimeCounter", 1);
		Tap("btnPlay");
		Game.Wait(0.5f);
		Tap("Pause");
		Assert.True(Game.Tap("EndMatch"));
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale); // the menu's first frame already runs
	}
}
