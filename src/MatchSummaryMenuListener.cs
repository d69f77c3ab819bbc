/*
 * Sets up summary widgets by their GameObject name. Awake picks team sprites for the won and lost
 * logos and removes either the result banner or the draw banner. Start hides the tournament
 * subtitle and freezes time when the lost logo appears. The main menu button restores time before
 * it loads the menu scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MatchSummaryMenuListener : MonoBehaviour
{

    void Awake()
    {
        if (gameObject.name == "WonLogo")
        {
            // When the player did not win, the won logo shows team2Name. A draw overrides both
            // branches, so the player's team appears here.
            if (ControllerScript.winningTeam == GameConstants.mySelectedTeam)
            {
                gameObject.GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
            }
            else
            {
                gameObject.GetComponent<UISprite>().spriteName = ControllerScript.team2Name;
            }

            if (ControllerScript.matchDraw)
            {
                gameObject.GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
            }
        }
        else if (gameObject.name == "LostLogo")
        {
            if (ControllerScript.winningTeam == GameConstants.mySelectedTeam)
            {
                gameObject.GetComponent<UISprite>().spriteName = ControllerScript.team2Name;
            }
            else
            {
                gameObject.GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
            }

            // This mirrors the won logo: on a draw, the opponent appears on the lost side.
            if (ControllerScript.matchDraw)
            {
                gameObject.GetComponent<UISprite>().spriteName = ControllerScript.team2Name;
            }
        }
        else if (gameObject.name == "WonOrLost")
        {
            if (ControllerScript.matchDraw)
            {
                Destroy(gameObject);
            }
        }
        else if (gameObject.name == "MatchDraw")
        {
            // Of WonOrLost and MatchDraw, only the one that matches matchDraw is kept.
            if (!(ControllerScript.matchDraw))
            {
                Destroy(gameObject);
            }
        }

    }

    void Start()
    {
        if (gameObject.name == "TournamentSubTitle")
        {

            if (TorunametManagerScript.instance)
            {
                Debug.Log("Exists");
            }
            else
            {
                Debug.Log("Instance is null");
            }

            gameObject.GetComponent<UISprite>().alpha = 0;

            if (gameObject.name == "WonLogo")
            {
            }
        }

        if (gameObject.name == "RematchLabel")
        {

        }
        if (gameObject.name == "MainMenuButtonLabel")
        {

        }
        if (gameObject.name == "LostLogo")
        {
            // Pauses the game while the summary is shown; OnClick on MainMenuButton sets the time
            // scale back to 1.
            Time.timeScale = 0f;
        }
    }
    void Update()
    {

    }
    void OnClick()
    {
        if (gameObject.name.Equals("MainMenuButton"))
        {
            Time.timeScale = 1f;
            ControllerScript.LoadMenuScene();
		}
		else if (gameObject.name.Equals("RematchButton")){
		}
    }
}
