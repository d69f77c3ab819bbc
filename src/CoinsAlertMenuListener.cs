/*
 * Shows an animated alert when the player lacks coins for an item. It computes the shortfall into
 * GameConstants.neededCoins, sets the insufficient-coins menu state and fills the labels, and
 * closes by destroying its whole root object.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class CoinsAlertMenuListener : MonoBehaviour {

	/// <summary>
	/// Awake reads both statics, so set them before the alert is instantiated.
	/// </summary>
	public static string itemName;
	public static int itemCost;

	public UILabel itemNameLabel;
	public UILabel itemCostLabel;
	public UILabel descriptionLabel;
	public GameObject alertBoxBody;



	private void Awake()
	{
		iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0 , "z", 0, "Time", 0.6f,"ignoretimescale",true));
		Starter();
	}

	void Starter(){
		// For example, a cost of 150 with 100 coins stores 50.
		GameConstants.neededCoins = itemCost - GameConstants.getCoins ();
		MenuManager.state = MenuManager.MenuState.INSUFFICIENT_COINS_MENU;
		itemNameLabel.text = itemName;
		itemCostLabel.text = "" + itemCost;
		descriptionLabel.text = GameConstants.neededCoins + " 需要更多的。\n看视频 或者\n快速模式赚取硬币.";
	}

    public void OKButtonClicked()
    {

        Debug.Log("CURRENT STATE " + MenuManager.state + "  " + MenuManager.MenuState.SELECTION_MENU);

		switch (MenuManager.state)
		{
            case MenuManager.MenuState.SELECTION_MENU:
                Debug.Log("destory selection menu ");
                break;
            case MenuManager.MenuState.STADIUM_SELECTION_MENU:
			break;
		}

        MenuManager.previousState = MenuManager.state;

        Destroy(transform.root.gameObject);
    }


    public void WatchVideoAdsClicked()
    {
        // The callback adds 20 coins and reruns Starter, so the shortfall and labels refresh.
        CcClass.post_show_video(() => {
            GameConstants.updateCoins(GameConstants.getCoins() + 20);
            Starter();
        }, 1L);
    }

    public void CancelButtonClicked()
	{
		Destroy(transform.root.gameObject);
    }
}
