/*
 * Runs once when the tournament match-end screen appears. It pauses the game, pays coins and
 * standings points for the finished match, simulates results for every other pair of teams,
 * re-sorts the shared team table and fills in the score labels. Standings live in the static list
 * GameConstants.tournamentPlayingTeams. assigntournamentPoints updates the two teams that just
 * played, then assigntournamentPointsToOtherTeams sorts the whole list ascending by points, which
 * TournamentWinners relies on when it reads the leaders from the end. After the eighth match the
 * winner is decided and the tournament state is reset; otherwise the match counter advances and is
 * saved.
 */
using System.Collections;
using UnityEngine;
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Security;

public class TournamentMatchEndMenuManager : MonoBehaviour {
	
	public UILabel goalsLabel;
	public UILabel team1Label;
	public UILabel team2Label;
	public UILabel coinsEarn;
	public UISprite team1Sprite;
	public UISprite team2Sprite;
	public GameObject nextMatchButton;
	public GameObject restartButton;
	public UILabel menuTitleLabel;
	
	/// <summary>
	/// Set in Start before any points are assigned, and read by assigntournamentPoints. It is only
	/// consulted after the draw check, so a draw never counts as a win.
	/// </summary>
	private bool isPlayerWonMatch = false;

	// Use this for initialization
	void Start () {
        // Freezes gameplay behind this menu; each button handler that leaves the screen sets it
        // back to 1 first.
        Time.timeScale = 0;
		// winningTeam is preset to the player's team when the match is started from the versus
		// menu, so the draw flag is checked ahead of the win flag below.
		if(ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam)){
			isPlayerWonMatch = true;
		}
		// A draw is tested before the win flag, so it pays the draw reward even when winningTeam
		// still names the player's team. Each branch shows the reward, sets the counting label's
		// target and adds the reward to the stored coin balance.
		if(ControllerScript.matchDraw){
			coinsEarn.text = GameConstants.coinsEarntournamentMatchDraw+"";
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsEarntournamentMatchDraw;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarntournamentMatchDraw);
		}
		else if(isPlayerWonMatch){
			coinsEarn.text = GameConstants.coinsEarntournamentMatchWin+"";
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsEarntournamentMatchWin;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarntournamentMatchWin);
			var scoreDif = Camera.main.GetComponent<InGameState>().score_local-Camera.main.GetComponent<InGameState>().score_visiting;
			
			if(scoreDif > 3)
				scoreDif = 3;
		}else{
			coinsEarn.text = GameConstants.coinsEarntournamentMatchLose+"";
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsEarntournamentMatchLose;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarntournamentMatchLose);
		}
		// Order matters: the two playing teams get their result first, then the other teams are
		// simulated and the whole list is sorted by points.
		assigntournamentPoints();
		assigntournamentPointsToOtherTeams();
		team1Label.text = GameConstants.mySelectedTeam;
		team2Label.text = ControllerScript.team2Name;

		team1Sprite.spriteName = GameConstants.mySelectedTeam;
		team2Sprite.spriteName = ControllerScript.team2Name;

		goalsLabel.text = Camera.main.GetComponent<InGameState>().score_local+"-"+Camera.main.GetComponent<InGameState>().score_visiting;
	
		dispayStoreItemDialog();
        // in case of last match, we have to find a winner
		if(GameConstants.tournamentMatchNumber == 8){
			FindWinner();
			Destroy(nextMatchButton);
			Destroy(restartButton);
			GameConstants.tournamentQuitAndResetStaticVariables();
		}else{
			GameAnalyticsManager.SendCustomEvent("tournament:matchesplay:"+GameConstants.tournamentMatchNumber);
			// The counter is advanced and saved here, so the next match number is kept even if the
			// player quits from this screen.
			GameConstants.tournamentMatchNumber = GameConstants.tournamentMatchNumber+1;
			GameConstants.SavetournamentStaticVariablesValue();
			// Moves the next button's first child in from local y 73 to its own position, looping
			// every second.
			iTween.MoveFrom(nextMatchButton.gameObject.transform.GetChild(0).gameObject,iTween.Hash("y",73,"loopType","loop","isLocal",true, "Time",1.0f)); 	
		}
	}
	
	/// <summary>
	/// Updates only the two teams of this match, matched by name. On a draw both get the draw
	/// points; otherwise the winner gets the win points and a win, and the loser gets the lose
	/// points and a loss. Teams with any other name are untouched.
	/// </summary>
	public void assigntournamentPoints(){
		if(ControllerScript.matchDraw){
			for (int i = 0; i < GameConstants.tournamentPlayingTeams.Count; i++) {
				tournamentTeam t = (tournamentTeam)GameConstants.tournamentPlayingTeams[i];
				if(t.name == GameConstants.mySelectedTeam){
					t.pointss = t.pointss + GameConstants.tournamentMatchDrawPoints;
					t.draw = t.draw +1;
				}else if(t.name == GameConstants.tournamentOppenentTeam){
					t.pointss = t.pointss + GameConstants.tournamentMatchDrawPoints;
					t.draw = t.draw +1;
				}
			}
		}else if(isPlayerWonMatch){
			for (int i = 0; i < GameConstants.tournamentPlayingTeams.Count; i++) {
				tournamentTeam t = (tournamentTeam)GameConstants.tournamentPlayingTeams[i];
				if(t.name == GameConstants.mySelectedTeam){
					t.pointss = t.pointss + GameConstants.tournamentMatchWinPoints;
					t.win = t.win +1;
				} else if(t.name == GameConstants.tournamentOppenentTeam){
					t.pointss = t.pointss + GameConstants.tournamentMatchLosePoints;
					t.lose = t.lose +1;
				}
			}
		}else{
			for (int i = 0; i < GameConstants.tournamentPlayingTeams.Count; i++) {
				tournamentTeam t = (tournamentTeam)GameConstants.tournamentPlayingTeams[i];
				if(t.name == GameConstants.mySelectedTeam){
					t.pointss = t.pointss + GameConstants.tournamentMatchLosePoints;
					t.lose = t.lose +1;
				}else if(t.name == GameConstants.tournamentOppenentTeam){
					t.pointss = t.pointss + GameConstants.tournamentMatchWinPoints;
					t.win = t.win +1;
				}

			}
		}
	}

	//This is where we have to assign points to the other teams 
	private void assigntournamentPointsToOtherTeams(){
		// One slot per team that did not play this match. Each consecutive pair of slots is one
		// simulated game, and the value in a slot is both that team's result code and the points
		// it gains.
		int[] matches = new int[GameConstants.tournamentPlayingTeams.Count-2];
		print("tournament playing team total "+GameConstants.tournamentPlayingTeams.Count);

		int i = 0;
		for(i=0;i<matches.Length;i=i+2)
		{
			// Unity's integer Range excludes its maximum, so this yields 0 or 1: 0 makes the pair
			// a loss and a win (0 and 2), and 1 makes it a draw (1 and 1).
			int value = UnityEngine.Random.Range(0 , 2);
			switch(value){
			    case 0:
				   matches[i] = 0;
				   matches[i+1] = 2;
				    break;
			    case 1 :
				   matches[i] = 1;
				   matches[i+1] = 1;
			    break;
			    case 2 :
				   matches[i] = 2;
				   matches[i+1] = 1;
			    break;
			}	
		}
		for (int j = 0; j < matches.Length; j++) {
			print("the random array value is. "+matches[j]);
		}
		// k advances only for teams that did not play this match, so the n-th such team in list
		// order takes slot n. For example, with teams A (player), B, C (opponent) and D, the two
		// results go to B and D.
		int k = 0;
        for (int j = 0; j < GameConstants.tournamentPlayingTeams.Count; j++) {
            tournamentTeam t = (tournamentTeam)GameConstants.tournamentPlayingTeams[j];
            print("tournament teamm " + t + "  " + GameConstants.mySelectedTeam + "   " + GameConstants.tournamentOppenentTeam);
            if (t.name == GameConstants.mySelectedTeam || t.name == GameConstants.tournamentOppenentTeam) {
                continue;
            } else {
                switch (matches[k]) {
                    case 0:
                        t.lose = t.lose + 1;
                        break;
                    case 1:
                        t.draw = t.draw + 1;
                        break;
                    case 2:
                        t.win = t.win + 1;
                        break;
                }
                // The result code doubles as points: 0 for a loss, 1 for a draw, 2 for a win.
                t.pointss = t.pointss + matches[k];
                k = k + 1;
            }
        }
		// Sorts ascending, which leaves the teams with the most points at the end of the list.
		GameConstants.tournamentPlayingTeams.Sort(new sortByPoints());
	}
	
	/// <summary>
	/// Opens a confirmation dialog for a restart. Removing the handlers before adding them keeps
	/// each one subscribed only once, even if the button is pressed again.
	/// </summary>
	public void restartButtonClicked(){
        Time.timeScale = 1;
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogDeductCoinsConfirmButonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogDeductCoinsCancelButtonClicked;
		AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent(this.AlertDialogDeductCoinsConfirmButonClicked);
		AlertDialogManager.AlertDialogCancelButtonClicked += new AlertDialogManager.OnClickEvent(this.AlertDialogDeductCoinsCancelButtonClicked);
		AlertDialogManager.descriptionText = GameConstants.coinsToRestartKnockoutMatch +  " coins will be deduct ";
		AlertDialogManager.enableCloseButton = true;
		Instantiate(Resources.Load("SubMenus/AlertDialog"));
	}
	
	/// <summary>
	/// Points the menu scene at the tournament menu and saves the standings before the scene
	/// changes.
	/// </summary>
	public void nextMatchButtonClicked(){
        Time.timeScale = 1;
		MenuManager.state = MenuManager.MenuState.TOURNAMENT_MENU;
		GameConstants.SavetournamentStaticVariablesValue();
		ControllerScript.LoadMenuScene();
	}
	
	public void tellFriendButtonClicked(){
    }
	public void QuitMatchButtonClicked(){
        Time.timeScale = 1;
		if(GameConstants.tournamentMatchNumber == 8){
			QuitTournament();
		}else{
			QuitTournament();
		}
	}
	
	private void dispayStoreItemDialog(){
		if(ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam)){
			return;
		}
		if(ControllerScript.totalNumberOfMatchesPlayed()%2 == 0){
			if(!StoreItemsManagerScript.isUnlimitedEnergyUnlocked()){
				return;
			}
			if(!StoreItemsManagerScript.isPerfectSnatchUnlocked()){
				return;
			}
			
		}else{
			if(!StoreItemsManagerScript.isPerfectSnatchUnlocked()){
				return;
			}
			if(!StoreItemsManagerScript.isUnlimitedEnergyUnlocked()){
				return;
			}
		}
	}
	
	/// <summary>
	/// Sends the player to the main menu; the tournament state was already saved or reset in Start.
	/// </summary>
	private void QuitTournament(){
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMenuScene();
	}
	
	/// <summary>
	/// Confirm keeps the tournament by saving its state before returning to the main menu, while
	/// cancel below resets that state instead.
	/// </summary>
	private void AlertDialogConfirmButtonClicked() {
		print ("onclick Event recieved in button listener");
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.SavetournamentStaticVariablesValue();
		ControllerScript.LoadMenuScene();
		
	}
	
	void AlertDialogCancelButtonClicked() {
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.tournamentQuitAndResetStaticVariables();
		ControllerScript.LoadMenuScene();
	}
	
	void AlertDialogDeductCoinsConfirmButonClicked() {
	}
	
	void AlertDialogDeductCoinsCancelButtonClicked() {
	}
	
	/// <summary>
	/// The dialog events are static, so the handlers are removed here to stop a destroyed menu from
	/// being called. Removing a handler that was never added does nothing.
	/// </summary>
	void OnDestroy() {
		print ("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
		
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogDeductCoinsConfirmButonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogDeductCoinsCancelButtonClicked;
	}
	
	/// <summary>
	/// Decides the tournament from the sorted table. The player wins if their team is the sole
	/// leader or is among the teams tied on the top points; otherwise the lost menu is shown.
	/// </summary>
	private void FindWinner() { 
        print ("my selected team is "+GameConstants.mySelectedTeam);
		ArrayList topTeams = TournamentWinners(GameConstants.tournamentPlayingTeams);
		if(topTeams.Count == 1){
			tournamentTeam t = (tournamentTeam) topTeams[0];
			if(t.name == GameConstants.mySelectedTeam){
				YouWon();
				
			}else {
				YouLose();
			}
		}else{
			bool playerWon = false;
			String winners = "Winners are ";
			for (int i = 0; i < topTeams.Count; i++) {
				tournamentTeam t = (tournamentTeam) topTeams[i];
				print(" team "+t.name + "  " + GameConstants.mySelectedTeam);
				if(t.name == GameConstants.mySelectedTeam){
					playerWon = true;
				}
				winners = winners + t.name +"  ";
			}
			if(playerWon){
				YouWon();
			}else {
				YouLose();
			}
		}
	}
	
	private void YouWon() {
		GameAnalyticsManager.SendCustomEvent("tournament:win");
        // The achievement is unlocked only if it is not unlocked already, so winning again does
        // not repeat it.
        if (!AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.WINTOURNAMENT)) {
            AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.WINTOURNAMENT);
        }
        Instantiate(Resources.Load("Menus/VictoryMenu"));
	}
	
	private void YouLose() {
		Instantiate(Resources.Load("SubMenus/LostMenu"));
	}
	
	/// <summary>
	/// Needs a non-empty list sorted ascending by points. It starts from the last team and walks
	/// backwards while points equal the leader's. For points 3, 5, 7, 7 it returns both teams with
	/// 7 and stops at 5.
	/// </summary>
	private ArrayList TournamentWinners(ArrayList tournamentPlayingTeams){
		ArrayList winners = new ArrayList();
		tournamentTeam t2 = (tournamentTeam)tournamentPlayingTeams[tournamentPlayingTeams.Count-1];
		winners.Add(t2);
		print ("first winner is "+t2.name+" "+t2.pointss);
		for (int i = tournamentPlayingTeams.Count-2; i >= 0; i--) {
			tournamentTeam t1 = (tournamentTeam)tournamentPlayingTeams[i];
			if(t2.pointss == t1.pointss){
				winners.Add(t1);
				print ("other winner is "+t1.name+"  "+t1.pointss);
			}else {
				print ("other losers is "+t1.name+"  "+t1.pointss);
				break;
			}
		}
		return winners;
	}

	/// <summary>
	/// Orders teams by points ascending: the team with more points sorts later, and equal points
	/// compare equal.
	/// </summary>
	sealed private class sortByPoints : IComparer
	{
		int IComparer.Compare(System.Object a, System.Object b)
		{
			var team1 = (tournamentTeam)a;
			var team2 = (tournamentTeam)b;
			if (team1.pointss > team2.pointss)
				return 1;
			else if (team1.pointss < team2.pointss)
				return -1;
			else
				return 0;
		}

	}
	
}
