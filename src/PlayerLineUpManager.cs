using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Shows the ten-player line-up, lets the player pick a slot to substitute, and applies the
/// tiredness penalty.
/// </summary>
public class PlayerLineUpManager : MonoBehaviour {

	private string [] playerListTeamArray = new string[10];
	private string[] playerListTeamNumArray = new string[10];
	public GameObject lineUpManager;
	public GameObject PlayerSwapManager;
	public GameObject PlayerSkillManager;
	public UISlider AverageTeamSkills;
	private float skillAverage;
	private int avalaibleSubs;

	private float[] agg;
	private float[] bc;
	private float[] db;
	private float[] phy;

	public GameObject TeamManager;
	private GameObject teamPrefab;
	public UILabel managerAdvice;
	/// <summary>
	/// Static so PlayerSkillsManager can read the chosen line-up slot when it swaps players.
	/// </summary>
	public static int playerToSubstitute;

	public GameObject[] players;
	public wcTournament tournament1;

	private void Awake(){
		OnGameRefresh ();
		managerAdvice.text = GameConstants.managerAdvice;
		managerAdvice.GetComponent<UILocalize>().key = managerAdvice.text;
		Localization.LoadAndSelect(Localization.language);         

		teamPrefab = GameObject.FindGameObjectWithTag ("Teams");
		if (teamPrefab) {
			teamPrefab.SetActive (false);
		}
	}

	/// <summary>
	/// Order matters: teamLineUp must fill the name arrays before loadPlayerList builds players
	/// from them.
	/// </summary>
	public void OnGameRefresh () {
		teamLineUp ();
		loadPlayerList ();
		tournament1 = new wcTournament();
		tournament1.initialized (GameConstants.teamPlayerList,0,9);
		GameConstants.loadMySelectedTeam ();
		for (int i = 0; i < players.Length; i++) {
			TeamManagement team = (TeamManagement)tournament1.listPlayers[i];

			UILabel[] labels = players [i].GetComponentsInChildren<UILabel> ();

			((UISprite)players [i].GetComponentInChildren<UISprite> ().transform.GetChild(0).GetComponent<UISprite>()).spriteName = GameConstants.mySelectedTeam;
			// Bar shows the mean of the four skills over 100, e.g. 40, 50, 50, 60 gives 200 / 4 /
			// 100 = 0.5.
			players [i].GetComponentInChildren<UISlider> ().value = (team.Aggression + team.BallControl + team.Dribling + team.Physical) / 4f / 100;
			// Only slots 0–4 count toward the team average, each adding its bar value / 10.
			if (i < 5) {
				skillAverage += players [i].GetComponentInChildren<UISlider> ().value/10;
			}
			// Below 0.5 the player gets the alert icon, but the substitute marker (child 6) shows
			// only for the first three such players.
			if (players [i].GetComponentInChildren<UISlider> ().value <0.5f) {
				players [i].GetComponentInChildren<UISprite> ().transform.GetChild (1).GetComponent<UISprite> ().spriteName = "alert";

				avalaibleSubs +=1;
				if(avalaibleSubs <=3){
					players [i].GetComponentInChildren<UISprite> ().transform.GetChild (6).gameObject.SetActive(true);
				}
				else{
					players [i].GetComponentInChildren<UISprite> ().transform.GetChild (6).gameObject.SetActive(false);
				}
			}
			else{
				players [i].GetComponentInChildren<UISprite> ().transform.GetChild (6).gameObject.SetActive(false);
                players[i].GetComponentInChildren<UISprite>().transform.GetChild(1).GetComponent<UISprite>().spriteName = "battery";
			}
			labels [0].text = team.ShirtNumber.ToString ();
			labels [1].text = team.PlayerName.ToString ();
		}
        // skillAverage is the sum of five values / 10, so / 5 * 10 recovers their mean. For
        // example, five starters at 0.6 give 0.3, then 0.6, and the label reads 60%.
        AverageTeamSkills.value = skillAverage /5f *10f;
        GameConstants.PLAYER_PERFORMANCE_VALUE = skillAverage / 5f * 10f;
        GameConstants.setPerformance();

		((UILabel)AverageTeamSkills.GetComponentInChildren<UILabel> ()).text = (skillAverage / 5f * 1000f).ToString("f0") + "%";
		// These fields accumulate inside the loop, so they must be reset before the next refresh.
		skillAverage = 0;
		avalaibleSubs = 0;
		PlayerListStorage.plistSave (GameConstants.teamPlayerList);
		GameConstants.unlockPlayers ();
		// The flag is cleared after the downgrade so the penalty applies once each time it is set.
		if(ControllerScript.isTeamTired){
			DowngradeTiredPack();
			ControllerScript.isTeamTired = false;

		}
	}
	void Update () {
	}
	public void teamLineUp(){
		string[] myStringArray = new string[ControllerScript.getArrayOfPlayers.Length];
		string[] myStringArrayNumber = new string[ControllerScript.getNumberOfPlayers.Length];

		Array.Copy(ControllerScript.getArrayOfPlayers, myStringArray, ControllerScript.getArrayOfPlayers.Length);
		Array.Copy(ControllerScript.getNumberOfPlayers, myStringArrayNumber, ControllerScript.getNumberOfPlayers.Length);

		// Both ControllerScript arrays need at least ten entries, or indexing throws
		// IndexOutOfRangeException.
		for(int i = 0; i<10;i++){
			playerListTeamArray[i] = myStringArray[i];
			playerListTeamNumArray[i] = myStringArrayNumber[i];
		}
	}

