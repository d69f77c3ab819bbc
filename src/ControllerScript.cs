/*
 * Holds static match settings and data used across scenes: team indexes and names, region,
 * difficulty, feature flags, distance values, and fixed name tables. Most helpers wrap
 * PlayerPrefs: setters write an int and save at once, booleans are stored as 1 or 0, and each
 * getter supplies its own default. Other helpers load scenes, map a team index to a name for the
 * continent chosen in GameConstants, destroy match objects, and open the line-up menu with advice
 * chosen from the consecutive-loss count.
 */
using UnityEngine;

public class ControllerScript : MonoBehaviour
{
	//A Static Variable is a variable which is shared by all the game objects attached
	//to this script...
	//For example, we can access "static int xPos" by using "ControllerScript.xPos".
	
	public enum DifficultyState
	{
		EASY,
		NORMAL,
		HARD
	}

	public static int team1, team2;
	public static string myRegion = "Europe";
	public static string team1Name, team2Name, tournamentPlaayingTeam = string.Empty, winningTeam;
	public static bool matchDraw, isTorunament, isRatesUS = false, isGameEnd = false;
	public static int rateCount = 1;
	public static float smallDist, mediumDist, largeDist, xlargeDist;
	public static bool isTeamTired = false;
	
	/// <summary>
	/// Fifteen names; shirtNumbers also holds fifteen entries.
	/// </summary>
	public static string[] playerNames = { "携带", "凯文", "科巴", "勒布拉", "贾丹", "卡里姆", "丁肯", "詹姆斯", "硬", 
		"黑暗", "约翰", "里奇", "混乱", "近地天体", "欧文" };
	
	/// <summary>
	/// Odd numbers from 01 to 29, kept as zero-padded strings.
	/// </summary>
	public static string[] shirtNumbers = {"01","03",
		"05","07","09","11","13","15","17","19","21","23","25","27",
		"29"
		};
	
	/// <summary>
	/// Indexed by getTeamNameInt. Table sizes differ (9, 5, 7, 12, 12, 7 and 12 entries), so the
	/// valid index range depends on the selected continent.
	/// </summary>
	public static string[] AmericanTeams = {
		"A队","B队","C队","D队","E队","F队","G队",
		"H队", "I队"
	};
	
	public static string[] OceanicTeams = {
		"J队","K队","L队","PNG队","M队"
	};
	
	public static string[] AfricanTeams = {
		"N队", "O队","P队","Q队","R队", "S队", "T队"
	};
	
	public static string[] EuropianTeams = {
		"U队", "V队","我方队", "W队", "Z队", "YY队",  "X队",
		"AA队","AC队", "AD队", "AR队", "AS队"
	};
	public static string[] LeagueTeams = {
		"RCK队", "BUL队","WAR队", "KNC队", "CAV队",  "GRZ队",  "CLP队",
		"SPR队", "SUN队", "PAC队", "MVK队", "6ERS队"
	};
	public static string[] League2Teams = {
		"CLT队", "LAK队","THD队","WLV队", "RAP队", "HOR队", "LOS队" };
	public static string[] AsianTeams = {
		"AR队","AE队","AQ队","ASD队", "AFC队", "ACF队", "RC队",
		"CD队", "FV队", "AD队" , "EX队" ,"HG队"
	};

	public static DifficultyState difficultyState;
	//--
	//Api's
	//-----------------
	// 1) Menu Scene
	//-----------------
	
	public static bool sprintEnabled = false;
	public static bool playerKickEnabled = false;
	public static bool playerPassEnabled = false;
	public static bool playerForceSnatchEnabled = false;
	public static bool playerGoldenShoeEnabled = false;

	public static int timeFactor = 1;

