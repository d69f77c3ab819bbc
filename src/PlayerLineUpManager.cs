/*
 * Builds the lineup screen from GameConstants.teamPlayerList. OnGameRefresh copies ten names and
 * numbers, loads the saved list or generates one, wraps it in a wcTournament and fills each player
 * slot with its skill bar, status icon and substitute marker. It then sets the team average from
 * the first five players and saves the list. If the team is tired, it also weakens those five.
 * BackButtonClicked steps back through the lineup, swap and skill panels, leaving the screen from
 * the lineup panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class PlayerLineUpManager : MonoBehaviour {

	/// <summary>
	/// Filled by teamLineUp and read only when loadPlayerList has to generate a new squad.
	/// </summary>
	private string [] playerListTeamArray = new string[10];
	private string[] playerListTeamNumArray = new string[10];
	public GameObject lineUpManager;
	public GameObject PlayerSwapManager;
	public GameObject PlayerSkillManager;
	public UISlider AverageTeamSkills;
	/// <summary>
	/// This field and avalaibleSubs build up during OnGameRefresh and are reset at its end, because
	/// the method runs many times and would otherwise add onto old totals.
	/// </summary>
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
	/// Slot index set by selectedSubPlayer; PlayerSkillsManager.substitutePlayer swaps this entry
	/// with the chosen bench player.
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

	public void OnGameRefresh () {
		teamLineUp ();
		loadPlayerList ();
		tournament1 = new wcTournament();
		tournament1.addPlayers (GameConstants.teamPlayerList,0,9);
		GameConstants.loadMySelectedTeam ();
		// Each slot reads listPlayers at the same index, so players must not hold more entries
		// than the tournament list.
		for (int i = 0; i < players.Length; i++) {
			TeamManagement team = (TeamManagement)tournament1.listPlayers[i];

			UILabel[] labels = players [i].GetComponentsInChildren<UILabel> ();

			players [i].GetComponentInChildren<UISprite> ().transform.GetChild(0).GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
			// The slider is the four-stat average over 100; stats 40, 50, 50 and 60 average 50 and
			// give 0.5.
			players [i].GetComponentInChildren<UISlider> ().value = (team.Aggression + team.BallControl + team.Dribling + team.Physical) / 4f / 100;
			if (i < 5) {
				// Only the first five slots count toward the team average, each added as a tenth
				// of its value.
				skillAverage += players [i].GetComponentInChildren<UISlider> ().value/10;
			}
			// Players below 0.5 get the alert icon. Child 6, their substitute marker, is shown
			// only for the first three such players; the child indexes follow the slot prefab's
			// order.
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
        // skillAverage / 5 * 10 equals the mean of the five starters' values. Five starters at 0.5
        // give skillAverage 0.25, a slider of 0.5 and a label of 50%.
        AverageTeamSkills.value = skillAverage /5f *10f;
        GameConstants.PLAYER_PERFORMANCE_VALUE = skillAverage / 5f * 10f;
        GameConstants.setPerformance();

		AverageTeamSkills.GetComponentInChildren<UILabel> ().text = (skillAverage / 5f * 1000f).ToString("f0") + "%";
		skillAverage = 0;
		avalaibleSubs = 0;
		PlayerListStorage.plistSave (GameConstants.teamPlayerList);
		GameConstants.unlockPlayers ();
		// The flag is cleared before DowngradeTiredPack's coroutine calls OnGameRefresh again, so
		// the second refresh does not weaken the team a second time.
		if(ControllerScript.isTeamTired){
			DowngradeTiredPack();
			ControllerScript.isTeamTired = false;

		}
	}
	void Update () {
	}
	public void teamLineUp(){
		string[] names = new string[ControllerScript.playerNames.Length];
		string[] numbers = new string[ControllerScript.shirtNumbers.Length];

		Array.Copy(ControllerScript.playerNames, names, ControllerScript.playerNames.Length);
		Array.Copy(ControllerScript.shirtNumbers, numbers, ControllerScript.shirtNumbers.Length);

		// ControllerScript.playerNames and shirtNumbers need at least ten entries each, or this
		// loop throws IndexOutOfRangeException.
		for(int i = 0; i<10;i++){
			playerListTeamArray[i] = names[i];
			playerListTeamNumArray[i] = numbers[i];
		}
	}

	public void loadPlayerList () {
		PlayerListStorage.plistLoad ();
		// A list already saved or held is kept; new players are drawn only when there is none.
		if (GameConstants.teamPlayerList.Count > 0)
			return;
		TeamManagement t;
		for (int i = 0; i< 5; i++) {

			// Unity's integer Random.Range excludes its maximum, so starters draw from about 30–49
			// and 40–59, while slots 5 to 9 draw from higher ranges of 50–69.
			t = new TeamManagement (playerListTeamNumArray [i], playerListTeamArray [i], UnityEngine.Random.Range (30, 50), UnityEngine.Random.Range (40, 60), UnityEngine.Random.Range (40, 60), UnityEngine.Random.Range (40, 60));

			GameConstants.teamPlayerList.Add (t);
		}

		for (int i = 5; i< 10; i++) {

			t = new TeamManagement (playerListTeamNumArray [i], playerListTeamArray [i], UnityEngine.Random.Range (50, 60), UnityEngine.Random.Range (50, 60), UnityEngine.Random.Range (60, 70), UnityEngine.Random.Range (55, 70));

			GameConstants.teamPlayerList.Add (t);
		}
	}


	public void selectedSubPlayer (GameObject  playerSlot) {
		// The slot's GameObject name must parse as an integer; any other name makes int.Parse
		// throw before the panels change.
		playerToSubstitute = int.Parse (playerSlot.name);
		lineUpManager.SetActive (false);
		PlayerSwapManager.SetActive (true);
		PlayerSkillManager.SetActive (false);

	}

	public void BackButtonClicked(){
		if (teamPrefab) {
			teamPrefab.SetActive (true);
		}
		// Both lists are refreshed before the panel check, so every branch shows current data.
		GetComponent<PlayerLineUpManager> ().OnGameRefresh ();
		GetComponent<SubstitutePlayersList> ().OnGameRefresh ();

        // The active panel decides the step: lineup leaves the screen, swap returns to lineup, and
        // skills returns to swap.
        if (lineUpManager.activeInHierarchy) {
			if(Application.loadedLevelName.Equals("Basket_Match")){
				// Quick match, story and world map share the quick end menu; knockout and
				// tournament each have their own.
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

	public void DowngradeTiredPack(){
		float Aggress = 0;
		float Dribl = 0;
		float Physi = 0;
		float ballc = 0;

		float downgradeAmount = 5f;


		// Only the first five entries are weakened, and each entry read from tournament1 is
		// written back at the same index of teamPlayerList, so both lists must keep the same
		// order.
		for (int i = 0; i<5; i++) {
                //replace the player with the weakened version
                TeamManagement player = (TeamManagement)GetComponent<PlayerLineUpManager>().tournament1.listPlayers[i];
                
                // A stat of 40 or more drops by 5 and a lower one is kept, so 42 becomes 37 while
                // 38 stays 38.
                if (player.Aggression >= 40)
                {
                    Aggress = player.Aggression - downgradeAmount;
                } else
                {
                    Aggress = player.Aggression;
                }

                if (player.Dribling >= 40)
                {
                    Dribl = player.Dribling - downgradeAmount;
                } else
                {
                    Dribl = player.Dribling;
                }

                if (player.Physical >= 40)
                {
                    Physi = player.Physical - downgradeAmount;
                } else
                {
                    Physi = player.Physical;
                }

                if (player.BallControl >= 40)
                {
                    ballc = player.BallControl - downgradeAmount;
                } else
                {
                    ballc = player.BallControl;
                }

                    player = new TeamManagement(player.ShirtNumber, player.PlayerName, Aggress, Dribl, Physi, ballc);
                    Aggress = 0;
                    Dribl = 0;
                    Physi = 0;
                    ballc = 0;
                    GameConstants.teamPlayerList.RemoveAt(i);
                    GameConstants.teamPlayerList.Insert(i, player);
                
            }

		PlayerListStorage.plistSave(GameConstants.teamPlayerList);
		StartCoroutine (upgradedPlayerValues());
	}

	/// <summary>
	/// Refreshes the lineup first and the substitute list a moment later, so the substitute list
	/// reads the rebuilt tournament1.
	/// </summary>
	IEnumerator upgradedPlayerValues()
	{

		yield return new WaitForSeconds (0.001f);
		
		GetComponent<PlayerLineUpManager> ().OnGameRefresh ();
		
		yield return new WaitForSeconds (0.021f);
		
		GetComponent<SubstitutePlayersList> ().OnGameRefresh ();
		
		
	}


}
