/*
 * Fills and drives the World Cup knockout bracket. Start loads the saved tournament and seeds
 * eight quarter-finalists from the group stage's a1..d2 fields. It adds semi-finalists once
 * wcknockoutMatch is at least 1 and finalists once it is at least 2, showing each round's team
 * flags and saving the state. The next button compares slot 0 of the current round with the
 * player's team, then either opens the versus menu against slot 1 or shows the loss menu.
 */
using UnityEngine;
using System.Collections;

public class wcKnockOutStage : MonoBehaviour {


	public UISprite[] qualifiers;
	public UISprite[] semiFinalist;
	public UISprite[] Finalist;
	public UISprite Winner;
	public GameObject nextBtn;

	private wcTournament quarterFinals;
	private wcTournament semiFinals;
	private wcTournament final;

	private string[] wcQualifiedTeam = new string[8];
	private string[]  wcSemifinalTeam = new string[4];
	private string[]  wcfinalTeam = new string[2];


	void Start(){
		
		
		// After the final (wcknockoutMatch 3) the winner flag is shown and the next button is
		// removed.
		if (wcGameConstants.wcknockoutMatch == 3) {
			Winner.spriteName = ControllerScript.winningTeam;
			Destroy (nextBtn);
		}
		if (!ControllerScript.winningTeam.Equals (GameConstants.mySelectedTeam)) {
		}

		wcGameConstants.wcLoadtournamentStaticVariablesValue ();

		// Qualifiers alternate group winners and runners-up, so slot 0 is a1 and slot 1 is b1, the
		// pair the next button matches first.
		wcQualifiedTeam [0] = wcGroupStage.a1;
		wcQualifiedTeam [1] = wcGroupStage.b1;
		wcQualifiedTeam [2] = wcGroupStage.c1;
		wcQualifiedTeam [3] = wcGroupStage.d1;
		wcQualifiedTeam [4] = wcGroupStage.a2;
		wcQualifiedTeam [5] = wcGroupStage.b2;
		wcQualifiedTeam [6] = wcGroupStage.c2;
		wcQualifiedTeam [7] = wcGroupStage.d2;

		// super8Selection appends eight teams rather than replacing the list, so if wcKOTeams
		// already holds entries, the flags below show those earlier ones.
		super8Selection ();

		quarterFinals = new wcTournament ();
		quarterFinals.addTeams (wcGameConstants.wcKOTeams, 0, 7);

		for (int i = 0; i < 8; i++) {
			tournamentTeam team = (tournamentTeam)wcGameConstants.wcKOTeams [i];
			qualifiers [i].spriteName = team.name;
		}

		/*
		 * super 4 
		 */

		wcSemifinalTeam [0] = ControllerScript.winningTeam;
		wcSemifinalTeam [1] = wcGroupStage.c1;
		wcSemifinalTeam [2] = wcGroupStage.b2;
		wcSemifinalTeam [3] = wcGroupStage.d2;

		// The semi-final list is winningTeam, c1, b2 and d2; super4 only uses it from knockout
		// match 1 on.
		super4 ();

		/*
		 * finals
		 */

		wcfinalTeam [0] = ControllerScript.winningTeam;
		int rndm = Random.Range (0, 2); 
		wcfinalTeam [1] = wcGroupStage.d2;
		print ("D2 Team: "+ wcGroupStage.d2);
		
		// The final pairs winningTeam with d2 and is only built from knockout match 2 on.
		finalContender ();

	}

	void Update(){
	}

	public void super8Selection()
	{
		wcGameConstants.wcLoadtournamentStaticVariablesValue();
		if (wcGameConstants.wcKOTeams == null) {
			Debug.Log (" tournament playing teams was null . ");
			wcGameConstants.wcKOTeams = new ArrayList ();
		}
		for (int i = 0; i < 8; i++)
		{
			tournamentTeam team = new tournamentTeam (wcQualifiedTeam [i], 0, i, false, 0, 0, 0, false);
			wcGameConstants.wcKOTeams.Add (team);
		}
	}

