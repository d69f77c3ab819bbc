using UnityEngine;
using System.Collections;

public class AchievementDialogManager : MonoBehaviour {

	// Use this for initialization
	void Start () {

		//pop in dialog box
		iTween.ScaleFrom(background, iTween.Hash("x",0, "y",0, "z",0, "Time",2,"ignoretimescale", true, "oncomplete", "CloseDialog", "oncompletetarget", gameObject));
		// iTween runs with ignoretimescale, so the pop-in plays even while the game is paused;
		// normal game speed resumes right after it starts.
		Time.timeScale = 1;
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void CloseDialog(){ 
		// Destroys the whole root object, not just this component's object.
		Destroy (transform.root.gameObject);
	}

	public void OpenAchievementMenu(){
		// Saved before switching so the achievements menu can return to the menu the player came
		// from.
		MenuManager.previousState = MenuManager.state;
		MenuManager.state = MenuManager.MenuState.ACHIEVEMENT_MENU;
		Instantiate(Resources.Load("Menus/PlayerAchievementsMenu"));
		Destroy (transform.root.gameObject);
	}

	public GameObject background;

	IEnumerator Hold() //close the dialog after 3 sec
	{
		yield return new WaitForSeconds(3);
		CloseDialog ();
	}
}