	public void loadPlayerList () {
		PlayerListStorage.plistLoad ();
		// A list already saved or held is kept; new players are drawn only when there is none.
		if (GameConstants.teamPlayerList.Count > 0)
			return;
		TeamManagement t;
		// Integer Random.Range excludes its max, so slots 0–4 get stats like 30–49 and 40–59,
		// while slots 5–9 get higher ranges.
		for (int i = 0; i< 5; i++) {

			t = new TeamManagement (playerListTeamNumArray [i], playerListTeamArray [i], UnityEngine.Random.Range (30, 50), UnityEngine.Random.Range (40, 60), UnityEngine.Random.Range (40, 60), UnityEngine.Random.Range (40, 60));

			GameConstants.teamPlayerList.Add (t);
		}

		for (int i = 5; i< 10; i++) {

			t = new TeamManagement (playerListTeamNumArray [i], playerListTeamArray [i], UnityEngine.Random.Range (50, 60), UnityEngine.Random.Range (50, 60), UnityEngine.Random.Range (60, 70), UnityEngine.Random.Range (55, 70));

			GameConstants.teamPlayerList.Add (t);
		}
	}


	public void selectedSubPlayer (GameObject  playerName) {
		// The clicked object's name must be the slot index as an integer, or int.Parse throws
		// FormatException.
		playerToSubstitute = int.Parse (playerName.name);
		lineUpManager.SetActive (false);
		PlayerSwapManager.SetActive (true);
		PlayerSkillManager.SetActive (false);

	}

	public void BackButtonClicked(){
		if (teamPrefab) {
			teamPrefab.SetActive (true);
		}
		// Both panels are refreshed before deciding where Back leads.
		GetComponent<PlayerLineUpManager> ().OnGameRefresh ();
		GetComponent<SubstitutePlayersList> ().OnGameRefresh ();

        // From the line-up, Back leaves this screen: in Basket_Match it spawns the end menu for
        // the current mode, otherwise the versus menu. From the swap or skill panel it steps back
        // one panel.
        if (lineUpManager.activeInHierarchy) {
			if(Application.loadedLevelName.Equals("Basket_Match")){
				if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH || GameModeManager.mode == GameModeManager.GameMode.STORY){
					Instantiate (Resources.Load ("SubMenus/MatchEndMenu_Quick"));
				}
				else if (GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT){
					Instantiate (Resources.Load ("SubMenus/MatchEndMenu_Knockout"));
				}
				else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT){
					Instantiate (Resources.Load ("SubMenus/MatchEndMenu_Tournament"));
					
				}
				else if (GameModeManager.mode == GameModeManager.GameMode.WORLDMAP){
					Instantiate (Resources.Load ("SubMenus/MatchEndMenu_Quick"));
				}
				
				//removes headerBar
				GameObject headerbar = GameObject.FindGameObjectWithTag ("HeaderMenu");
				if (headerbar) {
					Destroy (headerbar.gameObject);
				}
				
				
				Destroy (gameObject.transform.root.gameObject);
			}else{
				Instantiate(Resources.Load("Menus/VersusMenu"));
				Destroy(transform.root.gameObject);

			}


        } else if (PlayerSwapManager.activeInHierarchy) {

            lineUpManager.SetActive (true);
            PlayerSwapManager.SetActive (false);
        } else if (PlayerSkillManager.activeInHierarchy) {
            PlayerSkillManager.SetActive (false);
            PlayerSwapManager.SetActive (true);
        }
    }

	public void ResponseToTeamManager(){
		TeamManager.SetActive (false);
	}

	/// <summary>
	/// Only slots 0–4 are weakened. Each skill at 40 or more loses 5 and lower skills are kept,
	/// e.g. 42 becomes 37 while 39 stays 39.
	/// </summary>
	public void DowngradeTiredPack(){
		float Aggress = 0;
		float Dribl = 0;
		float Physi = 0;
		float ballc = 0;

		float downIndex = 5f;


		for (int i = 0; i<5; i++) {
                //replace the player with the weakened version
                TeamManagement players = (TeamManagement)GetComponent<PlayerLineUpManager>().tournament1.listPlayers[i];
                
                if (players.Aggression >= 40)
                {
                    Aggress = players.Aggression - downIndex;
                } else
                {
                    Aggress = players.Aggression;
                }

                if (players.Dribling >= 40)
                {
                    Dribl = players.Dribling - downIndex;
                } else
                {
                    Dribl = players.Dribling;
                }

                if (players.Physical >= 40)
                {
                    Physi = players.Physical - downIndex;
                } else
                {
                    Physi = players.Physical;
                }

                if (players.BallControl >= 40)
                {
                    ballc = players.BallControl - downIndex;
                } else
                {
                    ballc = players.BallControl;
                }

                    players = new TeamManagement(players.ShirtNumber, players.PlayerName, Aggress, Dribl, Physi, ballc);
                    Aggress = 0;
                    Dribl = 0;
                    Physi = 0;
                    ballc = 0;
                    // RemoveAt then Insert keeps the weakened player at the same index.
                    GameConstants.teamPlayerList.RemoveAt(i);
                    GameConstants.teamPlayerList.Insert(i, players);
                
            }

		PlayerListStorage.plistSave(GameConstants.teamPlayerList);
		StartCoroutine (upgradedPlayerValues());
	}

	IEnumerator upgradedPlayerValues()
	{

		// The short waits spread the refreshes out, rebuilding the line-up before the substitute
		// list.
		yield return new WaitForSeconds (0.001f);
		
		GetComponent<PlayerLineUpManager> ().OnGameRefresh ();
		
		yield return new WaitForSeconds (0.021f);
		
		GetComponent<SubstitutePlayersList> ().OnGameRefresh ();
		
		
	}


}
