/*
 * Prepares the pre-match screen. It shows both teams, their flags and the game time setting, draws
 * the player's win ratio, accuracy and quickness, and picks the opponent's strength from the game
 * mode. setupOpponentTeams turns an index into static opponent values in TeamManagementScript, and
 * setTeamValues then draws bars from those same statics, so the opponent chart reflects the last
 * index applied. In quick match, setTeam picks a random opponent and the arrow buttons step
 * through strength indexes. Other buttons set difficulty, change the time factor between 1 and 5,
 * open the lineup menu, go back according to the mode, or start the match.
 */
using UnityEngine;

public class VersusMenuListener : MonoBehaviour {
    public UILabel OpponentRank;
	public UILabel team1Name;
	public UILabel team2Name;
	public UISprite team1Flag;
	public UISprite team2Flag;
	public GameObject teamChangingWidget;
	public GameObject Rank;
	public GameObject hand;

	//Opponent Widget Slider and Labels
	public  UISlider  opponentDefense;
	public  UISlider  opponentAccuracy;
	public  UISlider  opponentQuickness;

	public  UILabel opponentDefenseLabel;
	public  UILabel opponentAccuracyLabel;
	public  UILabel  opponentQuicknessLabel;

	//Player's Team Performance Chart
	public UISlider playerAccuracy;
	public UISlider playerQuickness;
	public UISlider playerWinRatio;

	public UILabel playerAccuracyLabel;
	public UILabel playerQuicknessLabel;

	public UILabel playerWinRatioLabel;



	/// <summary>
	/// Static, so it survives this menu being destroyed and rebuilt; once the lineup button has
	/// been pressed, the hint hand stays hidden.
	/// </summary>
	public static bool hasClickedHand = false;



	/// <summary>
	/// Starting strength index for quick match; setTeam replaces it with the chosen group's team
	/// count before Awake uses it.
	/// </summary>
	private int maxRange = 3;

	/// <summary>
	/// Strength index stepped by the arrow buttons. Once they are pressed it stays between 1 and
	/// the team count minus 1.
	/// </summary>
	private int TeamNum = 18;


