using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with no objects, a fresh save folder and the game's run state cleared.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Directory.CreateDirectory(DataDir);
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
		Engine.Reset();
		UnityEngine.Random.InitState(1);
		GameConstants.tournamentPlayingTeams.Clear();
		GameConstants.knockoutPlayingTeams.Clear();
		GameConstants.teamPlayerList.Clear();
		GameConstants.mySelectedTeam = string.Empty;
		GameConstants.knockoutMatchNumber = GameConstants.tournamentMatchNumber = koGameConstants.suddenDeathMatchNumber = 0;
		GameConstants.MapLevelNo = GameConstants.neededCoins = 0;
		StoryModeConstants.storyNumber = StoryModeConstants.levelNumber = 0;
		GameConstants.selectedContinent = string.Empty;
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
	}

	/// <summary>Boots the menu scene as the start does; a returning player (guide done, a European team) unless told otherwise.</summary>
	protected static void Boot(bool guideDone = true)
	{
		if (guideDone)
		{
			PlayerPrefs.SetInt("TutorialGuide", 1);
			GameConstants.selectedContinent = GameConstants.EUROPEAN_Continent;
			GameConstants.saveMySelectedTeam(GameConstants.selectedContinent, 0);
		}
		Game.Boot();
		Game.Wait(0.5f);
	}

	protected static void Tap(string name) { Assert.True(Game.Tap(name), "nothing tappable named " + name); Game.Wait(0.2f); }

	protected static GameObject Shown(string path)
	{
		GameObject g = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).LastOrDefault(x => Game.PathOf(x).EndsWith(path));
		Assert.True(g != null, path + " is not on screen");
		return g;
	}

	protected static string Text(string path) { return Shown(path).GetComponent<UILabel>().text; }
	protected static string Sprite(string path) { return Shown(path).GetComponent<UISprite>().spriteName; }

	/// <summary>The lines the start prints while the action runs (the Android stand-in, opened URLs).</summary>
	protected static string Printed(Action action)
	{
		var old = Console.Out; var w = new StringWriter();
		Console.SetOut(w);
		try { action(); } finally { Console.SetOut(old); }
		return w.ToString();
	}

	protected static void Press(Rect button)
	{
		Game.Touch(button.x + button.width / 2, button.y + button.height / 2);
		Game.Frame();
		Game.Release();
		Game.Frame();
	}

	/// <summary>Plays on, pressing pass (and block, to defend) as a player does, taking the breaks, until the end menu shows.</summary>
	protected static GameObject PlayToTheEnd(bool defend, string endMenu)
	{
		for (float t = 0; t < 1500; t += Game.Step)
		{
			GameObject end = GameObject.Find(endMenu);
			if (end != null) { Game.Wait(0.1f); return end; }
			if (Game.Find("Continue") != null) Game.Tap("Continue");
			else if (GameObject.Find("PlayerLineUpMenu(Clone)") != null && Game.Find("Back") != null) Game.Tap("Back");
			else if (Time.frameCount % 50 == 0) { if (defend) Press(MatchScene.BlockRect); Press(MatchScene.PassRect); }
			else Game.Frame();
		}
		throw new Exception("the match did not end");
	}

	/// <summary>What a restart keeps: only what was saved.</summary>
	protected static void Restart() { PlayerPrefs.Reload(); }

	public void Dispose()
	{
		Assert.Empty(Engine.Exceptions.Select(e => e.GetType().Name + ": " + e.Message));
		Engine.Reset();
		try { Directory.Delete(DataDir, true); } catch (IOException) { }
	}
}
