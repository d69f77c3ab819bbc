/*
 * Runs the in-game pause menu. Start freezes play by setting Time.timeScale to 0 and hides the
 * object tagged MobileJoystick. It shows the restart button only in quick match, sets the music
 * and auto-replay sprites from ControllerScript settings, and removes the auto-replay row when
 * EveryPlay is off. The handlers either resume by restoring the time scale and joystick, or leave
 * the match according to GameModeManager.mode, saving knockout or tournament progress first where
 * needed. Every exit path sets timeScale back to 1 before loading a scene, because the time scale
 * carries over into the loaded scene.
 */
using UnityEngine;

public class PauseMenuListener : MonoBehaviour {
		private GameObject mobileJoystick;
		public GameObject musicStatus = null;
		public GameObject restartButton = null;
		public GameObject autoReplayStatus = null;
		public UIToggle option1,option2, option3;
		// Use this for initialization
		void Start ()
		{
				SoundEffectManager.instance.stopCrowdSound();
				if(GameModeManager.mode==GameModeManager.GameMode.QUICK_MATCH){
					restartButton.SetActive(true);
				}
				else{
						restartButton.SetActive(false);
				}
				mobileJoystick = GameObject.FindGameObjectWithTag ("MobileJoystick");
				// The joystick reference is cached here because an inactive object can no longer
				// be found by tag. Every handler below relies on this reference to show the
				// joystick again.
				mobileJoystick.SetActive (false);
				Time.timeScale = 0;
				if(ControllerScript.isSoundOn())
				{
						musicStatus.gameObject.GetComponent<UISprite>().spriteName="BtnOn";
				}
				else{
					musicStatus.gameObject.GetComponent<UISprite>().spriteName="BtnOff";
				}
				if(ControllerScript.isAutoReplayEnabled())
				{
						autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName="BtnOn";
				}
				else{
						autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName="BtnOff";
				}
				if(!ControllerScript.isEveryPlayOn()){
						// Destroys the auto-replay button's parent, which removes the whole row
						// rather than just the button.
						Destroy (autoReplayStatus.transform.parent.gameObject);
				}
		}
		
		public void ResumeButtonClicked()
		{
				Time.timeScale = 1;
				SoundEffectManager.instance.playCrowdSound();
				// Destroy takes effect at the end of the frame, so the next line still runs while
				// this component is alive.
				Destroy(transform.root.gameObject);
				mobileJoystick.SetActive (true);
		}
		
		void Update () {
		}
		
		public void MusicStatus()
		{
		// The sprite name doubles as the toggle state: BtnOn means sound is on, so a click flips
		// both the sprite and the stored setting.
		if(musicStatus.gameObject.GetComponent<UISprite>().spriteName== "BtnOn")
		{
			musicStatus.gameObject.GetComponent<UISprite>().spriteName="BtnOff";
			ControllerScript.toggleSoundOnOff(false);
		}
		else
		{
			musicStatus.gameObject.GetComponent<UISprite>().spriteName="BtnOn";
			ControllerScript.toggleSoundOnOff(true);
		}
		}
		public void AutoEveryPlayReplayStatus()
		{
			if(autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName== "BtnOn")
			{
				autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName ="BtnOff";
				// The auto-replay setting is passed as 0 for off and 1 for on.
				ControllerScript.AutoReplayOnOff(0);
			}
			else
			{
				autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName="BtnOn";
				ControllerScript.AutoReplayOnOff(1);
			}
		}
		public void EndMatchButtonClicked()
		{
			if(GameAnalyticsManager.isUserPlayingFirstTime()){
				GameAnalyticsManager.SendCustomEvent("ManuallyEndMatch:firstTime");
			}
			else{
				GameAnalyticsManager.SendCustomEvent ("ManuallyEndMatch:others");
			}
			if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH||GameModeManager.mode == GameModeManager.GameMode.TRAINING||GameModeManager.mode == GameModeManager.GameMode.STORY||GameModeManager.mode == GameModeManager.GameMode.WORLDMAP)
			{
				Time.timeScale=1;
				mobileJoystick.SetActive (true);
				MenuManager.state=MenuManager.MenuState.MAIN_MENU;
				ControllerScript.LoadMenuScene();
			}
			else if(GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT)
			{
				Time.timeScale=1;
				mobileJoystick.SetActive (true);
				AlertDialogConfirmButtonClicked();
			}
			else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT) {
				Time.timeScale=1;
				mobileJoystick.SetActive (true);
				AlertDialogtournamentConfirmButtonClicked();
			}
			else if(GameModeManager.mode== GameModeManager.GameMode.WORLDCUP || GameModeManager.mode== GameModeManager.GameMode.QUARTERFINAL)
			{
				Time.timeScale=1;
				mobileJoystick.SetActive (true);
				// Leaving a world cup or quarter-final match records the opponent, team2Name, as
				// the winner before the tournament state is saved.
				ControllerScript.winningTeam = ControllerScript.team2Name;
				wcGameConstants.wcSavetournamentStaticVariablesValue();
				MenuManager.state=MenuManager.MenuState.MAIN_MENU;
				ControllerScript.LoadMenuScene();
				Destroy(gameObject.transform.root.gameObject);
			}
		}
		
		public void RestartButtonClicked()
		{
				
		Time.timeScale=1;
		mobileJoystick.SetActive (true);
		ControllerScript.LoadGamePlayScene();
		}
		/// <summary>
		/// Confirm path for knockout: saves the knockout static values, then returns to the main
		/// menu.
		/// </summary>
		void AlertDialogConfirmButtonClicked()
		{
			Debug.Log("onclick Event recieved in button listener");
			MenuManager.state=MenuManager.MenuState.MAIN_MENU;
			GameConstants.SaveKnockoutStaticVariablesValue();
			MenuManager.state=MenuManager.MenuState.MAIN_MENU;
			ControllerScript.LoadMenuScene();
		}
		/// <summary>
		/// Cancel path for knockout: resets the knockout values instead of saving them.
		/// </summary>
		void AlertDialogCancelButtonClicked()
		{
			MenuManager.state=MenuManager.MenuState.MAIN_MENU;
			GameConstants.KnockoutQuitAndResetStaticVariables();
			ControllerScript.LoadMenuScene();
			
		}
		
		
		
		void AlertDialogtournamentConfirmButtonClicked()
		{
			Debug.Log("onclick Event recieved in button listener");
			MenuManager.state=MenuManager.MenuState.MAIN_MENU;
			GameConstants.SavetournamentStaticVariablesValue();
			MenuManager.state=MenuManager.MenuState.MAIN_MENU;
			ControllerScript.LoadMenuScene();
		}
		
		
		void AlertDialogtournamentCancelButtonClicked()
		{
			MenuManager.state=MenuManager.MenuState.MAIN_MENU;
			GameConstants.tournamentQuitAndResetStaticVariables();
			ControllerScript.LoadMenuScene();
			
		}
		/// <summary>
		/// Removes the four alert handlers from AlertDialogManager's static events so they stop
		/// pointing at a destroyed menu. Removing a handler that was never added does nothing.
		/// </summary>
		void OnDestroy()
		{
			Debug.Log ("Removed From Listener");
			AlertDialogManager.AlertDialogConfirmButtonClicked-=AlertDialogConfirmButtonClicked;
			AlertDialogManager.AlertDialogCancelButtonClicked-=AlertDialogCancelButtonClicked;
			AlertDialogManager.AlertDialogConfirmButtonClicked-=AlertDialogtournamentConfirmButtonClicked;
			AlertDialogManager.AlertDialogCancelButtonClicked-=AlertDialogtournamentCancelButtonClicked;
			
		}
}
