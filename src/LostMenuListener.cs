using UnityEngine;

public class LostMenuListener : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void QuitTournament()
    {
        // Set before the reset and scene load so the state is already MAIN_MENU.
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        GameConstants.tournamentQuitAndResetStaticVariables();
		ControllerScript.LoadMenuScene ();
    }
}
