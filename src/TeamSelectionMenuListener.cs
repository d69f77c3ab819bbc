/*
 * Runs the team and uniform selection menu. Start restores the saved uniform index and team, falls
 * back to a default team, and moves the tutorial guide to its country step. The uniform buttons
 * cycle an index from 1 to 12, load the texture named after it and save it through
 * GameConstants.setMyUniformTexture. A flag click changes the selected team in memory only. Saving
 * the team, clearing the static state of every competition mode and returning to the main menu
 * happen in the alert-dialog handlers, which OnDestroy unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamSelectionMenuListener : MonoBehaviour
{

	public UISprite team1Logo;

	private int indexOfTeam1 = 0;

	string[] arrayOfTeamLogo;

	private string prevSelectedTeam;
    public UILabel teamName;
    public UILabel uniformNo;
    public Material myUniform;
    private int buttonIndex = 1;

    public GameObject current;

	public UILabel nameLabel;
	public UILabel ageLabel;
	public UILabel status;
	public UIToggle option1;
	public UIToggle option2;
	public UIToggle option3;
	private string name;
	private int age;
    private int uiflag;
    public GameObject closeBtn;

    public UnityEngine.Transform CountryWidget;

	void Start ()
	{
        buttonIndex = GameConstants.getMyUniform();
        // Passing null hides the selection marker and reloads the saved index.
        UniformButton(null);
        myUniform.mainTexture = Resources.Load("Textures/Uniform/" + buttonIndex) as Texture2D;
        uniformNo.text = string.Empty + buttonIndex;
		GameConstants.loadMySelectedTeam ();
		prevSelectedTeam = GameConstants.mySelectedTeam;
		arrayOfTeamLogo = ControllerScript.getArrayOfTeams ();
	
		// An empty saved name is replaced with the default team, which is saved at once for the
		// current continent.
		if (GameConstants.mySelectedTeam.Equals (string.Empty))
		{
			
			GameConstants.mySelectedTeam = "MVK";
			GameConstants.saveMySelectedTeam (GameConstants.selectedContinent,1);
		}

		if(GameObject.FindGameObjectWithTag("TutorGuide") != null)
		{
			TutorGuideMenuManager.instance.state = TutorGuideMenuManager.TutorGuideState.SELECT_COUNTRY;
			TutorGuideMenuManager.instance.shouldCheckBoxCollider = true;
		}
        
        // A null team falls back to the first entry of the team list.
        if (GameConstants.mySelectedTeam == null)
		{
			GameConstants.mySelectedTeam = arrayOfTeamLogo[0];
		}

		team1Logo.spriteName = GameConstants.mySelectedTeam;
	}
    /// <summary>
    /// The button's name must be an integer string, because int.Parse throws FormatException
    /// otherwise. The marker object is reparented to the button and centred on it.
    /// </summary>
    public void UniformButton(GameObject button)
    {
        if (button != null)
        {
            buttonIndex = int.Parse(button.name);
            current.SetActive(true);
            current.transform.parent = button.transform;
            current.transform.localPosition = Vector3.zero;
        }
        else
        {
            current.SetActive(false);
            buttonIndex = GameConstants.getMyUniform();
        }
        myUniform.mainTexture = Resources.Load("Textures/Uniform/" + buttonIndex) as Texture2D;
        GameConstants.setMyUniformTexture(buttonIndex);
    }

    public void UniformUpButton()
    {
        // The index wraps from 12 to 1.
        if (buttonIndex < 12)
        {
            buttonIndex++;
        }
        else
        {
            buttonIndex = 1;
        }
        uniformNo.text = string.Empty + buttonIndex;
        myUniform.mainTexture = Resources.Load("Textures/Uniform/" + buttonIndex) as Texture2D;
        GameConstants.setMyUniformTexture(buttonIndex);
    }

    public void UniformDownButton()
    {
        // The index wraps from 1 to 12.
        if (buttonIndex > 1)
        {
            buttonIndex--;
        }
        else
        {
            buttonIndex = 12;
        }
        uniformNo.text = string.Empty + buttonIndex;
        myUniform.mainTexture = Resources.Load("Textures/Uniform/" + buttonIndex) as Texture2D;
        GameConstants.setMyUniformTexture(buttonIndex);
    }
	
	public void backButtonClicked ()
	{
		Instantiate (Resources.Load("Menus/MainMenu"));
		Destroy (transform.root.gameObject);
	}
	
	/// <summary>
	/// Next behaves exactly like back: it opens the main menu and removes this one.
	/// </summary>
	public void nextButtonClicked ()
	{
		backButtonClicked ();
	}

	/// <summary>
	/// The flag object's name serves as the sprite name, the label text and the team identifier.
	/// Nothing is saved until the confirm handler runs.
	/// </summary>
	public void sliderFlagButtonClicked (GameObject flag)
	{
		team1Logo.spriteName = flag.name;
        teamName.text = flag.name;
		GameConstants.mySelectedTeam = flag.name;
	}

	/// <summary>
	/// After saving the team it clears the static progress of the knockout, tournament, wc and
	/// sudden-death modes, then leaves for the main menu.
	/// </summary>
	private void AlertDialogConfirmButtonClicked ()
	{
		GameConstants.saveMySelectedTeam (GameConstants.selectedContinent,1);
		GameAnalyticsManager.SendCustomEvent("teamSelectionMenu:changeTeam:"+GameConstants.mySelectedTeam);
		GameConstants.KnockoutQuitAndResetStaticVariables ();
		GameConstants.tournamentQuitAndResetStaticVariables ();
		wcGameConstants.wcQuitAndResetStaticVariables ();
		koGameConstants.SuddenDeathQuitAndResetStaticVariables ();
		OpenSelectionMenu();

	}
	
	private void AlertDialogCancelButtonClicked ()
	{
		OpenSelectionMenu();
	}

	private void OpenSelectionMenu ()
	{
		Instantiate (Resources.Load("Menus/MainMenu"));
		GameObject.FindGameObjectWithTag ("HeaderMenu").GetComponent<HeaderBarListener> ().updateTeam ();
		// The current state is copied into previousState before the switch to MAIN_MENU.
		MenuManager.previousState = MenuManager.state;
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;

		if (GameObject.FindGameObjectWithTag("TutorGuide") != null)
		{
			TutorGuideMenuManager.instance.state = TutorGuideMenuManager.TutorGuideState.QUICK_MATCH;
			TutorGuideMenuManager.instance.shouldCheckBoxCollider = true;
		}

		Destroy (transform.root.gameObject);
	}
	void OnDestroy(){
		Debug.Log ("Removed From Listener");
		// Removing a handler that was never added has no effect, so these lines are harmless even
		// if the dialog never subscribed.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
	}


}
