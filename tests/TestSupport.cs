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

	/// <summary>What a restart keeps: only what was saved.</summary>
	protected static void Restart() { PlayerPrefs.Reload(); }

	public void Dispose()
	{
		Assert.Empty(Engine.Exceptions.Select(e => e.GetType().Name + ": " + e.Message));
		Engine.Reset();
		try { Directory.Delete(DataDir, true); } catch (IOException) { }
	}
}