	public static void LoadMenuScene ()
	{
		Application.LoadLevel ("MainMenuScene");
	}
	
	
	public static void LoadGamePlayScene ()
	{
		// The loading menu is created before the asynchronous load starts, so it is on screen
		// while the match scene loads.
		Instantiate(Resources.Load("SubMenus/LoadingMenu"));
		Application.LoadLevelAsync("Basket_Match");
	}
	
	
	// for all teams ...
	public static string[] getArrayOfTeams ()
	{
		// Builds a new array on each call, so callers can modify the result without side effects.
		return new string[] {
			"RCK", "BUL", "WAR", "KNC", "CAV", "GRZ", "CLP", "SPR", "SUN", "PAC", "MVK", "6ERS"
		};
	}
	
	public static string[] getArrayOfClubTeams ()
	{
		// A separate list of 15 codes that overlaps with, but is not the same as, getArrayOfTeams.
		return new string[] {
			"RCK", "BUL", "WAR", "CAV", "GRZ", "CLP", "RAP", "SUN", "MVK", "CLT", "LAK", "THD", "HWK" , "PAC" , "KNC"
		};
	}
	
	public static string getTeamNameInt (int TeamNumber)
	{
		// Returned unchanged when the continent matches none of the cases. An index outside the
		// chosen table throws IndexOutOfRangeException.
		string teamName = string.Empty;
		
		if (GameConstants.selectedContinent.Equals ("America")) {
			teamName = AmericanTeams [TeamNumber];
		} else if (GameConstants.selectedContinent.Equals ("Africa")) {
			teamName = AfricanTeams [TeamNumber];
		} else if (GameConstants.selectedContinent.Equals ("Asia")) {
			teamName = AsianTeams [TeamNumber];
		} else if (GameConstants.selectedContinent.Equals ("Oceania")) {
			teamName = OceanicTeams [TeamNumber];
		} else if (GameConstants.selectedContinent.Equals ("Europe")) {
			teamName = EuropianTeams [TeamNumber];
		} else if (GameConstants.selectedContinent.Equals ("League")) {
			teamName = LeagueTeams [TeamNumber];
		} else if (GameConstants.selectedContinent.Equals ("League2")) {
			teamName = League2Teams [TeamNumber];
		}
		
		
		return teamName;
	}
	
	
	public static bool isFacebookSharingEnabled ()
	{
		// Defaults to 1, so sharing is on until a value is stored; any stored value other than 1
		// reads as off.
		return PlayerPrefs.GetInt ("FacebookSharing", 1) == 1;
	}
	
	
	public static void toggleFacebookSharingOnOff (int flag)
	{
		PlayerPrefs.SetInt ("FacebookSharing", flag);
		PlayerPrefs.Save ();
	}
	
	
	public static bool isEveryPlayOnOffEnabled ()
	{
		return PlayerPrefs.GetInt ("EveryPlay", 1) == 1;
	}
	
	
	public static void EveryPlayOnOff (int flag)
	{
		PlayerPrefs.SetInt ("EveryPlay", flag);
		PlayerPrefs.Save ();
	}
	
	
	public static bool isAutoReplayEnabled ()
	{
		// Unlike the other flags, this one defaults to off.
		return PlayerPrefs.GetInt ("AutoReplay", 0) == 1;
	}

	public static void AutoReplayOnOff (int flag)
	{
		PlayerPrefs.SetInt ("AutoReplay", flag);
		PlayerPrefs.Save ();
	}
	
	
	/**
	// Radar methods
	**/
	public static bool isRadarOn ()
	{
		return (1 == PlayerPrefs.GetInt ("radarEnabled", 1));
	}
	
	
	public static void toggleRadarOnOff (bool shouldRadarEnabled)
	{
		if (shouldRadarEnabled) {
			PlayerPrefs.SetInt ("radarEnabled", 1);
		} else {
			PlayerPrefs.SetInt ("radarEnabled", 0);
		}
		PlayerPrefs.Save ();
	}
	
