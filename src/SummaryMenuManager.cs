/*
 * Shows the score screen between rounds and at the end of a match. On Start it pauses game time,
 * stops the crowd sound, hides the replay button and the mobile joystick, and fills the labels and
 * flags from static match state. It then nudges the panels and animates the background in, and
 * picks a round heading or a final summary heading. Quick match uses
 * TeamManagementScript.NUMBER_OF_ROUNDS as the round limit and other modes use 4. When the match
 * is over, Start records the winner (quick match only) and sends analytics. continueButtonClicked
 * checks the same limit again: it either removes the overlay and restores the joystick so play
 * resumes, or it hands off to the line-up menu.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Security.Cryptography;
using UnityEngine.UI;

public class SummaryMenuManager : MonoBehaviour
{
	public UILabel title;
	
	public UILabel name_team1;
	
	public UILabel name_team2;
	
	public UILabel goals_team1;
	
	public UILabel goals_team2;
	
	public UISprite flag_team1;
	
	public UISprite flag_team2;

    public GameObject content;

    public GameObject background;
    /// <summary>
    /// Start sets this false before it calls CallAnanalytics, so that method sends the full-match
    /// events and not the mode events.
    /// </summary>
    private Boolean isHalfTime;
    /// <summary>
    /// Found in Start and kept, so continueButtonClicked can re-enable the same object; it stays
    /// null when no object has the MobileJoystick tag.
    /// </summary>
    private GameObject mobileJoystick;
    void Awake()
    {
    }

	
	// Use this for initialization
	void Start ()
	{
        SoundEffectManager.instance.stopCrowdSound();
        // Time.timeScale 0 freezes scaled time, so the tween below has to pass ignoretimescale to
        // animate at all.
        Time.timeScale = 0;

        // FindGameObjectWithTag returns null when nothing has the tag, so this line requires a
        // PlayerRing in the scene.
        GameObject.FindGameObjectWithTag("PlayerRing").GetComponent<Ring>().hideReplayButton();
        mobileJoystick = GameObject.FindGameObjectWithTag("MobileJoystick");
        if (mobileJoystick != null)
        {
              mobileJoystick.SetActive(false);  
        }
		updateData ();
		// Before the content is shown, content and background move up 0.1 world units and the
		// title moves down 1 unit.
		content.transform.position = new Vector3 (content.transform.position.x,content.transform.position.y+0.1f,content.transform.position.z);
		title.transform.position = new Vector3 (title.transform.position.x,title.transform.position.y-1f,title.transform.position.z);
		background.transform.position = new Vector3 (background.transform.position.x,background.transform.position.y+0.1f,background.transform.position.z);
		content.SetActive (true);
		// ScaleFrom grows the background from zero to its current scale over 1 second, even while
		// timeScale is 0.
		iTween.ScaleFrom(background,iTween.Hash("x",0,"y",0,"Time",1,"z",0,"ignoretimescale", true));

        isHalfTime = false;

        if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH)
        {

            // The heading shows CURRENT_ROUND_NUMBER - 1. With a limit of 4 and a current number
            // of 3, the heading carries 2; once the number exceeds the limit (5), the final
            // heading is shown instead.
            if (GameConstants.CURRENT_ROUND_NUMBER <= TeamManagementScript.NUMBER_OF_ROUNDS)
            {
                title.text = "轮 " + (GameConstants.CURRENT_ROUND_NUMBER - 1);
            }
            else
            {
                title.text = "总结";
                // With equal goals neither branch runs, and GameConstants.winner keeps whatever
                // value it already had.
                if (GameStatsScript.ownTeamGoals > GameStatsScript.otherTeamGoals)
                    GameConstants.winner = GameConstants.Winner.PLAYER;
                else if (GameStatsScript.ownTeamGoals < GameStatsScript.otherTeamGoals)
                    GameConstants.winner = GameConstants.Winner.AI;

                CallAnanalytics();
            }
        }
        else
        {

            // Modes other than quick match use a fixed limit of 4 rounds and do not set
            // GameConstants.winner here.
            if (GameConstants.CURRENT_ROUND_NUMBER <= 4)
            {
                title.text = "轮 " + (GameConstants.CURRENT_ROUND_NUMBER - 1);
            }
            else
            {
                title.text = "总结";
                CallAnanalytics();
            }
        }

	}

	/// <summary>
	/// Team names also serve as sprite names for the flags. Prefixing string.Empty turns a null
	/// name into an empty label and turns the goal counts into text.
	/// </summary>
	void updateData ()
	{
		name_team1.text = GameConstants.mySelectedTeam;
        Debug.Log("Name:" + ControllerScript.team2Name);
        name_team2.text = string.Empty +ControllerScript.team2Name;
		flag_team1.spriteName = GameConstants.mySelectedTeam;
		flag_team2.spriteName = ControllerScript.team2Name;
		goals_team1.text = string.Empty + GameStatsScript.ownTeamGoals;
		goals_team2.text = string.Empty + GameStatsScript.otherTeamGoals;
		
	}
	
	void showContent ()
	{
		
	}

	/// <summary>
	/// The camera swap, crowd sound, passing flag and timeScale 1 are applied before the branch, so
	/// they take effect whether play continues or the match ends. The round limit here must match
	/// the one used in Start.
	/// </summary>
	public void continueButtonClicked()
	{
        Camera.main.GetComponent<InGameState>().swapPositions();

        SoundEffectManager.instance.playCrowdSound();
        Camera.main.GetComponent<Camera_Game>().isPassing = true;
        Time.timeScale = 1;
        float numberOfRounds;
        if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH)
        {
            numberOfRounds = TeamManagementScript.NUMBER_OF_ROUNDS;
        }
        else
        {
            numberOfRounds = 4;
        }
		if (GameConstants.CURRENT_ROUND_NUMBER <= numberOfRounds)
		{
            Time.timeScale = 1;
            // Destroying the root removes the whole summary overlay. The joystick is re-enabled
            // only when Start found one.
            Destroy(this.gameObject.transform.root.gameObject);
            if (mobileJoystick != null)
            {
                mobileJoystick.SetActive(true);
            }
		}
		else
		{
            // The match is over, so control passes to the line-up menu. The ad state changes only
            // when an object tagged UI exists.
            ControllerScript.lineUpMenuCalled();
            if (GameObject.FindGameObjectWithTag("UI") != null)
                AdConstants.currentState = AdConstants.States.OnGameOver;
            Destroy(this.gameObject.transform.root.gameObject);
		}
	}

	private void displayRateUsDialog()
	{
		// For example, the dialog opens after 2, 4 or 6 matches played, never after 0, and only
		// while hasUserRatedApp is false.
		if (ControllerScript.totalNumberOfMatchesPlayed () % 2 == 0 && ControllerScript.totalNumberOfMatchesPlayed () != 0 && !ControllerScript.hasUserRatedApp ()) {
			Instantiate (Resources.Load("SubMenus/RateUsDialog"));
		}
	}

	/// <summary>
	/// Sends one-off match-completion events. The first branch covers a user who is both playing
	/// for the first time and completing a first match; the else-if covers a first completion only.
	/// Each branch sends a completion event, calls userCompleteingMatchFirstTime, and then sends a
	/// draw, win or lose event with the player's goals. Goal differences are kept positive: a 3-1
	/// win and a 1-3 loss both send 2.
	/// </summary>
	void CallAnanalytics(){
        Debug.Log(ControllerScript.winningTeam);
       // The narrower condition is tested first, so a first-time player never falls through to the
       // plain first-completion events.
       if( GameAnalyticsManager.isUserCompleteingMatchFirstTime() && GameAnalyticsManager.isUserPlayingFirstTime())
        {
            if (isHalfTime)
            {
                GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:mode:" + GameModeManager.mode);
            }
            else
            {
                GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:firstMatchComplete");
                GameAnalyticsManager.userCompleteingMatchFirstTime();
                if (ControllerScript.matchDraw)
                {
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:draw");
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:drawGoal:" + GameStatsScript.ownTeamGoals);

                }
                else if (ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam))
                {
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:win");
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:winGoal:" + GameStatsScript.ownTeamGoals);
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:winGoalDiff:" + (GameStatsScript.ownTeamGoals - GameStatsScript.otherTeamGoals));
                }
                else
                {
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:lose");
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:loseGoal:" + GameStatsScript.ownTeamGoals);
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:loseGoalDiff:" + (GameStatsScript.otherTeamGoals - GameStatsScript.ownTeamGoals));
                }
            }
            


        }
        else if (GameAnalyticsManager.isUserCompleteingMatchFirstTime())
        {
            if (isHalfTime)
            {
                GameAnalyticsManager.SendCustomEvent("firstMatchComplete:mode:" + GameModeManager.mode) ;
                 
            }
            else
            {
                GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstMatchComplete");
                GameAnalyticsManager.userCompleteingMatchFirstTime();
                if (ControllerScript.matchDraw)
                {
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:draw");
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:drawGoal:" + GameStatsScript.ownTeamGoals);

                }
                else if (ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam))
                {
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:win");
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:winGoal:" + GameStatsScript.ownTeamGoals);
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:winGoalDiff:" + (GameStatsScript.ownTeamGoals - GameStatsScript.otherTeamGoals));
                }
                else
                {
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:lose");
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:loseGoal:" + GameStatsScript.ownTeamGoals);
                    GameAnalyticsManager.SendCustomEvent("firstMatchComplete:loseGoalDiff:" + (GameStatsScript.otherTeamGoals - GameStatsScript.ownTeamGoals));
                }
            }
        }

       
    }
}
