/*
 * Shows the result of the tournament final and pays the player. Awake puts the static
 * descriptionText in the label; Start runs later and replaces it with a win or loss message,
 * chosen by comparing ControllerScript.winningTeam with the player's team, and adds the matching
 * coin amount. Each button saves the tournament state, sets the next menu state, reloads the menu
 * scene and destroys this dialog's root object.
 */
using UnityEngine;
using System;

public class wcFinalDialogue : MonoBehaviour
{

    // create a delegate type
    public delegate void OnClickEvent();
    // A button clicked event
    public static event OnClickEvent AlertDialogConfirmButtonClicked;
    public static event OnClickEvent AlertDialogCancelButtonClicked;

    /* Public Fields */
    public static string descriptionText;
    public static bool enableCloseButton;

    public UILabel descriptionLabel;

    public GameObject closeButton;
    public GameObject alertBoxBody;

    private void Start() {
		// Coins go up on both paths: with the current values, 250 for a win and 50 otherwise.
		if (ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam)) {

			descriptionLabel.text = "祝贺你。你获得了2015年\n世界杯的优胜奖: " + wcGameConstants.coinsToWinCup.ToString () + " 金币";
			GameConstants.updateCoins (GameConstants.getCoins () + wcGameConstants.coinsToWinCup);
		} else {
			descriptionLabel.text = "坏运气。你失去了\n2015年世界杯亚军: " + wcGameConstants.coinsToLooseCup.ToString () + " 金币";
			GameConstants.updateCoins (GameConstants.getCoins () + wcGameConstants.coinsToLooseCup);
		}

	}

    private void Awake()
    {
		descriptionLabel.text = descriptionText;
    }



    /* Event Handlers */
    public void closeButtonClicked()
    {
        Debug.Log("cancel button click");


		wcGameConstants.wcSavetournamentStaticVariablesValue ();
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMenuScene();
		Destroy (transform.root.gameObject);


    }


    public void okButtonClicked()
	{
		Debug.Log("ok button taped on alertbox");
		wcGameConstants.wcSavetournamentStaticVariablesValue ();
		MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
		ControllerScript.LoadMenuScene();
		Destroy (transform.root.gameObject);

    }

	public void destory()
	{
		Destroy (transform.root.gameObject);
	}

}
