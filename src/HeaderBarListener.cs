/*
 * Drives the header bar: it loads the selected team in Awake and fills the name and coin labels in
 * Start. It rewrites the coin label every frame, so coin changes show at once. Its public methods
 * are button handlers that open the store or settings prefabs, switch menu state, save the edited
 * player name to PlayerPrefs and send analytics events.
 */
using UnityEngine;

public class HeaderBarListener : MonoBehaviour {

	public UISprite teamFlag;
	public UILabel coinsLabel;
	public UILabel levelLabel;
	public UILabel NameLabel;
	public UILabel achievementsLabel;


	public UISprite saveName;

	void Awake(){
		GameConstants.loadMySelectedTeam();
		GameConstants.getPlayerName();
		GameConstants.getPlayerAge();
	}


	void Start () {
		Starter ();
	}

	void Update () {

		coinsLabel.text = "" + GameConstants.getCoins();

	}
	
	public void Starter () {
		
		// The name label is filled only when a team has been loaded by Awake.
		if(GameConstants.mySelectedTeam != string.Empty)
		{
			NameLabel.text = GameConstants.getPlayerName();
		}

		coinsLabel.text = "" + GameConstants.getCoins();

	}

	public void updateTeam(){
		GameConstants.loadMySelectedTeam ();

		Debug.Log ("Team change successfully..." + GameConstants.mySelectedTeam);

		coinsLabel.text = "" + GameConstants.getCoins();
		NameLabel.text = GameConstants.getPlayerName();

		teamFlag.GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
	}

	public void updateName()
	{
	}

	public void UpdateMyName()
	{
		// The label text becomes this GameObject's name and is saved under the "playerName" key;
		// the save icon then changes from the tick that edittingMyName sets.
		this.name = NameLabel.text;
		PlayerPrefs.SetString ("playerName", this.name);
		saveName.spriteName = "MOre";


	}

	public void edittingMyName()
	{

		saveName.spriteName = "Tick";
	}

    public void StoreButtonClicked()
    {
        //if its not instatiated of if the store menu is destroyed then instantiate it otherwise leave it.
        if(GameObject.FindGameObjectWithTag("StoreMenu") == null)
        {
            Instantiate(Resources.Load("Menus/StoreMenu"));
            // previousState is recorded as MAIN_MENU whichever menu is showing.
            MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
            MenuManager.state = MenuManager.MenuState.STORE_MENU;
        }
    }

    public void MoreGamesButtonClicked()
    {   
        if(GameObject.FindGameObjectWithTag("UI") != null)
        {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
        }
    }
	
	public void homeButtonClicked() {

		// Reloading the menu scene is skipped when already on the main menu; MenuManager.Start
		// reads this state when the scene loads.
		if(MenuManager.state != MenuManager.MenuState.MAIN_MENU)
        {
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			ControllerScript.LoadMenuScene();
		}
	}

    public void FacebookButtonClicked()
    {
		GameAnalyticsManager.SendCustomEvent ("mainmenu:facebookbutton");
		AndroidNativeConstants.OpenFacebookPage ();
    }

	public void SettingsButtonClicked(){
		
		GameAnalyticsManager.SendCustomEvent ("mainmenu:settings");
		Instantiate(Resources.Load("SubMenus/SettingsMenu"));
		
		if(GameObject.FindGameObjectWithTag("TutorGuide")!=null){
			TutorGuideMenuManager.instance.state = TutorGuideMenuManager.TutorGuideState.CHANGE_TEAM;
			
		}
		
		
		
	}
	
	public void RateUsButtonClicked (){
		
		// The rated flag is recorded before the store page opens.
		ControllerScript.userHasRatedApp();
		Application.OpenURL (AndroidNativeConstants.ratepopubUrl);
	}
}
