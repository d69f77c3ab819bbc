using UnityEngine;

/// <summary>
/// To be attached to the store menu, which opens over the menu it was called from. Each coin pack
/// goes to the Android payment; closing goes back to MenuManager.previousState.
/// </summary>
public class StoreMenuListener : MonoBehaviour
{
	public void BuyPileOfCoins()
	{
		CcClass.do_pay(AndroidNativeConstants.INAPPKEY_PILE_OF_COINS);
	}

	public void BuyBagOfCoins()
	{
		CcClass.do_pay(AndroidNativeConstants.INAPPKEY_BAG_OF_COINS);
	}

	public void BuySackOfCoins()
	{
		CcClass.do_pay(AndroidNativeConstants.INAPPKEY_SACK_OF_COINS);
	}

	public void BuyPitcherOfCoins()
	{
		CcClass.do_pay(AndroidNativeConstants.INAPPKEY_PITCHER_OF_COINS);
	}

	public void BuyTrunkOfCoins()
	{
		CcClass.do_pay(AndroidNativeConstants.INAPPKEY_TRUNK_OF_COINS);
	}

	/// <summary>
	/// The selection menu destroys itself when it opens the store, so it is built again; the main
	/// menu and the header's menus stay alive underneath.
	/// </summary>
	public void CloseButtonClicked()
	{
		MenuManager.state = MenuManager.previousState;
		if (MenuManager.state == MenuManager.MenuState.SELECTION_MENU)
			Instantiate(Resources.Load("Menus/SelectionMenu"));
		Destroy(transform.root.gameObject);
	}
}
