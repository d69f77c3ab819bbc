using System;
using System.IO;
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

	/// <summary>What a restart keeps: only what was saved.</summary>
	protected static void Restart() { PlayerPrefs.Reload(); }

	public void Dispose()
	{
		Engine.Reset();
		try { Directory.Delete(DataDir, true); } catch (IOException) { }
	}
}