	public static bool isSoundOn ()
	{
		return (1 == PlayerPrefs.GetInt ("soundEnabled", 1));
	}
	
	
	public static void toggleSoundOnOff (bool shouldSoundEnabled)
	{
		if (shouldSoundEnabled) {
			PlayerPrefs.SetInt ("soundEnabled", 1);
			// Turning sound on restarts the crowd sound in the match scene and the menu music in
			// any other scene.
			if(Application.loadedLevelName == "Basket_Match") {
				SoundEffectManager.instance.playCrowdSound();
			} else 
				MenuMusicController.instance.play();
		} else {
			PlayerPrefs.SetInt ("soundEnabled", 0);
			MenuMusicController.instance.stop();
			if(Application.loadedLevelName == "Basket_Match") {
				SoundEffectManager.instance.stopCrowdSound();
			} else 
				MenuMusicController.instance.stop();
		}
		PlayerPrefs.Save ();
	}
	
	public static MenuMusicController getBGMController ()
	{
		// Searches by tag on every call, so the result can be cached by the caller.
		return GameObject.FindGameObjectWithTag ("BGMController").GetComponent <MenuMusicController> ();
	}
	
	public static bool isEveryPlayOn ()
	{
		// Reads the same key and default as isEveryPlayOnOffEnabled.
		return (1 == PlayerPrefs.GetInt ("EveryPlay", 1));
	}
	
	public static void userHasRatedApp ()
	{
		PlayerPrefs.SetInt ("isRatesUS", 1);
		PlayerPrefs.Save ();
	}
	
	public static bool hasUserRatedApp ()
	{
		return (PlayerPrefs.GetInt ("isRatesUS", 0) == 1);
	}
	
	public static void userHasViewedTutorial ()
	{
		PlayerPrefs.SetInt ("ViewedTutorial", 1);
		PlayerPrefs.Save ();
	}
	
	public static bool hasUserViewedTutorial ()
	{
		return (PlayerPrefs.GetInt ("ViewedTutorial", 0) == 1);
	}
	
	public static void submitScoreToLeaderBoard (int score, string leaderboard_key)
	{
	}

	public static void displayLeaderBoard (string leaderboard_key)
	{
	}

	public static int totalNumberOfMatchesPlayed ()
	{
		return PlayerPrefs.GetInt ("MatchedPlayed", 0);
	}
	
	public static void recordAMatchComplete ()
	{
		// Read, increment, write: for example, a stored 4 becomes 5.
		int matchesPlayed = totalNumberOfMatchesPlayed ();
		matchesPlayed++;
		PlayerPrefs.SetInt ("MatchedPlayed", matchesPlayed);
		PlayerPrefs.Save ();
	}
	
	public static int totalNumberOfMatchesWon ()
	{
		return PlayerPrefs.GetInt ("MatchedWon", 0);
	}
	
	public static void recordAMatchWon ()
	{
		int matchesWon = totalNumberOfMatchesWon ();
		matchesWon++;
		PlayerPrefs.SetInt ("MatchedWon", matchesWon);
		PlayerPrefs.Save ();
	}
	
	
	public static string getSocialSharingMessage ()
	{
		return "we win ";
	}
	
	
	public static void setGamePlayTimeFactor (int factor)
	{
		PlayerPrefs.SetInt ("GamePlayTimeCounter", factor);
		PlayerPrefs.Save ();
	}

	public static int getGamePlayTimeFactor ()
	{
		// Defaults to 3 when nothing is stored.
		return PlayerPrefs.GetInt ("GamePlayTimeCounter", 3);
	}

	public static void setCurrentSelectedStadium (int stadium)
	{
		PlayerPrefs.SetInt ("CurrentSelectedStadium", stadium);
		PlayerPrefs.Save ();
	}

	public static int getCurrentSelectedStadium ()
	{
		return PlayerPrefs.GetInt ("CurrentSelectedStadium", 1);
	}

	public static bool isStadiumUnlock (string stadium)
	{
		// The stadium name itself is the key, so names such as "stadium2" match the keys reset by
		// lockStadiums.
		return (PlayerPrefs.GetInt (stadium, 0) == 1);
	}

