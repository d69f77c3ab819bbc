/*
 * Mode selection menu. Each choice sets GameModeManager.mode and usually MenuManager states,
 * instantiates the next menu prefab from Resources and destroys this menu's root. World cup and
 * tournament are gated. An unlocked mode starts at once. With enough coins, a confirm dialog opens
 * whose static event is wired to AlertDialogConfirmButtonClicked, with the two flags recording
 * which mode is pending. Otherwise a coins alert shows the cost. The confirm handler deducts the
 * fee, unlocks the mode and starts it. OnDestroy detaches the handler.
 */
using System;
using UnityEngine;

public class SelectionMenuListener : MainMenuListener
{
	public static string centerObject;
	public GameObject lockIconKnockoutGameObject;
	public GameObject lockIconTournamentGameObject;
	public GameObject lockIconWorldcupGameObject;
	public GameObject menuItemsWidget;
	/// <summary>
	/// Set in pairs so that the shared confirm handler knows which mode the dialog is about. If
	/// both are false, the handler takes the knockout branch.
	/// </summary>
	private bool isTournmaentGoingToUnlock;
	private bool isWorldcupGoingToUnlock;

	private void Awake ()
	{
		MenuManager.setVisibleAnimated (this.menuItemsWidget);
	}

	/// <summary>
	/// Removes lock icons only for tournament and world cup; the knockout lock icon is left as it
	/// is.
	/// </summary>
	private void Start ()
	{
		if (GameConstants.isTournamentUnlock ()) {
			UnityEngine.Object.Destroy (this.lockIconTournamentGameObject);
		}
		if (GameConstants.isWorldcupUnlocked ()) {
			UnityEngine.Object.Destroy (this.lockIconWorldcupGameObject);
		}
	}

	/// <summary>
	/// Unlike startKnockout and startTournament, this also records SELECTION_MENU as the previous
	/// state.
	/// </summary>
	public void OpenQucikGame ()
	{
		GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
		MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
		MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;
		UnityEngine.Object.Instantiate (Resources.Load ("Menus/StadiumSelectMenu"));
		UnityEngine.Object.Destroy (base.transform.root.gameObject);
	}

	public void OpenKnockout ()
	{
		this.startKnockout ();
	}

	public void OpenWorldCup ()
	{
		if (GameConstants.isWorldcupUnlocked ()) {
			this.startWorldCup ();
		} else if (GameConstants.coinsToUnlockWorldCup <= GameConstants.getCoins ()) {
			this.isWorldcupGoingToUnlock = true;
			this.isTournmaentGoingToUnlock = false;
			// This is a static event, so OnDestroy must remove the handler when this menu goes
			// away.
			AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent (this.AlertDialogConfirmButtonClicked);
			AlertDialogManager.descriptionText = "世界杯报名费: \n" + GameConstants.coinsToUnlockWorldCup + " 金币";
			AlertDialogManager.prizeValue = wcGameConstants.coinsToWinCup;
			AlertDialogManager.enableCloseButton = true;
			UnityEngine.Object.Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		} else {
			// The cost and name are set on static fields before the dialog is created.
			CoinsAlertMenuListener.itemCost = GameConstants.coinsToUnlockWorldCup;
			CoinsAlertMenuListener.itemName = "球赛模式";
			UnityEngine.Object.Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"));
		}
	}

	private void startKnockout ()
	{
		GameModeManager.mode = GameModeManager.GameMode.KNOCKOUT;
		MenuManager.state = MenuManager.MenuState.KNOCKOUT_MENU;
		UnityEngine.Object.Instantiate (Resources.Load ("Menus/SuddenDeathTournament"));
		UnityEngine.Object.Destroy (base.transform.root.gameObject);
	}

	private void startTournament ()
	{
		GameModeManager.mode = GameModeManager.GameMode.TOURNAMENT;
		MenuManager.state = MenuManager.MenuState.TOURNAMENT_MENU;
		UnityEngine.Object.Instantiate (Resources.Load ("Menus/TournamentLevelsMenu"));
		UnityEngine.Object.Destroy (base.transform.root.gameObject);
	}

	/// <summary>
	/// Unlike the other start methods, this one sets no MenuManager state.
	/// </summary>
	public void startWorldCup ()
	{
		GameModeManager.mode = GameModeManager.GameMode.WORLDMAP;
		UnityEngine.Object.Instantiate (Resources.Load ("Menus/WorldMapMenu"));
		UnityEngine.Object.Destroy (base.transform.root.gameObject);
	}

