using UnityEngine;

/// <summary>
/// The match clock on the HUD label tagged Timer. While running it counts game minutes, one every
/// getGamePlayTimeFactor() seconds (the versus menu's time setting, 1 to 5), and shows them as
/// mm:ss. Like a basketball clock it stops on dead balls (scores, throw-ins): it only runs while
/// InGameState is PLAYING, which is also the only state in which InGameState stops it on each
/// 20-minute mark, so no mark can pass unseen.
/// </summary>
public class ScorerTimeHUD : MonoBehaviour
{
	public int minutes;

	public bool isTimeRunning = true;

	// Game time in minutes.
	private float gameTime;

	private UILabel label;

	private InGameState inGame;

	void Start ()
	{
		label = GetComponent<UILabel> ();
		inGame = Camera.main.GetComponent<InGameState> ();
		label.text = "00:00";
	}

	void Update ()
	{
		if (isTimeRunning && inGame.state == InGameState.GameState.PLAYING) {
			gameTime += Time.deltaTime / ControllerScript.getGamePlayTimeFactor ();
			minutes = (int)gameTime;
			label.text = minutes.ToString ("00") + ":" + ((int)((gameTime - minutes) * 60)).ToString ("00");
		}
	}
}
