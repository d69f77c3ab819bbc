using UnityEngine;

/// <summary>
/// The end of a knockout match. Only a win goes through: it moves the knockout to its next round
/// and saves it, and a win of the final pays the prize in the victory menu. A draw or a loss ends
/// the run.
/// </summary>
public class KnockoutMatchEndMenuManager : MonoBehaviour {

	public UILabel goalsLabel;
	public UILabel team1Label;
	public UILabel team2Label;
	public UISprite team1Sprite;
	public UISprite team2Sprite;
	public GameObject nextMatchButton;

	void Start () {
		// The match is paused while this screen is up; both buttons set the time scale back to 1.
		Time.timeScale = 0;
		InGameState match = Camera.main.GetComponent<InGameState>();
		team1Label.text = GameConstants.mySelectedTeam;
		team2Label.text = ControllerScript.team2Name;
		team1Sprite.spriteName = GameConstants.mySelectedTeam;
		team2Sprite.spriteName = ControllerScript.team2Name;
		goalsLabel.text = match.score_local + GameConstants.DASH + match.score_visiting;

		// Only a win goes through (the score decides: the opponent's name may match the player's).
		bool won = match.score_local > match.score_visiting;
		if (won && GameConstants.knockoutMatchNumber < GameConstants.knockoutTotalMatches - 1) {
			GameConstants.knockoutMatchNumber = GameConstants.knockoutMatchNumber + 1;
			GameConstants.SaveKnockoutStaticVariablesValue();
		} else {
			// The final was won (VictoryMenuListener pays the prize) or the run is lost: either way
			// the run is over, and the next knockout draws new teams.
			if (won)
				Instantiate(Resources.Load("Menus/VictoryMenu"));
			GameConstants.KnockoutQuitAndResetStaticVariables();
			Destroy(nextMatchButton);
		}
	}

	/// <summary>
	/// Reopens the bracket, which loads the saved round.
	/// </summary>
	public void nextMatchButtonClicked(){
		Time.timeScale = 1;
		MenuManager.state = MenuManager.MenuState.KNOCKOUT_MENU;
		ControllerScript.LoadMenuScene();
	}

	public void QuitMatchButtonClicked(){
		Time.timeScale = 1;
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMenuScene();
	}
}