	public static void unlockStadium (string stadium)
	{
		PlayerPrefs.SetInt (stadium, 1);
		PlayerPrefs.Save ();
	}

	public static void lockStadiums ()
	{
		// Only these two keys are reset; any other stadium keys keep their values.
		PlayerPrefs.SetInt ("stadium2", 0);
		PlayerPrefs.SetInt ("stadium3", 0);
		PlayerPrefs.Save ();
	}


	public static void manuallyDestroyAnimationClipsFromPlayers ()
	{
		Debug.Log (Application.loadedLevelName);
		// Only acts in the match scene. It destroys both teams by tag, both goalkeepers and the
		// main camera.
		if(Application.loadedLevelName == "Basket_Match")
		{
			Debug.Log ("manuallyDestroyAnimationClipsFromPlayers Basket_Match");
			GameObject[] playerTeam = GameObject.FindGameObjectsWithTag("PlayerTeam1"); 
			GameObject[] opponentTeam = GameObject.FindGameObjectsWithTag("OponentTeam"); 

			for(int i = 0; i < playerTeam.Length; i++)
				Destroy(playerTeam[i]);
			
			for(int i = 0; i < opponentTeam.Length; i++)
				Destroy(opponentTeam[i]);
			
			Destroy(GameObject.FindGameObjectWithTag("GoalKeeper"));
			Destroy(GameObject.FindGameObjectWithTag("GoalKeeper_Oponent"));
			Destroy(Camera.main.gameObject);


			Debug.Log (Application.loadedLevelName+" End");
		}
	}

	public static void playedFirstTime ()
	{
		PlayerPrefs.SetInt("FirstMatch", 1);
		PlayerPrefs.Save();
	}
	
	public static bool isPlayingFirstTime ()
	{
		return true;
	}

	public static void lineUpMenuCalled ()
	{
		// Set in both branches, so the line-up menu always opens with the team marked as tired.
		isTeamTired = true;
		// A NONE winner resets the loss streak to 0 with fixed advice; any other result increases
		// the streak.
		if(GameConstants.winner == GameConstants.Winner.NONE)
		{
			GameConstants.totalConsecutiveLoses = 0;
			GameConstants.managerAdvice = "你的队员们看起来累了,让我们换人吧";
			// The header is created only when none tagged Header exists, which avoids duplicates.
			if (GameObject.FindGameObjectWithTag ("Header") == null) {
				Instantiate (Resources.Load ("Menus/HeaderMenu"));
			}
			Instantiate(Resources.Load ("Menus/PlayerLineUpMenu"));
		} 
		else
		{
			GameConstants.totalConsecutiveLoses ++;
			// Streak 1 gives the first message; 2, 4 and 5 the second; 3 and 6 the third; 7 or
			// more the training message. For example, a third loss in a row gives 3 and the third
			// message.
			if(GameConstants.totalConsecutiveLoses == 1)
				GameConstants.managerAdvice = "这是第一次失利,让我们看看球队的阵容";
			else if(GameConstants.totalConsecutiveLoses == 2 || 
			        GameConstants.totalConsecutiveLoses == 4 || 
			        GameConstants.totalConsecutiveLoses == 5)
				GameConstants.managerAdvice = "这是一个令人担忧的时间,由最熟练的球员替补球员";
			else if(GameConstants.totalConsecutiveLoses == 3 || 
			        GameConstants.totalConsecutiveLoses == 6)
				GameConstants.managerAdvice = "我们已经三连败了,现在必须改变我们的策略";
			else
				GameConstants.managerAdvice = "训练球员以提高他们的技能";
			if (GameObject.FindGameObjectWithTag ("Header") == null) {
				Instantiate (Resources.Load ("Menus/HeaderMenu"));
			}
			Instantiate(Resources.Load ("Menus/PlayerLineUpMenu"));
		}
	}
	 
}
