/*
 * On start, shows a title and prize for the current game mode, adds the prize to the saved coins
 * and makes the prize label count up to it; Destroy closes the menu.
 */
using UnityEngine;

public class VictoryMenuListener : MonoBehaviour {
	public UILabel text;
	public UILabel winningPrize;
	void Start () {


		// Knockout, tournament, and world cup or quarterfinal each use their own prize constant;
		// any other mode leaves the labels unchanged and awards no coins.
		if (GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT) {
			this.text.text = "美国冠军";
			this.winningPrize.text = koGameConstants.coinsToWinSuddenDeathTournament.ToString ();
			GameConstants.updateCoins (GameConstants.getCoins () + koGameConstants.coinsToWinSuddenDeathTournament);
			// The counting label then counts from zero up to this value, one step per frame.
			this.winningPrize.gameObject.GetComponent<NGUICountingLabelScript> ().endingValue = koGameConstants.coinsToWinSuddenDeathTournament;
		} else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT) {
			this.text.text = "俱乐部王";
			this.winningPrize.text = GameConstants.coinsEarntournamentWin.ToString ();
			GameConstants.updateCoins (GameConstants.getCoins () + GameConstants.coinsEarntournamentWin);
			this.winningPrize.gameObject.GetComponent<NGUICountingLabelScript> ().endingValue = GameConstants.coinsEarntournamentWin;
		} else if (GameModeManager.mode == GameModeManager.GameMode.WORLDCUP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL) {
			text.text = "赢得球赛了";
			this.winningPrize.text = wcGameConstants.coinsToWinCup.ToString ();
			GameConstants.updateCoins (GameConstants.getCoins () + wcGameConstants.coinsToWinCup);
			this.winningPrize.gameObject.GetComponent<NGUICountingLabelScript> ().endingValue = wcGameConstants.coinsToWinCup;
		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The one-argument call below is Unity's Object.Destroy, which takes effect at the end of the
	/// frame, so the menu scene load below is still reached.
	/// </summary>
	public void Destroy(){
		Destroy (this.transform.root.gameObject);
		if (GameModeManager.mode == GameModeManager.GameMode.WORLDCUP ||GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL) {
			ControllerScript.LoadMenuScene ();
		}
	}
}