	public void Opentournament ()
	{
		if (GameConstants.isTournamentUnlock ()) {
			this.startTournament ();
		} else if (GameConstants.coinsToUnlockTournament <= GameConstants.getCoins ()) {
			this.isTournmaentGoingToUnlock = true;
			this.isWorldcupGoingToUnlock = false;
			AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent (this.AlertDialogConfirmButtonClicked);
			AlertDialogManager.descriptionText = "比赛报名费: \n" + GameConstants.coinsToUnlockTournament + " 金币";
			AlertDialogManager.prizeValue = GameConstants.coinsEarntournamentWin;
			AlertDialogManager.enableCloseButton = true;
			UnityEngine.Object.Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		} else {
			CoinsAlertMenuListener.itemCost = GameConstants.coinsToUnlockTournament;
			CoinsAlertMenuListener.itemName = "比赛模式";
			UnityEngine.Object.Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"));
		}
	}

	/// <summary>
	/// Loads the gameplay scene through ControllerScript instead of instantiating a menu prefab,
	/// and does not destroy this menu itself.
	/// </summary>
	public void OpenTraningMatch ()
	{
		GameModeManager.mode = GameModeManager.GameMode.TRAINING;
		ControllerScript.LoadGamePlayScene ();
	}

	public void OpenRemoveAdsDialog ()
	{
	}

	public void OpenRateUsDialog ()
	{
		Debug.Log (" open rate us dialog. ");
		base.RateUsButtonClicked ();
	}

	public void BackButtonClicked ()
	{
		// The ad state switches to OnMainMenu only when an object tagged UI exists.
		if (GameObject.FindGameObjectWithTag ("UI") != null) {
			AdConstants.currentState = AdConstants.States.OnMainMenu;
		}
		MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		UnityEngine.Object.Instantiate (Resources.Load ("Menus/MainMenu"));
		UnityEngine.Object.Destroy (base.transform.root.gameObject);
	}

	public void openStoreMenu ()
	{
		UnityEngine.Object.Instantiate (Resources.Load ("Menus/StoreMenu"));
		MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
		MenuManager.state = MenuManager.MenuState.STORE_MENU;
		UnityEngine.Object.Destroy (base.transform.root.gameObject);
	}

	/// <summary>
	/// The fee is deducted by writing back the current coins minus the fee. For example, 1200 coins
	/// and a 500 fee leave 700. The balance is not checked again here; it was checked before the
	/// dialog opened. Achievements are unlocked only if not already unlocked.
	/// </summary>
	private void AlertDialogConfirmButtonClicked ()
	{
		if (this.isTournmaentGoingToUnlock) {
			Debug.Log ("isTournmaentGoingToUnlock");
			GameConstants.updateCoins (GameConstants.getCoins () - GameConstants.coinsToUnlockTournament);
			if (!AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.UNLOCKTOURNAMENT)) AchievementManager.UnlockAchievement (AchievementManager.AchievementNames.UNLOCKTOURNAMENT);
			GameAnalyticsManager.SendCustomEvent ("Unlock:tournament");
			GameConstants.unLockTournament ();
			this.startTournament ();
		} else if (this.isWorldcupGoingToUnlock) {
			Debug.Log ("isWorldcupGoingToUnlock");
			GameConstants.updateCoins (GameConstants.getCoins () - GameConstants.coinsToUnlockWorldCup);
			GameConstants.unlockWorldCup ();
			this.startWorldCup ();
		} else {
			Debug.Log ("KnockOutIs Going to be unlocked");
			GameConstants.updateCoins (GameConstants.getCoins () - GameConstants.coinsToUnlockKnockOut);
			if (!AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.UNLOCKKNOCKOUT)) AchievementManager.UnlockAchievement (AchievementManager.AchievementNames.UNLOCKKNOCKOUT);
			GameAnalyticsManager.SendCustomEvent ("Unlock:knockout");
			GameConstants.unlockKnockout ();
			this.startKnockout ();
		}
		// Runs after the start method has queued this menu's root for destruction. Unity defers
		// Destroy to the end of the frame, so this line still executes.
		GameObject.FindGameObjectWithTag ("HeaderMenu").GetComponent<HeaderBarListener> ().updateTeam ();
	}

	private void OnDestroy ()
	{
		
		// Removing the handler from the static event stops it from calling into a destroyed menu.
		// In C#, removing a handler that was never added does nothing.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent (this.AlertDialogConfirmButtonClicked);
	}
}
