using UnityEngine;

/// <summary>
/// To be attached to the stadium selection menu. The stadium buttons are named by number; stadium 1
/// is always open, the others only once unlocked (ControllerScript.isStadiumUnlock("stadium" + N)).
/// Picking an open stadium keeps it and goes on to the versus menu in the mode already set (a quick
/// match from the main menu's stadium button).
/// </summary>
public class StadiumSelectMenuListener : MonoBehaviour
{
	/// <summary>
	/// The lock icons of stadium 2, 3 and so on.
	/// </summary>
	public GameObject[] locks;

	void Start ()
	{
		for (int i = 0; i < locks.Length; i++)
			locks [i].SetActive (!ControllerScript.isStadiumUnlock ("stadium" + (i + 2)));
	}

	public void SelectStadium (GameObject stadium)
	{
		int number = int.Parse (stadium.name);
		if (number > 1 && !ControllerScript.isStadiumUnlock ("stadium" + number))
			return;
		ControllerScript.setCurrentSelectedStadium (number);
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		Instantiate (Resources.Load ("Menus/VersusMenu"));
		Destroy (transform.root.gameObject);
	}

	/// <summary>
	/// Back to the menu this was opened from: the knockout levels, the selection menu (quick game) or
	/// the main menu.
	/// </summary>
	public void backButtonClicked ()
	{
		if (GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT) {
			MenuManager.state = MenuManager.MenuState.KNOCKOUT_MENU;
			Instantiate (Resources.Load ("Menus/SuddenDeathTournament"));
		} else if (MenuManager.previousState == MenuManager.MenuState.SELECTION_MENU) {
			MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
			Instantiate (Resources.Load ("Menus/SelectionMenu"));
		} else {
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			Instantiate (Resources.Load ("Menus/MainMenu"));
		}
		Destroy (transform.root.gameObject);
	}
}
