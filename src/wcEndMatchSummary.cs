/*
 * Shows the end-of-match summary for the world cup modes and moves the tournament on. Start pauses
 * game time, shows the score, decides whether the player won, awards coins and saves the
 * tournament state. The buttons resume time, record group-stage results (the player's own match
 * plus random results for the other teams), save, and load the next scene. The points methods
 * expect wcPlayingTeams to hold the player's group at indices 0–3 and further groups in blocks of
 * four.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class wcEndMatchSummary : MonoBehaviour {

	public UILabel goalsLabel;
	private bool isPlayerWonMatch;
	public UILabel team1Label;
	public UILabel team2Label;
	public UILabel coinsEarn;
	public UISprite  team1Sprite;
	public UISprite  team2Sprite;
	public GameObject nextMatchButton;
	public GameObject restartButton;
	
	public UILabel menuTitleLabel;
	
	
	// Use this for initialization
	void Start () {
		// Pauses game time while the summary is shown; every exit path sets it back to 1.
		Time.timeScale = 0;
		goalsLabel.text = Camera.main.GetComponent<InGameState >().score_local +"-"+Camera.main.GetComponent<InGameState >().score_visiting ;

		if(ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam))
		{
			isPlayerWonMatch=true;
		}
		// In quarterfinal mode a draw also counts as a win for the rest of this component.
		if(ControllerScript.matchDraw && GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL)
		{
			isPlayerWonMatch=true;
		}
		
		// The draw branch is checked first, so a quarterfinal draw earns the draw coins, not the
		// win coins. A loss only sets the text and adds no coins.
		if(ControllerScript.matchDraw)
		{
			coinsEarn.text = wcGameConstants.coinsEarnWCMatchDraw.ToString();
			GameConstants.updateCoins( GameConstants.getCoins() + wcGameConstants.coinsEarnWCMatchDraw);
		}
		else if(isPlayerWonMatch)
		{
			coinsEarn.text =  wcGameConstants.coinsEarnWCMatchWin.ToString();
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = wcGameConstants.coinsEarnWCMatchWin;
			GameConstants.updateCoins( GameConstants.getCoins() + wcGameConstants.coinsEarnWCMatchWin);					
		}
		else
		{
			coinsEarn.text = wcGameConstants.coinsEarnWCMatchLose.ToString();
		}
			
		team1Label.text = GameConstants.mySelectedTeam;
		team2Label.text = ControllerScript.team2Name;
		team1Sprite.spriteName = GameConstants.mySelectedTeam;
		team2Sprite.spriteName = ControllerScript.team2Name;
		dispayStoreItemDialog();
		
		
		// After the last match, world cup mode removes the next-match button. In other modes the
		// knockout counter is stepped and saved.
		if(wcGameConstants.wcMatchNumber==wcGameConstants.wcTotalMatches)
		{		
			if(GameModeManager.mode == GameModeManager.GameMode.WORLDCUP)
			{
			    Destroy(nextMatchButton);
			}
			else
			{
				wcGameConstants.wcknockoutMatch ++;
				wcGameConstants.wcSavetournamentStaticVariablesValue();
				
				print ("Saved: "+wcGameConstants.wcknockoutMatch);
			}
		}
		else
		{
			wcGameConstants.wcSavetournamentStaticVariablesValue();
		}
			
	}
	
	
	/// <summary>
	/// Adds the player's match result to the player's group, indices 0–3, matching teams by name. A
	/// draw gives both sides wcMatchDrawPoints; otherwise the winner gets the win points and the
	/// loser the lose points, and the win, lose or draw counts are updated.
	/// </summary>
	public void assigntournamentPoints(){
		//DRAW_MATCH_RESULT
		if(ControllerScript.matchDraw)
		{
			
			for(int i=0;i<4;i++){
				tournamentTeam team = (tournamentTeam)wcGameConstants.wcPlayingTeams[i];
				if(team.name==GameConstants.mySelectedTeam)
				{
					team.pointss = team.pointss+wcGameConstants.wcMatchDrawPoints;
					team.draw++;
				}else if(team.name==GameConstants.tournamentOppenentTeam){
					team.pointss = team.pointss+wcGameConstants.wcMatchDrawPoints;
					team.draw++;
				}
				
				
			}
		}
		//MATCH WIN RESULT
		
		else if(isPlayerWonMatch)
		{
			 for(int i=0;i<4;i++){
				
				tournamentTeam team = (tournamentTeam)wcGameConstants.wcPlayingTeams[i];
					
				if(team.name==GameConstants.mySelectedTeam)
				{
					print("you win.");
					team.pointss = team.pointss+wcGameConstants.wcMatchWinPoints;
					team.win++;
				}else if(team.name==GameConstants.tournamentOppenentTeam){
					team.pointss = team.pointss+wcGameConstants.wcMatchLosePoints;
					team.lose++;
				}
			}
		}
           //LOSE_MATCH_RESULT
		  else
		{
			for(int i=0;i<4;i++)
			{
				
				tournamentTeam team = (tournamentTeam)wcGameConstants.wcPlayingTeams[i];
				if(team.name==GameConstants.mySelectedTeam){
					team.pointss = team.pointss+wcGameConstants.wcMatchLosePoints;
					team.lose++;
				}else if(team.name==GameConstants.tournamentOppenentTeam){
					team.pointss = team.pointss+wcGameConstants.wcMatchWinPoints;
					team.win++;
				}
			}
		}
	}
	
	
	void assigntournamentPointsToMyGroupTeams(){
		
		// The array is filled in pairs, so an odd team count would index past its end. Each value
		// is both the outcome (0 loss, 1 draw, 2 win) and the points added.
		int[] teamResult = new int[wcGameConstants.wcPlayingTeams.Count];
		
		for(int m=0; m<teamResult.Length;m=m+2){
			
			// The integer Range excludes the upper bound, so x is 0, 1 or 2.
			int x = UnityEngine.Random.Range (0,3);
			
			switch(x)
			{
			case 0:
				teamResult[m]= 0;
				teamResult[m+1]= 2;
				break;
				
			case 1:
				teamResult[m]= 2;
				teamResult[m+1]= 0;
				break;
				
			case 2:
				teamResult[m]= 1;
				teamResult[m+1]= 1;
				break;
			}
			
		}
		
		int resultIndex = 0;
		
		// The player and the opponent are skipped, so the other two group teams take teamResult[0]
		// and [1], a single pair with matching results: x = 1 gives the first team a win and +2,
		// and the second a loss and +0.
		for(int i=0;i<4;i++)
		{
			tournamentTeam team = (tournamentTeam)wcGameConstants.wcPlayingTeams[i];
			
			if(team.name==GameConstants.mySelectedTeam||team.name==GameConstants.tournamentOppenentTeam)
				{
					continue;
				}
			
			
				switch(teamResult[resultIndex])
				{
				case 0:
					team.lose++;
					break;
					
				case 1:
					team.draw++;
					break;
					
				case 2:
					team.win++;
					break;
				}
			
			team.pointss = team.pointss+teamResult[resultIndex];
			
			resultIndex++;
		}	
	}
	
	/// <summary>
	/// Gives each further group of four a random result from two fixed patterns per match number.
	/// With a match number outside 1–3 the values stay 0, so every team gets a loss and 0 points.
	/// For example, match 2 with x = 1 gives a block the results 2, 2, 0, 0.
	/// </summary>
	void assigntournamentPointsToOtherTeams(){
		
		int[] teamResult = new int[wcGameConstants.wcPlayingTeams.Count];
		
		for(int m=4; m<teamResult.Length;m=m+4){
			
			// Range(0,2) yields only 0 or 1, picking one of the two patterns.
			int x = UnityEngine.Random.Range (0,2);
			
			if(wcGameConstants.wcMatchNumber==1)
			{
				print("Match: 1");
				
				switch(x)
				{
				case 0:
					teamResult[m]= 2;
					teamResult[m+1]= 0;
					teamResult[m+2]= 2;
					teamResult[m+3]= 0;
					break;
					
				case 1:
					teamResult[m]= 1;
					teamResult[m+1]= 1;
					teamResult[m+2]= 0;
					teamResult[m+3]= 2;
					break;
				}
			
			}
			
			
			if(wcGameConstants.wcMatchNumber==2)
			{
				print("Match: 2");
				switch(x)
				{
				case 0:
					teamResult[m]= 0;
					teamResult[m+1]= 1;
					teamResult[m+2]= 2;
					teamResult[m+3]= 1;
					break;
					
				case 1:
					teamResult[m]= 2;
					teamResult[m+1]= 2;
					teamResult[m+2]= 0;
					teamResult[m+3]= 0;
					break;
				}
			}
			
			if(wcGameConstants.wcMatchNumber==3)
			{
				print("Match:3");
				switch(x)
				{
				case 0:
					teamResult[m]= 2;
					teamResult[m+1]= 2;
					teamResult[m+2]= 0;
					teamResult[m+3]= 0;
					break;
					
				case 1:
					teamResult[m]= 0;
					teamResult[m+1]= 0;
					teamResult[m+2]= 2;
					teamResult[m+3]= 2;
					break;
				}
			}
		}
		
		// resultIndex moves only for teams that are not skipped, so it stays in step with i unless
		// the player's or the opponent's team appears from index 4 onward.
		int resultIndex = 4;
		
		for(int i=4;i<wcGameConstants.wcPlayingTeams.Count;i++)
		{
			tournamentTeam team = (tournamentTeam)wcGameConstants.wcPlayingTeams[i];
			
			if(team.name==GameConstants.mySelectedTeam||team.name==GameConstants.tournamentOppenentTeam)
				{
					continue;
				}
			
			
				if(teamResult[resultIndex] == 3){
					team.win++;team.draw++;
				}else if(teamResult[resultIndex]==0){
					team.lose++;
				}else if(teamResult[resultIndex]==1){
					team.draw++;
				}else if(teamResult[resultIndex]==2){
					team.win++;
				}
			

			
			team.pointss = team.pointss+teamResult[resultIndex];
			
			resultIndex++;
		}	
	}
	
	public void restartButtonClicked()
	{
		//Restart game
		Time.timeScale = 1;
		
		
		// During the knockouts the counter is stepped back one before the replay. In both stages a
		// replay happens only when winningTeam equals team1Name; otherwise the lose dialog prefab
		// is loaded from Resources.
		if(wcGameConstants.wcknockoutMatch>0){
			if(ControllerScript.winningTeam == ControllerScript.team1Name){
			
				wcGameConstants.wcknockoutMatch--;
				ControllerScript.winningTeam = GameConstants.mySelectedTeam;
				wcGameConstants.wcSavetournamentStaticVariablesValue();
				// Saving and then loading again makes the static tournament values match the
				// stored copy before the gameplay scene loads.
				wcGameConstants.wcLoadtournamentStaticVariablesValue();
					ControllerScript.LoadGamePlayScene();
					
				}else if(ControllerScript.winningTeam != ControllerScript.team1Name){
					Instantiate(Resources.Load("SubMenus/wcLooseDialog"));
				}
		}else if((wcGameConstants.wcMatchNumber <=wcGameConstants.wcTotalMatches)&&(wcGameConstants.wcknockoutMatch==0)){
			if(ControllerScript.winningTeam == ControllerScript.team1Name){
				ControllerScript.winningTeam = GameConstants.mySelectedTeam;
					wcGameConstants.wcSavetournamentStaticVariablesValue();
					wcGameConstants.wcLoadtournamentStaticVariablesValue();
					
					ControllerScript.LoadGamePlayScene();
					
				}else if(ControllerScript.winningTeam != ControllerScript.team1Name){
					Instantiate(Resources.Load("SubMenus/wcLooseDialog"));
				}
		}
	}
	public void nextMatchButtonClicked()
	{
		Time.timeScale = 1;
		
		// The player's result is recorded before wcMatchNumber is raised, so
		// assigntournamentPointsToOtherTeams picks its pattern by the new number: after match 1 it
		// uses the match 2 table.
		if((wcGameConstants.wcMatchNumber <=wcGameConstants.wcTotalMatches)&&(wcGameConstants.wcknockoutMatch==0)){
			
				assigntournamentPoints();
				wcGameConstants.wcMatchNumber++;
				assigntournamentPointsToOtherTeams();
				assigntournamentPointsToMyGroupTeams();
		}
		wcGameConstants.wcSavetournamentStaticVariablesValue();
	
		// A win while the knockout counter is 3 opens the victory menu; anything else returns to
		// the world cup menu.
		if(wcGameConstants.wcknockoutMatch==3 && isPlayerWonMatch)
		{
			
			
			Instantiate(Resources.Load("Menus/VictoryMenu"));
			// Destroying the root removes the whole summary UI along with this component.
			Destroy(transform.root.gameObject);
		}
		else
		{
			
			MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
			ControllerScript.LoadMenuScene();
			Destroy(transform.root.gameObject);
		}
		
	}
	
	public void tellFriendButtonClicked()
	{
		
		
	}
	
	public void QuitMatchButtonClicked()
	{
		Time.timeScale = 1;
		if(wcGameConstants.wcknockoutMatch==3 && isPlayerWonMatch)
		{
			Instantiate(Resources.Load("Menus/VictoryMenu"));
			Destroy(transform.root.gameObject);
		}
		else
		{
			QuitTournament();
		}
	
	}
	
	private void dispayStoreItemDialog(){
		if(ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam))
			return;
		
	}
	
	/// <summary>
	/// Records the group-stage results in the same order as nextMatchButtonClicked and saves, then
	/// goes to the main menu.
	/// </summary>
	void QuitTournament(){
		
				if((wcGameConstants.wcMatchNumber <=wcGameConstants.wcTotalMatches)&&(wcGameConstants.wcknockoutMatch==0)){
				
					assigntournamentPoints();
					wcGameConstants.wcMatchNumber++;
					assigntournamentPointsToOtherTeams();
					assigntournamentPointsToMyGroupTeams();
					
				}
				wcGameConstants.wcSavetournamentStaticVariablesValue();
	 
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			ControllerScript.LoadMenuScene();
			Time.timeScale = 1;
		
		
	}
	
	void AlertDialogConfirmButtonClicked()
	{
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		// Confirming resets the tournament's static values before leaving; cancelling saves them
		// instead.
		wcGameConstants.wcQuitAndResetStaticVariables();
		ControllerScript.LoadMenuScene();
	}
	void AlertDialogCancelButtonClicked()
	{
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		wcGameConstants.wcSavetournamentStaticVariablesValue();
		ControllerScript.LoadMenuScene();
	}
	
	void AlertDialogDeductCoinsConfirmButonClicked()
	{
	}
	
	void AlertDialogDeductCoinsCancelButtonClicked()
	{
	}
	
	/// <summary>
	/// Removes these handlers from the static AlertDialogManager events so they are not called on a
	/// destroyed object.
	/// </summary>
	void OnDestroy()
	{
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -=AlertDialogCancelButtonClicked;
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogDeductCoinsConfirmButonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogDeductCoinsCancelButtonClicked;
		
	}
	
	/// <summary>
	/// Orders teams by pointss in ascending order: a team with more points compares as greater, so
	/// a sort with this comparer puts the lowest-scoring team first.
	/// </summary>
	class sortByPoints : IComparer{

     int IComparer.Compare(System.Object a, System.Object b)
     {
		
		tournamentTeam team1 = (tournamentTeam)a;
		tournamentTeam team2 = (tournamentTeam)b;
	
        if((team1.pointss) > (team2.pointss))
        {

            return 1;
        }
            
        else if((team1.pointss) < (team2.pointss))
        {
            return -1;
        }            
        else
        {
			return 0;
		}
		
	}
	
			
}
}
