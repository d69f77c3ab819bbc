/*
 * Reports the game mode to analytics, with an extra event on first play; in training mode it also
 * hides every object tagged OponentTeam, applies training values and sets an empty team name to
 * USA.
 */
using UnityEngine;

public class TrainingMatchSettings : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{
		if(GameAnalyticsManager.isUserPlayingFirstTime()){
			GameAnalyticsManager.SendCustomEvent("gameMode:firstTime:"+GameModeManager.mode);
		}
		
		GameAnalyticsManager.SendCustomEvent("gameMode:"+GameModeManager.mode);
		
		if(GameModeManager.mode == GameModeManager.GameMode.TRAINING)
		{
			foreach(GameObject oponent in GameObject.FindGameObjectsWithTag("OponentTeam"))
			{
				oponent.SetActive(false);
				TeamManagementScript.TrainingModeValues();
			}
			
			if(GameConstants.mySelectedTeam==string.Empty){
				GameConstants.mySelectedTeam= "USA";
			}
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
