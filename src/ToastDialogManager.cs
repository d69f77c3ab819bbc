/*
 * Shows a toast with the static message, which must be set before the prefab is created. It grows
 * the toast in with iTween and closes it after three seconds. It can instead open the achievements
 * menu, recording the current menu state as the previous one.
 */
using UnityEngine;
using System.Collections;

public class ToastDialogManager : MonoBehaviour {

    public GameObject background;

    public static string message;

    public UILabel messageLabel;

	// Use this for initialization
	void Start () {

        // WaitForSeconds runs on scaled time, so timeScale is reset to 1 to keep the three-second
        // close from stalling if it had been set to 0.
        Time.timeScale = 1;

        // ignoretimescale makes the grow-in run in real time.
        iTween.ScaleFrom(background, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 1, "ignoretimescale", true));

        messageLabel.text = message;

        StartCoroutine("Hold");
	}

    //closes the dialog
    public void CloseDialog()
    {
        Destroy(transform.root.gameObject);
        
    }

    public void OpenAchievementMenu()
    {
        MenuManager.previousState = MenuManager.state;
        MenuManager.state = MenuManager.MenuState.ACHIEVEMENT_MENU;
        Instantiate(Resources.Load("Menus/PlayerAchievementsMenu"));
        Destroy(transform.root.gameObject);
    }

    // holds for three seconds
    IEnumerator Hold()
    {
        yield return new WaitForSeconds(3);

        CloseDialog();
    }
}