	void super4(){
		if (wcGameConstants.wcknockoutMatch >= 1) {
			super4Selection ();

			for (int i = 0; i < 4; i++) {
				tournamentTeam team = (tournamentTeam)wcGameConstants.wcSFTeams [i];
				semiFinalist [i].spriteName = team.name;
			}

			semiFinals = new wcTournament ();
			semiFinals.addTeams (wcGameConstants.wcSFTeams, 0, 3);


			// Saved straight away so the semi-final list is stored with the rest of the
			// tournament.
			wcGameConstants.wcSavetournamentStaticVariablesValue ();
		}
	}

	public void super4Selection()
	{
		wcGameConstants.wcLoadtournamentStaticVariablesValue();
		if (wcGameConstants.wcSFTeams == null) {
			Debug.Log (" tournament playing teams was null . ");
			wcGameConstants.wcSFTeams = new ArrayList ();
		}
		for (int i = 0; i < 4; i++)
		{
			tournamentTeam team = new tournamentTeam (wcSemifinalTeam [i], 0, i, false, 0, 0, 0, false);
			wcGameConstants.wcSFTeams.Add (team);
			print (team.name);
		}
	}

	void finalContender(){
		if (wcGameConstants.wcknockoutMatch >= 2) {
			wcGameConstants.wcLoadtournamentStaticVariablesValue ();
			if (wcGameConstants.wcFinalTeams == null) {
				Debug.Log (" tournament playing teams was null . ");
				wcGameConstants.wcFinalTeams = new ArrayList ();
			}
			for (int i = 0; i < 2; i++) {
				tournamentTeam team = new tournamentTeam (wcfinalTeam [i], 0, i, false, 0, 0, 0, false);
				wcGameConstants.wcFinalTeams.Add (team);
			}

			for (int i = 0; i < 2; i++) {
				tournamentTeam team = (tournamentTeam)wcGameConstants.wcFinalTeams [i];
				Finalist [i].spriteName = team.name;
			}
			final = new wcTournament ();
			final.addTeams (wcGameConstants.wcFinalTeams, 0, 1);


			wcGameConstants.wcSavetournamentStaticVariablesValue ();
		}

	}

	public void backBtn()
	{
		MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
		Instantiate (Resources.Load ("Menus/wcGroupStage"));
		Destroy (transform.root.gameObject);
	}


	/// <summary>
	/// The game mode is set to QUARTERFINAL whatever the round.
	/// </summary>
	public void nextButtonClicked(){
		GameModeManager.mode = GameModeManager.GameMode.QUARTERFINAL;
		MenuManager.state = MenuManager.MenuState.WCKNOCKOUTS;
		// In the first round, a player's team that is not in slot 0 gets neither a versus nor a
		// loss menu from this button.
		if (wcGameConstants.wcknockoutMatch == 0 && qualifiers [0].spriteName.Equals(GameConstants.mySelectedTeam.ToString())) {

			GameConstants.tournamentOppenentTeam = qualifiers [1].spriteName;

			ControllerScript.team2Name = GameConstants.tournamentOppenentTeam;


			Instantiate (Resources.Load ("Menus/VersusMenu"));
			Destroy(transform.root.gameObject);
		}

		// The later rounds use the same rule: slot 0 must be the player's team and slot 1 is the
		// opponent; anything else opens the loss menu.
		if (wcGameConstants.wcknockoutMatch == 1) {
			if (semiFinalist [0].spriteName.Equals (GameConstants.mySelectedTeam.ToString ())) {
				GameConstants.tournamentOppenentTeam = semiFinalist [1].spriteName;

				ControllerScript.team2Name = GameConstants.tournamentOppenentTeam;


				Instantiate (Resources.Load ("Menus/VersusMenu"));
				Destroy(transform.root.gameObject);
			} else {
				Instantiate (Resources.Load ("SubMenus/wcLossMenu"));
				print ("You loosed the tournament");
			}
		}

		if (wcGameConstants.wcknockoutMatch == 2) {
			if (Finalist [0].spriteName.Equals (GameConstants.mySelectedTeam.ToString ())) {
				GameConstants.tournamentOppenentTeam = Finalist [1].spriteName;

				ControllerScript.team2Name = GameConstants.tournamentOppenentTeam;


				Instantiate (Resources.Load ("Menus/VersusMenu"));
				Destroy(transform.root.gameObject);
			} else {
				Instantiate (Resources.Load ("SubMenus/wcLossMenu"));
				print ("You loosed the tournament");
			}
		}

	}
}
