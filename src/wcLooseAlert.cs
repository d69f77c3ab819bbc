/*
 * Lost-match dialog that offers a paid restart. Start shows the coin cost, and close saves the
 * tournament state and removes the dialog. Confirm, if coins suffice, spends them, steps
 * wcknockoutMatch back by one when it is positive, saves and reloads the tournament state and
 * loads the gameplay scene.
 */
using UnityEngine;
public class wcLooseAlert : MonoBehaviour {
    public static event OnClickEvent AlertDialogConfirmButtonClicked;

    public static event OnClickEvent AlertDialogCancelButtonClicked;

    public delegate void OnClickEvent();

    public static bool enableCloseButton = false;
    public UILabel descriptionLabel;
    public GameObject closeButton;
    public GameObject alertBoxBody;
    // Use this for initialization
    void Start()
    {
        descriptionLabel.text = "你输了比赛。你想重新开始匹配\n " + wcGameConstants.coinsToRestartwcMatch + " 硬币";
    }

    void Awake()
    {
    }

    public void closeButtonClicked()
    {
        Debug.Log("cancel button click");

        wcGameConstants.wcSavetournamentStaticVariablesValue();
        Destroy(this.transform.root.gameObject);
    }
    /**
    * Do things for confirm button
    */
    public void okButtonClicked()
    {

        Debug.Log("ok button taped on alertbox: " + GameConstants.getCoins());
        // An equal amount is enough: if the cost were 100, exactly 100 coins restart and leave 0,
        // while 99 only swaps the label to the not-enough message and keeps the dialog open.
        if (GameConstants.getCoins() >= wcGameConstants.coinsToRestartwcMatch)
        {
			print("enough coins");
            GameConstants.updateCoins(GameConstants.getCoins() - wcGameConstants.coinsToRestartwcMatch);
            // The guard keeps the counter from going below 0.
            if (wcGameConstants.wcknockoutMatch > 0)
            {
                wcGameConstants.wcknockoutMatch--;
            }
			ControllerScript.winningTeam = GameConstants.mySelectedTeam;
			wcGameConstants.wcSavetournamentStaticVariablesValue();
			wcGameConstants.wcLoadtournamentStaticVariablesValue();
            ControllerScript.LoadGamePlayScene();

			Destroy (this.transform.root.gameObject);

        }
        else
        {
			descriptionLabel.text = "没有足够的金币重新开始比赛";
        }
    }

    public void destory()
    {
        Destroy(this.transform.root.gameObject);
    }
}
