/*
 * Runs the upgrade shop for accuracy, quickness and dunks. SetupAllValues reads each stat through
 * the TeamManagementScript getters and fills the labels, bars, next-level previews and costs. It
 * shows a buy widget only below a cap (accuracy 95, quickness 7, dunks 11) and then refreshes the
 * header bar. Each upgrade method either deducts coins, writes the raised stat and refreshes the
 * screen, or sets the cost and item name on CoinsAlertMenuListener and opens the coins dialog. The
 * tutorial guide moves from ACCURACY to QUICKNESS to FINISHED, and OkButtonClicked completes it.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Security.Cryptography;
using UnityEngine.UI;

public class TeamUpgradationMenu : MonoBehaviour
{
	public UISlider accuracy;
	public UISlider quickness;

	public UISlider accuracyNextLevel;
	public UISlider quicknessNextLevel;

	public UILabel accuracyLabel;
	public UILabel quicknessLabel;
	public UILabel dunkLabel;

	public UILabel teamName;
	public UISprite teamFlag;

	public GameObject buyAccuracyWidget;
	public GameObject buyQuicknessWidget;
	public GameObject buyDunkWidget;

	public UILabel accuracyUpgradeCost;
	public UILabel quicknessUpgradeCost;
	public UILabel dunkUpgradeCost;

	void Start ()
	{
		SetupAllValues ();

		if(GameObject.FindGameObjectWithTag("TutorGuide") != null)
		{
			TutorGuideMenuManager.instance.state = TutorGuideMenuManager.TutorGuideState.ACCURACY;
			TutorGuideMenuManager.instance.shouldCheckBoxCollider = true;
		}

		teamName.text = string.Empty+GameConstants.mySelectedTeam;
		teamFlag.spriteName = GameConstants.mySelectedTeam;

	
		
	}
	
	void Update ()
	{

	}

	void SetupAllValues()
	{
		accuracyLabel.text = TeamManagementScript.getMyTeamAccuracy ().ToString ("f0")+"%";
		// Quickness is shown as a percentage by multiplying by 12.85: 7 gives 89.95, printed as
		// 90%.
		quicknessLabel.text = (TeamManagementScript.getMyTeamQuickness () * 12.85f).ToString ("f0")+"%";
		dunkLabel.text = TeamManagementScript.getMyTeamDunks ().ToString ("f0");

		accuracy.value = TeamManagementScript.getMyTeamAccuracy() / 100;
		quickness.value = (TeamManagementScript.getMyTeamQuickness()*12.85f)/100;
		if (TeamManagementScript.getMyTeamAccuracy () < 95) {
			// The preview bar adds 5 points: accuracy 80 shows the bar at 0.80 and the preview at
			// 0.85.
			accuracyNextLevel.value = TeamManagementScript.getMyTeamAccuracy () / 100 + 0.05f;
			buyAccuracyWidget.SetActive(true);
		}
		else
		{
			accuracyNextLevel.value = 0;
			buyAccuracyWidget.SetActive(false);
		}

		if (TeamManagementScript.getMyTeamQuickness () < 7) {
			// The preview adds 0.2 before scaling: quickness 6 gives (6.2 × 12.85) / 100, about
			// 0.797.
			quicknessNextLevel.value = (TeamManagementScript.getMyTeamQuickness () + 0.2f) * 12.85f/100;
			buyQuicknessWidget.SetActive(true);
		}
		else
		{
			quicknessNextLevel.value = 0;
			buyQuicknessWidget.SetActive(false);
		}

		if (TeamManagementScript.getMyTeamDunks () < 11) {
			buyDunkWidget.SetActive(true);
		}else{
			buyDunkWidget.SetActive(false);
		}

		//Cost
		accuracyUpgradeCost.text = TeamManagementScript.getMyTeamAccuracy().ToString("f0");
		// The quickness cost is the displayed percentage truncated to an integer: quickness 6
		// gives 77.1, so 77.
		quicknessUpgradeCost.text = ((int)(TeamManagementScript.getMyTeamQuickness()*12.85f)).ToString("f0");
		// Dunks cost 20 coins per dunk already owned: 3 dunks cost 60.
		dunkUpgradeCost.text = (TeamManagementScript.getMyTeamDunks()*20).ToString("f0");
	
		GameObject.FindGameObjectWithTag ("HeaderMenu").GetComponent<HeaderBarListener> ().updateTeam ();
	}

	public void upgradeAccuracy()
	{
		// The price equals the current accuracy, so going from 80 to 85 costs 80 coins.
		// SetupAllValues hides this buy widget at 95 and above.
		if (GameConstants.getCoins() >= TeamManagementScript.getMyTeamAccuracy()) {

			GameConstants.updateCoins(GameConstants.getCoins() - (int)TeamManagementScript.getMyTeamAccuracy());
			// The setter only writes PlayerPrefs; SetupAllValues reloads the new value through the
			// getters.
			TeamManagementScript.setMyTeamAccuracy(TeamManagementScript.getMyTeamAccuracy()+5);

			SetupAllValues();
            if (GameObject.FindGameObjectWithTag("TutorGuide") != null)
            {
                // Invoke waits 1 second of scaled time before advancing the tutorial step.
                Invoke("changeState1", 1);
            }
		}
		else
		{
			CoinsAlertMenuListener.itemCost = (int)TeamManagementScript.getMyTeamAccuracy();
			CoinsAlertMenuListener.itemName = "Gain Accuracy";
			Instantiate (Resources.Load("SubMenus/CoinsAlertDialog"));
		}
	}

    private void changeState1()
    {
        TutorGuideMenuManager.instance.state = TutorGuideMenuManager.TutorGuideState.QUICKNESS;
        TutorGuideMenuManager.instance.shouldCheckBoxCollider = true;
    }

	public void upgradeQuickness()
	{
		// The purchase needs both enough coins and quickness below 7. If either check fails, the
		// coins dialog opens.
		if (GameConstants.getCoins() >= (int)(TeamManagementScript.getMyTeamQuickness () * 12.85f) && TeamManagementScript.getMyTeamQuickness () < 7) {
			GameConstants.updateCoins(GameConstants.getCoins() - (int)(TeamManagementScript.getMyTeamQuickness () * 12.85f));
			TeamManagementScript.setMyTeamQuickness(TeamManagementScript.getMyTeamQuickness()+0.2f);
			SetupAllValues();
            if (GameObject.FindGameObjectWithTag("TutorGuide") != null)
            {
                Invoke("changeState2", 1);
            }
		}
		else
		{
			CoinsAlertMenuListener.itemCost = (int)(TeamManagementScript.getMyTeamQuickness()*12.85f);
			CoinsAlertMenuListener.itemName = "Gain Quickness";
			Instantiate (Resources.Load("SubMenus/CoinsAlertDialog"));
		}
	}

	public void upgradeDunks()
	{
		// The purchase needs both enough coins and fewer than 11 dunks.
		if (GameConstants.getCoins() >= TeamManagementScript.getMyTeamDunks ()*20 && TeamManagementScript.getMyTeamDunks () < 11) {
			GameConstants.updateCoins(GameConstants.getCoins() - TeamManagementScript.getMyTeamDunks()*20);
			TeamManagementScript.setMyTeamDunks(TeamManagementScript.getMyTeamDunks()+1);
			SetupAllValues();
            if (GameObject.FindGameObjectWithTag("TutorGuide") != null)
            {
                // A dunk purchase also advances the tutorial straight to FINISHED.
                Invoke("changeState2", 1);
            }
		}
		else
		{
			CoinsAlertMenuListener.itemCost = TeamManagementScript.getMyTeamDunks()*20;
			CoinsAlertMenuListener.itemName = "Gain Dunks";
			Instantiate (Resources.Load("SubMenus/CoinsAlertDialog"));
		}

	}

    private void changeState2()
    {
        TutorGuideMenuManager.instance.state = TutorGuideMenuManager.TutorGuideState.FINISHED;
        TutorGuideMenuManager.instance.shouldCheckBoxCollider = true;
    }

	public void OkButtonClicked()
	{
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		Instantiate (Resources.Load("Menus/VersusMenu"));
		// Destroy takes effect at the end of the frame, so the tutorial check below still runs.
		Destroy (transform.root.gameObject);

        if (GameObject.FindGameObjectWithTag("TutorGuide") != null)
        {
            if (TutorGuideMenuManager.instance.state == TutorGuideMenuManager.TutorGuideState.FINISHED)
            {
                // The tutorial is unlocked and removed only when the guide has reached FINISHED.
                GameConstants.unlockTutorial("TutorialGuide");
                TutorGuideMenuManager.instance.enableBoxColliderGameObjects();
                Destroy(GameObject.FindGameObjectWithTag("TutorGuide"));
            }
        }

	}



}
