/*
 * Runs the team-building intro as a sequence driven by taps. Start hides the header and progress
 * bar and pops in the manager's dialog, and hidemanager taps move on to a second advice and then
 * reveal the build button. buildTeamButtonCLicked hides the manager and fills the progress bar
 * with a coroutine that restarts itself until the bar reaches 1. onSuccessfulTeamBuild brings the
 * manager back, and the next tap opens the main menu, restores the header and destroys this
 * screen's root.
 */
using UnityEngine;
using System.Collections;

public class BuildTeamScript : MonoBehaviour {

	/// <summary>
	/// Set to 1 in Start; the first hidemanager tap raises it to 2, and any value above 1 makes
	/// later taps show the build button.
	/// </summary>
	int dialogTaps;

	public UISlider buildProgressBar;

	public GameObject TeamManager;

	public GameObject buildButton;

	public GameObject header;

	public GameObject bg;

	public GameObject dialogBox;

	public UILabel status;

	public UILabel advice;

	// Use this for initialization
	void Start () {
        Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.CompleteLevel(1, 1);

        buildButton.SetActive (false);

		if(GameObject.FindGameObjectWithTag("Header") != null)
        {
			 // The root of the tagged object is kept so hidemanager can reactivate the whole
			 // header when this screen closes.
			 header = GameObject.FindGameObjectWithTag("Header").transform.root.gameObject;
		     header.SetActive (false);
        }
       
		buildProgressBar.gameObject.SetActive (false);

		status.text = "招聘团队经理";
		dialogTaps += 1;

		// Snaps the dialog to zero scale almost at once, then the next tween grows it back to 1
		// after a 0.3 s delay, giving a bounce-in even while the time scale is 0.
		iTween.ScaleTo(dialogBox, iTween.Hash( "x", 0f, "y", 0, "z", 0,"Time",0.01f,"isLocal",true, "EaseType", "easeOutBounce", "ignoretimescale", true));
		iTween.ScaleTo(dialogBox, iTween.Hash("x", 1f, "y", 1, "z", 1,"Delay",0.3f,"Time",0.5f,"isLocal",true, "EaseType", "easeOutBounce", "ignoretimescale", true));

		advice.text = "嗨，欢迎来到职业篮球联盟。我是你们的新团队经理，我希望和我们的团队玩得愉快.";
		// Setting the localization key to the shown text and reselecting the current language
		// makes UILocalize resolve the new key; the same pair of steps follows every text change
		// in this class.
		advice.GetComponent<UILocalize>().key = advice.text;
		Localization.LoadAndSelect(Localization.language);         
	}

	void managerAdvices(){
		iTween.ScaleFrom(dialogBox, iTween.Hash( "x", 0f, "y", 0, "z", 0, "Delay",0.2f, "Time",0.5f,"isLocal",true, "EaseType", "easeOutBounce", "ignoretimescale", true));

		advice.text = "让我们组建我们的团队";
		advice.GetComponent<UILocalize>().key = advice.text;
		Localization.LoadAndSelect(Localization.language);         
	}
	// Update is called once per frame
	void Update () {

	}

	public void buildTeamButtonCLicked(){
		buildProgressBar.gameObject.SetActive (true);
		buildButton.SetActive (false);
		TeamManager.SetActive (false);

		StartCoroutine(loadingProgress());


	}

	IEnumerator loadingProgress()
	{
		// Each pass waits 0.2 s, sets the status for the bar's range, adds a random step and
		// starts a fresh copy of itself; with an average step near 0.02 the bar needs about 50
		// passes, roughly 10 s.
		float step = UnityEngine.Random.Range (0.001f, 0.04f);
		yield return new WaitForSeconds(0.2f);

		if (buildProgressBar.value >= 1f) {
			onSuccessfulTeamBuild();
		}
		else {
			// A value below 0.4 shows the hiring text, 0.4 through 0.75 the building text, and
			// above 0.75, such as 0.8, the finalizing text.
			if(buildProgressBar.value >= 0 && buildProgressBar.value <0.4f){
				status.text = "hiring team manager";
				status.GetComponent<UILocalize>().key = status.text;
				Localization.LoadAndSelect(Localization.language); 
			}
			else if(buildProgressBar.value >= 0.4f && buildProgressBar.value <= 0.75f){
				status.text = "building a team";
				status.GetComponent<UILocalize>().key = status.text;
				Localization.LoadAndSelect(Localization.language); 
			}
			else{
				status.text = "finalizing team";
				status.GetComponent<UILocalize>().key = status.text;
				Localization.LoadAndSelect(Localization.language); 

			}

			buildProgressBar.value += step;
			StartCoroutine(loadingProgress());
		}
	
	

	}

	void onSuccessfulTeamBuild(){
		iTween.ScaleFrom(dialogBox, iTween.Hash( "x", 0f, "y", 0, "z", 0, "Delay",0.2f, "Time",0.5f,"isLocal",true, "EaseType", "easeOutBounce", "ignoretimescale", true));

		advice.text = "祝贺你，我们的建设团队成功了。让我们开始篮球之旅 ";
		advice.GetComponent<UILocalize>().key = advice.text;
		Localization.LoadAndSelect(Localization.language); 

		TeamManager.SetActive (true);
		bg.SetActive (true);
		buildProgressBar.gameObject.SetActive (false);
	}

	public void hidemanager(){
        // A full bar is checked before the tap count, so once the build is done any tap leaves the
        // screen.
        if (buildProgressBar.value >= 1 ) {
            Debug.Log ("destroy");
            {
                Instantiate(Resources.Load("Menus/MainMenu"));
                if (header) {
                    header.SetActive (true);
                }
                Destroy(transform.root.gameObject);
            }

        }
        else if (dialogTaps == 1) {
            managerAdvices ();
            dialogTaps += 1;
        }
        else if (dialogTaps > 1) {
            bg.SetActive (false);
            buildButton.SetActive (true);
        }
    }
    
}