	/// <summary>
	/// These are field initializers, so the static calls run when the component is created, before
	/// Awake.
	/// </summary>
	string[] teamsArray = ControllerScript.getArrayOfTeams() ;
	string[] clubsArray = ControllerScript.getArrayOfClubTeams();
	public GameObject time;
	// Use this for initialization
	void Awake () {

        // Each time this screen opens, difficulty is reset to easy until a difficulty button is
        // pressed.
        ControllerScript.difficultyState = ControllerScript.DifficultyState.EASY;
		if(hasClickedHand){
			hand.SetActive(false);
		}else{
			hand.SetActive(true);
		}
		if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH){
			// The rank shown counts down as MapLevelNo rises. For example, level 5 shows 16.
			// setTeamValues later sets this label again the same way.
			OpponentRank.text = "排名: "+(21-GameConstants.MapLevelNo);
		}else{
			OpponentRank.text = "";
		}
		setMyTeamValues ();
		// Each mode turns its progress counter into a strength index. Knockout uses |10 - match|,
		// so match 3 gives 7. Tournament uses |8 - match|, so match 1 gives 7 and match 8 gives 0.
		// The cup modes use |6 - (group matches + knockout matches)|, story uses |4 - level|, and
		// world map passes the selected country number directly.
		if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH){
			// setTeam must run first because it sets maxRange to the chosen group's team count,
			// which then becomes the strength index; a group of 10 teams applies case 10.
			setTeam();
			setupOpponentTeams(maxRange);
			teamChangingWidget.SetActive(false);
            Rank.SetActive(false);
		}else if(GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT){
			setupOpponentTeams(Mathf.Abs(10-GameConstants.knockoutMatchNumber));
			teamChangingWidget.SetActive(false);
		}else if(GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT){
			setupOpponentTeams(Mathf.Abs(8 - GameConstants.tournamentMatchNumber));
			teamChangingWidget.SetActive(false);
		}else if(GameModeManager.mode == GameModeManager.GameMode.WORLDCUP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL){
			teamChangingWidget.SetActive(false);
			setupOpponentTeams(Mathf.Abs(6 - (wcGameConstants.wcMatchNumber + wcGameConstants.wcknockoutMatch)));
		}else if(GameModeManager.mode == GameModeManager.GameMode.WORLDMAP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL){
			teamChangingWidget.SetActive(false);
			setupOpponentTeams(GameConstants.selectedCountry);
		}else if(GameModeManager.mode == GameModeManager.GameMode.STORY){
			teamChangingWidget.SetActive(false);
			setupOpponentTeams(Mathf.Abs(4 - StoryModeConstants.levelNumber));
		}else{
			teamChangingWidget.SetActive(false);
		}

		// Names and flags are written again here for every mode; the flag sprites are looked up by
		// the team name itself.
		team1Name.text = GameConstants.mySelectedTeam;
		print ("Region:"+GameConstants.selectedContinent);
		print ("Team2:"+ControllerScript.team2Name);
		team2Name.text = ControllerScript.team2Name;
		team1Flag.spriteName = GameConstants.mySelectedTeam;
		team2Flag.spriteName = ControllerScript.team2Name;
        // The time label starts from the stored factor; the arrow buttons then read the label text
        // back as the current value.
        time.GetComponent<UILabel>().text = ControllerScript.getGamePlayTimeFactor().ToString();
	}

    void Start() {
    }
	
	/// <summary>
	/// Opens the menu matching the current mode and then destroys this whole menu hierarchy; modes
	/// not listed open nothing and only destroy it.
	/// </summary>
	public void backButtonClicked(){
		if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH){
			Instantiate(Resources.Load("Menus/MainMenu"));
		}else if(GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT){
			Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
        }else if(GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT){
			Instantiate(Resources.Load("Menus/TournamentLevelsMenu"));
        }else if(GameModeManager.mode == GameModeManager.GameMode.STORY){
			
			Instantiate(Resources.Load("Menus/SubStoryMenu"));
		}else if(GameModeManager.mode == GameModeManager.GameMode.WORLDCUP){
			Instantiate(Resources.Load("Menus/wcGroupStage"));
		}else if(GameModeManager.mode == GameModeManager.GameMode.WORLDMAP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL){
			Instantiate(Resources.Load("Menus/WorldMapMenu"));
		}
		Destroy(this.transform.root.gameObject);
	}
	
	/// <summary>
	/// Records that the hint hand was followed so later visits hide it, and sets the menu state to
	/// the versus menu before the lineup menu opens.
	/// </summary>
	public void TeamUpgradeButton(){
		
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		GameConstants.managerAdvice = "通过替换新球员来组成最佳五人的阵容";
		Instantiate(Resources.Load("Menus/PlayerLineUpMenu"));
		hasClickedHand = true;
		Destroy(this.transform.root.gameObject);
	}

	/// <summary>
	/// winningTeam is preset to the player's team before play, and the match-end screen compares
	/// against it. This menu is destroyed before the gameplay scene is loaded.
	/// </summary>
	public void startMatchButtonClicked(){
        CcClass.post_show_banner(1, 1);

        if (UnityEngine.GameObject.FindGameObjectWithTag ("UI") != null) {
			AdConstants.currentState = AdConstants.States.OnPlaying;
		}
		ControllerScript.winningTeam = GameConstants.mySelectedTeam;
		MenuManager.state = MenuManager.MenuState.HUD_MENU;
		Destroy(this.transform.root.gameObject);
		ControllerScript.LoadGamePlayScene();
	}

	/// <summary>
	/// The label text holds the current factor. It is parsed, lowered by one down to a floor of 1,
	/// stored and shown again; at 1 nothing changes.
	/// </summary>
	public void LeftArrowClick()
	{
		UILabel timeLabel = GameObject.FindGameObjectWithTag("TimeLabel").GetComponent<UILabel>();
        int timeFactor = int.Parse(timeLabel.text);

		if(timeFactor>1){
			timeFactor--;
			ControllerScript.setGamePlayTimeFactor(timeFactor);
			timeLabel.text = string.Empty+timeFactor;
		}
		
	}
	/// <summary>
	/// Works like the left arrow but raises the factor to a ceiling of 5; at 5 nothing changes.
	/// </summary>
	public void RightArrowClick()
	{
		UILabel timeLabel = GameObject.FindGameObjectWithTag("TimeLabel").GetComponent<UILabel>();
        int timeFactor = int.Parse(timeLabel.text);

		if(timeFactor<5){
			timeFactor++;
			ControllerScript.setGamePlayTimeFactor(timeFactor);
			timeLabel.text = string.Empty+timeFactor;
		}
		
	}
	/// <summary>
	/// The difficulty buttons only set the shared difficulty, and Awake resets it to easy each time
	/// this menu opens.
	/// </summary>
	public void easyButtonClicked(){
		ControllerScript.difficultyState = ControllerScript.DifficultyState.EASY;
	}
	
	public void mormalButtonClicked(){
		ControllerScript.difficultyState = ControllerScript.DifficultyState.NORMAL;
	}
	
	public void hardButtonClicked(){
		ControllerScript.difficultyState = ControllerScript.DifficultyState.HARD;
	}
	
	/// <summary>
	/// Looks up a fixed set of opponent values for indexes 0 to 13, writes them to the
	/// TeamManagementScript statics and redraws the opponent chart. An index outside 0 to 13
	/// matches no case, so the values from an earlier call are kept and drawn again.
	/// </summary>
	private void setupOpponentTeams(int OpponentTeamNumber){
		print("opp#"+OpponentTeamNumber);

		switch(OpponentTeamNumber) {
		case 13:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1f;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4f;
			TeamManagementScript.MAP_DUNKS = 6;
			TeamManagementScript.ENEMY_DEFENCE_VALUE=2f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE= 9f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE =7f;
			break;
		case 12:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1f;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4f;
			TeamManagementScript.MAP_DUNKS = 6;
			TeamManagementScript.ENEMY_DEFENCE_VALUE=2f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE= 9f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE =6.7f;
			break;
		case 11:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1f;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4f;
			TeamManagementScript.MAP_DUNKS = 6;
			TeamManagementScript.ENEMY_DEFENCE_VALUE=3f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE= 9f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE =6.5f;
			break;
		case 10:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1f;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4f;
			TeamManagementScript.MAP_DUNKS = 5;
			TeamManagementScript.ENEMY_DEFENCE_VALUE=3f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE= 8f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE =6.2f;
			break;
		case 9:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1f;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4f;
			TeamManagementScript.MAP_DUNKS = 5;
			TeamManagementScript.ENEMY_DEFENCE_VALUE=4f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE= 7f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE =6f;
			break;
		case 8:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1f;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4f;
			TeamManagementScript.MAP_DUNKS = 5;
			TeamManagementScript.ENEMY_DEFENCE_VALUE=4f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE= 8f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE =5.7f;
			break;
		case 7:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1f;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4f;
			TeamManagementScript.MAP_DUNKS = 5;
			TeamManagementScript.ENEMY_DEFENCE_VALUE=5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE= 7f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE =5.4f;
			break;
		case 6:
			TeamManagementScript.NUMBER_OF_PLAYERS = 1f;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4f;
			TeamManagementScript.MAP_DUNKS = 2;
			TeamManagementScript.ENEMY_DEFENCE_VALUE=5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE= 5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE =5.2f;
			break;
		case 5:
			TeamManagementScript.NUMBER_OF_PLAYERS = 4f;
			TeamManagementScript.NUMBER_OF_ROUNDS = 2f;
			TeamManagementScript.MAP_DUNKS = 1;
			TeamManagementScript.ENEMY_DEFENCE_VALUE=5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE= 4f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE =5f;
			break;
		case 4:
			TeamManagementScript.NUMBER_OF_PLAYERS = 2f;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4f;
			TeamManagementScript.MAP_DUNKS = 2;
			TeamManagementScript.ENEMY_DEFENCE_VALUE=5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE= 3f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE =5f;
			break;
		case 3:
			TeamManagementScript.NUMBER_OF_PLAYERS = 2f;
			TeamManagementScript.NUMBER_OF_ROUNDS = 4f;
			TeamManagementScript.MAP_DUNKS = 4;
			TeamManagementScript.ENEMY_DEFENCE_VALUE=6f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE= 3.5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE =5f;
			break;
		case 2:
			TeamManagementScript.NUMBER_OF_PLAYERS = 2f;
			TeamManagementScript.NUMBER_OF_ROUNDS = 2f;
			TeamManagementScript.MAP_DUNKS = 4;
			TeamManagementScript.ENEMY_DEFENCE_VALUE=2f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE= 4f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE =6f;
			break;
		case 1:
			TeamManagementScript.NUMBER_OF_PLAYERS = 2f;
			TeamManagementScript.NUMBER_OF_ROUNDS = 2f;
			TeamManagementScript.MAP_DUNKS = 4;
			TeamManagementScript.ENEMY_DEFENCE_VALUE=2f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE= 4f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE =5f;
			break;
		case 0:
			TeamManagementScript.NUMBER_OF_PLAYERS = 2f;
			TeamManagementScript.NUMBER_OF_ROUNDS = 2f;
			TeamManagementScript.MAP_DUNKS = 4;
			TeamManagementScript.ENEMY_DEFENCE_VALUE=2f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE= 4f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE =7f;
			break;
		}
		setTeamValues ();
	}
	
	/// <summary>
	/// Steps the strength index down and wraps from 1 to the last team index, so index 0 is never
	/// reached this way. A new random opponent is also picked on each press.
	/// </summary>
	public void buttonUpClicked(){
		if(TeamNum > 1){
			TeamNum--;
			setTeam();
			setupOpponentTeams(TeamNum);
		}else{
			TeamNum = ControllerScript.getArrayOfTeams ().Length-1;
			setTeam();
			setupOpponentTeams(TeamNum);
		}
	}
	/// <summary>
	/// Steps the strength index up and wraps from the last team index back to 1, picking a new
	/// random opponent each time.
	/// </summary>
	public void buttonDownClicked(){
		if(TeamNum < ControllerScript.getArrayOfTeams ().Length-1){
			TeamNum++;
			setTeam();
			setupOpponentTeams(TeamNum);
		}else{
			TeamNum = 1;
			setTeam();
			setupOpponentTeams(TeamNum);
		}
	}
	
	/// <summary>
	/// Picks one of seven team groups with equal chance, since integer Range excludes 8. It stores
	/// the group's name and team count, then draws a team index below that count; a group of 12
	/// teams gives an index from 0 to 11.
	/// </summary>
	private void setTeam(){
		int continent = UnityEngine.Random.Range(1,8);
		if(continent == 1){
			GameConstants.selectedContinent = "America";
			maxRange = ControllerScript.AmericanTeams.Length;
		}else if(continent == 2){
			GameConstants.selectedContinent = "Africa";
			maxRange = ControllerScript.AfricanTeams.Length;
		}else if(continent == 3){
			GameConstants.selectedContinent = "Asia";
			maxRange = ControllerScript.AsianTeams.Length;
		}else if(continent == 4){
			GameConstants.selectedContinent = "Europe";
			maxRange = ControllerScript.EuropianTeams.Length;
		}else if(continent == 5){
			GameConstants.selectedContinent = "Oceania";
			maxRange = ControllerScript.OceanicTeams.Length;
		}else if(continent == 6){
			GameConstants.selectedContinent = "League";
			maxRange = ControllerScript.LeagueTeams.Length;
		}else if(continent == 7){
			GameConstants.selectedContinent = "League2";
			maxRange = ControllerScript.League2Teams.Length;
		}
		int value = UnityEngine.Random.Range(0,maxRange);// from max number of teams in that continent or random continent
		ControllerScript.team2 = value;
		// The group name and the index are both in shared static state before the name lookup, and
		// the opponent's label and flag are refreshed at once.
		ControllerScript.team2Name = ControllerScript.getTeamNameInt(value);
		team2Name.text = ControllerScript.team2Name;
		team2Flag.spriteName = ControllerScript.team2Name;
	}

	//Opponent Widget Team Perfomance 
	private void setTeamValues(){
		// The rank line is rebuilt with the same formula Awake uses, so it stays current after
		// each strength change.
		if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH){
			OpponentRank.text = "排名: "+(21-GameConstants.MapLevelNo);
		} else {
			OpponentRank.text = "";
		}

		// Defence is shown inverted as 100 minus ten times the value, so 2 gives 80% and a bar at
		// 0.8, while 5 gives 50%.
		opponentDefense.value = (100-TeamManagementScript.ENEMY_DEFENCE_VALUE * 10) /100f;
		opponentDefenseLabel.text = (100-TeamManagementScript.ENEMY_DEFENCE_VALUE * 10).ToString("f0") + "%";

		// Accuracy uses a 0 to 10 scale: 9 gives a bar at 0.9 and the label 90%.
		opponentAccuracy.value = TeamManagementScript.ENEMY_ACCURACY_VALUE/10f;
		opponentAccuracyLabel.text = (TeamManagementScript.ENEMY_ACCURACY_VALUE * 10).ToString("f0")+ "%";

		// Quickness is scaled by 12.85, so 7 gives 89.95, shown as 90% with a bar at 0.8995.
		opponentQuickness.value = (TeamManagementScript.ENEMY_QUICKNESS_VALUE * 12.85f) / 100;
		opponentQuicknessLabel.text = (TeamManagementScript.ENEMY_QUICKNESS_VALUE * 12.85f).ToString("f0")+ "%";
    }

	private void setMyTeamValues(){
        // Both counts are held as floats so the division keeps its fraction. With no matches
        // played the ratio is 0%; 3 wins in 4 matches gives 0.75 and 75%.
        float matchesWon = ControllerScript.totalNumberOfMatchesWon ();
		float totalMatches = ControllerScript.totalNumberOfMatchesPlayed ();
		float playerWinRatio;

		if(totalMatches!=0){
			playerWinRatio = matchesWon / totalMatches;
		}else{
			playerWinRatio = 0f;
		}

		playerWinRatioLabel.text = (playerWinRatio * 100).ToString ("f0")+ "%";
		this.playerWinRatio.value = playerWinRatio;

		// Called before the accuracy and quickness values below are read.
		GameConstants.getPerformance ();

		// The accuracy bar divides a 0 to 100 value by 100, so 75 fills it to 0.75.
		playerAccuracy.value = TeamManagementScript.getMyTeamAccuracy () / 100f;
	playerAccuracyLabel.text = TeamManagementScript.PLAYER_ACCURACY_VALUE.ToString("f0")+ "%";

		// Quickness uses a 0 to 10 scale: 6 gives a bar at 0.6 and the label 60%.
		playerQuickness.value = TeamManagementScript.getMyTeamQuickness () / 10f;
		playerQuicknessLabel.text = (TeamManagementScript.getMyTeamQuickness ()*10).ToString("f0")+ "%";
    }
}
