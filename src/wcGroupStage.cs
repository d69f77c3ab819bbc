/*
 * Builds and runs the World Cup group screen. Start puts the player's team first in a 16-name
 * list, loads any saved tournament or else creates 16 teams, and splits them into four
 * wcTournament groups over indexes 0-3, 4-7, 8-11 and 12-15, sorted by points once a match has
 * been played. The group methods fill each group's four rows and store the top two sprite names in
 * the static a1..d2 fields, which wcKnockOutStage reads. The next button either ends the group
 * stage after wcTotalMatches or picks the next opponent and opens the versus menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class wcGroupStage : MonoBehaviour
{
	private int resetCount;
	

	public UILabel resetCounter;
	public UILabel group;
	public UILabel matchTitleLabel;

	public GameObject[] wcGroupA;
	public GameObject[] wcGroupB;
	public GameObject[] wcGroupC;
	public GameObject[] wcGroupD;

	public GameObject gA;
	public GameObject gB;
	public GameObject gC;
	public GameObject gD;


	private wcTournament tournament1;
	private wcTournament tournament2;
	private wcTournament tournament3;
	private wcTournament tournament4;


	/// <summary>
	/// First- and second-row team names of each group, written by groupA to groupD and read by
	/// wcKnockOutStage to seed its bracket.
	/// </summary>
	public static string a1; 
	public static string b1; 
	public static string c1; 
	public static string d1; 

	public static string a2; 
	public static string b2; 
	public static string c2; 
	public static string d2; 

	string[] teamNamesArray;
	string[] wcTeamArray  = new string[20];


	void Awake ()
	{
	}




	public void loadtournamentTeams()
	{
		wcGameConstants.wcLoadtournamentStaticVariablesValue();
		matchTitleLabel.text = "匹配 # " + wcGameConstants.wcMatchNumber;

		// Teams are created only when no match has been played and the list is still empty, so a
		// loaded save is kept.
		if (wcGameConstants.wcMatchNumber == 0 && wcGameConstants.wcPlayingTeams.Count <= 0)
		{
			tournamentRandomTeamSelection();
		}


	}


	void Start ()
	{
		resetCount = 0;
		resetCounter.text = "重置球赛";
		GameConstants.loadMySelectedTeam ();
		ControllerScript.team1Name = GameConstants.mySelectedTeam;

		teamNamesArray = ControllerScript.getArrayOfTeams ();
		teamLineUp();

		loadtournamentTeams ();

		tournament1 = new wcTournament ();
		tournament1.addTeams (wcGameConstants.wcPlayingTeams, 0, 3);

		tournament2 = new wcTournament ();
		tournament2.addTeams (wcGameConstants.wcPlayingTeams, 4, 7);

		tournament3 = new wcTournament ();
		tournament3.addTeams (wcGameConstants.wcPlayingTeams, 8, 11);

		tournament4 = new wcTournament ();
		tournament4.addTeams (wcGameConstants.wcPlayingTeams, 12, 15);

		// Before the first match all points are 0, so sorting is skipped and teams stay in
		// creation order.
		if(wcGameConstants.wcMatchNumber >= 1){
			tournament1.wcTeams.Sort (new sortByPointsDescending ());
			tournament2.wcTeams.Sort (new sortByPointsDescending ());
			tournament3.wcTeams.Sort (new sortByPointsDescending ());
			tournament4.wcTeams.Sort (new sortByPointsDescending ());
		}

		gA.SetActive (true);
		gB.SetActive (false);
		gC.SetActive (false);
		gD.SetActive (false);


		groupA ();



		// Only the first team whose matchNumber equals the current match is flagged as playing.
		for (int i = 0; i < wcGameConstants.wcPlayingTeams.Count; i++)
		{
			tournamentTeam team = (tournamentTeam)wcGameConstants.wcPlayingTeams [i];
			

			if (team.matchNumber == wcGameConstants.wcMatchNumber)
			{
				team.playing = true;
				break;
			}
		}
	}



	public void teamLineUp(){
		gA.SetActive (true);
		gB.SetActive (false);
		gC.SetActive (false);
		gD.SetActive (false);

		// Slot 0 always holds the player's team; the loop needs teamNamesArray to have at least 16
		// entries.
		teamNamesArray [0] = GameConstants.mySelectedTeam.ToString();
		wcTeamArray[0] = teamNamesArray[0];
		for (int i = 1; i < 16 ; i++) {

			// A later copy of the player's team is overwritten with the array's last name; for
			// example, if it sat at index 5, index 5 takes the last name.
			if (teamNamesArray [i].Equals (GameConstants.mySelectedTeam)) {
				print ("matched: " + teamNamesArray [i]);
				teamNamesArray [i] = teamNamesArray [(teamNamesArray.Length-1)];
			}

			wcTeamArray [i] = teamNamesArray [i];

		}
	}





	public void groupA()
	{
		GameConstants.loadMySelectedTeam ();

		gA.SetActive (true);
		gB.SetActive (false);
		gC.SetActive (false);
		gD.SetActive (false);

		group.text = "小组: A";

		for(int i = 0; i < 4; i++){

			tournamentTeam team = (tournamentTeam)tournament1.wcTeams[i];
			// The row's first four labels in hierarchy order are taken as wins, losses, draws and
			// points, so each row needs at least four UILabels.
			UILabel[] labels = wcGroupA[i].GetComponentsInChildren<UILabel>();

			wcGroupA[i].GetComponentInChildren<UISprite>().spriteName = team.name;
			labels[0].text = team.win.ToString();
			labels[1].text = team.lose.ToString();
			labels[2].text = team.draw.ToString();
			labels[3].text = team.pointss.ToString();


		}

		a1 = wcGroupA [0].GetComponentInChildren<UISprite> ().spriteName;
		a2 = wcGroupA [1].GetComponentInChildren<UISprite> ().spriteName;

		// Keeps the player's team in a1 when it finished second in group A. wcKnockOutStage puts
		// a1 in the first qualifier slot, and its next button starts a quarter-final only when the
		// player's team is in that slot.
		if (a2 == GameConstants.mySelectedTeam.ToString ()) {
			a1 = wcGroupA [1].GetComponentInChildren<UISprite> ().spriteName;
			a2 = wcGroupA [0].GetComponentInChildren<UISprite> ().spriteName;

		}
	}

	public void groupB()
	{
		gA.SetActive (false);
		gB.SetActive (true);
		gC.SetActive (false);
		gD.SetActive (false);

		group.text = "小组: B";

		for(int i = 0; i < 4; i++){
			tournamentTeam team = (tournamentTeam)tournament2.wcTeams[i];

			wcGroupB[i].GetComponentInChildren<UISprite>().spriteName = team.name;
			UILabel[] labels = wcGroupB[i].GetComponentsInChildren<UILabel>();

			labels[0].text = team.win.ToString();
			labels[1].text = team.lose.ToString();
			labels[2].text = team.draw.ToString();
			labels[3].text = team.pointss.ToString();

		}
		b1 = wcGroupB [0].GetComponentInChildren<UISprite> ().spriteName;
		b2 = wcGroupB [1].GetComponentInChildren<UISprite> ().spriteName;
	}

	public void groupC()
	{
		gA.SetActive (false);
		gB.SetActive (false);
		gC.SetActive (true);
		gD.SetActive (false);

		group.text = "小组: C";

		for(int i = 0; i < 4; i++){
			tournamentTeam team = (tournamentTeam)tournament3.wcTeams[i];

			wcGroupC[i].GetComponentInChildren<UISprite>().spriteName = team.name;
			UILabel[] labels = wcGroupC[i].GetComponentsInChildren<UILabel>();

			labels[0].text = team.win.ToString();
			labels[1].text = team.lose.ToString();
			labels[2].text = team.draw.ToString();
			labels[3].text = team.pointss.ToString();

		}

		c1 = wcGroupC [0].GetComponentInChildren<UISprite> ().spriteName;
		c2 = wcGroupC [1].GetComponentInChildren<UISprite> ().spriteName;

	}

	public void groupD()
	{
		gA.SetActive (false);
		gB.SetActive (false);
		gC.SetActive (false);
		gD.SetActive (true);

		group.text = "小组: D";

		for(int i = 0; i < 4; i++){
			tournamentTeam team = (tournamentTeam)tournament4.wcTeams[i];

			wcGroupD[i].GetComponentInChildren<UISprite>().spriteName = team.name;
			UILabel[] labels = wcGroupD[i].GetComponentsInChildren<UILabel>();

			labels[0].text = team.win.ToString();
			labels[1].text = team.lose.ToString();
			labels[2].text = team.draw.ToString();
			labels[3].text = team.pointss.ToString();

		}

		d1 = wcGroupD [0].GetComponentInChildren<UISprite> ().spriteName;
		d2 = wcGroupD [1].GetComponentInChildren<UISprite> ().spriteName;

	}

	public void nextButtonClicked()
	{
		// Refreshing all four groups here sets every a1..d2 field before the qualification check
		// and the knockout screen read them.
		wcGameConstants.wcSavetournamentStaticVariablesValue ();
		groupA ();
		groupB ();
		groupC ();
		groupD ();
		if (wcGameConstants.wcMatchNumber == wcGameConstants.wcTotalMatches) {
			// The player qualifies only by finishing in group A's top two; otherwise the loss menu
			// opens over this screen, which stays in place.
			if (a1 == GameConstants.mySelectedTeam.ToString () || a2 == GameConstants.mySelectedTeam.ToString ()) {
				Instantiate(Resources.Load("Menus/wcKnockOuts"));
				Destroy(transform.root.gameObject);
			} else {
				Instantiate(Resources.Load("SubMenus/wcLossMenu"));
			}

		} else {

			// Indexes 1 to 3 are the player's group opponents. Each is renamed from wcTeamArray,
			// and the first one not yet played becomes the opponent. If all three are marked
			// played, tournamentOppenentTeam keeps its previous value.
			for (int i = 1; i < 4; i++)
			{
				tournamentTeam team = (tournamentTeam)wcGameConstants.wcPlayingTeams [i];
				team.name = wcTeamArray[i];
				if (!team.alreadyPlayedWithHost && team.name != GameConstants.mySelectedTeam)
				{
					team.alreadyPlayedWithHost = true;
					GameConstants.tournamentOppenentTeam = team.name;
					break;

				}
			}


			ControllerScript.team2Name = GameConstants.tournamentOppenentTeam;
			MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
			Instantiate (Resources.Load("Menus/VersusMenu"));
			Destroy(transform.root.gameObject);



		}

	}

	public void backButtonClicked()
	{
		// After the final, the back button asks for confirmation and resets everything; before it,
		// the button returns to the main menu.
		if (wcGameConstants.wcknockoutMatch == 3) {
			// Removing the handler before adding it keeps it subscribed once on this static event,
			// even after repeated taps.
			AlertDialogManager.AlertDialogConfirmButtonClicked -= resetWorldCupAllSettings;
			AlertDialogManager.AlertDialogConfirmButtonClicked += resetWorldCupAllSettings;
			AlertDialogManager.descriptionText = "reset the tournament? all changes will be lost.";
			AlertDialogManager.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
			return;
		}


		MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
		Instantiate (Resources.Load ("Menus/MainMenu"));
		Destroy (transform.root.gameObject);



	}


	void resetWorldCupAllSettings ()
	{
		MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
		Instantiate (Resources.Load ("Menus/MainMenu"));
		wcGameConstants.wcQuitAndResetStaticVariables ();
		resetCount = 0;
		Destroy (transform.root.gameObject);
		AlertDialogManager.AlertDialogConfirmButtonClicked -= resetWorldCupAllSettings;
	}

	/// <summary>
	/// Drops the subscription so the static event does not call into a destroyed object.
	/// </summary>
	void OnDestroy ()
	{
		AlertDialogManager.AlertDialogConfirmButtonClicked -= resetWorldCupAllSettings;
	}


	public void tournamentRandomTeamSelection()
	{

		if (wcGameConstants.wcPlayingTeams == null) {
			Debug.Log (" tournament playing teams was null . ");
			wcGameConstants.wcPlayingTeams = new ArrayList();
		}
		
		for (int i = 0; i < (wcTeamArray.Length - 4); i++)
		{

			tournamentTeam team = new tournamentTeam(wcTeamArray[i], 0, i, false, 0, 0, 0, false);

			wcGameConstants.wcPlayingTeams.Add(team);
		}
	}




	public void resetWorldCup()
	{
		// The first tap only changes the label; the second resets the tournament, loads the main
		// menu and removes this screen.
		resetCount++;
		if (resetCount == 1)
		{
			resetCounter.text = "再次点击";
		}
		if (resetCount == 2){
			Instantiate (Resources.Load ("Menus/MainMenu"));
			wcGameConstants.wcQuitAndResetStaticVariables();
			resetCount = 0;
			resetCounter.text = "重置球赛";
			Destroy(transform.root.gameObject);
		}
	}


	/// <summary>
	/// Orders teams by pointss, highest first: for 4 points against 2, Compare returns -1, so the
	/// 4-point team comes first. Equal points return 0, and ArrayList.Sort is not stable, so tied
	/// teams may change places.
	/// </summary>
	private class sortByPointsDescending : IComparer
	{
		int IComparer.Compare(System.Object a, System.Object b)
		{
			tournamentTeam team1 = (tournamentTeam)a;
			tournamentTeam team2 = (tournamentTeam)b;

			if (team1.pointss < team2.pointss)
			{
				return 1;
			}
			if (team1.pointss > team2.pointss)
			{
				return -1;
			}
			return 0;
		}
	}



}
