using UnityEngine;

/// <summary>
/// To be attached to the store menu, which opens over the menu it was called from. Each coin pack
/// goes to the Android payment; closing leaves the menus and the menu state as they were before.
/// </summary>
public class StoreMenuListener : MonoBehaviour
{
	MenuManager.MenuState state, previousState;

	// Awake runs as the store is created, before its caller records the store's own state.
	void Awake()
	{
		state = MenuManager.state;
		previousState = MenuManager.previousState;
	}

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
	/// The selection menu's own Store button destroys that menu, so it is built again; the other
	/// menus stay alive underneath.
	/// </summary>
	public void CloseButtonClicked()
	{
		MenuManager.state = state;
		MenuManager.previousState = previousState;
		if (state == MenuManager.MenuState.SELECTION_MENU && FindObjectOfType<SelectionMenuListener>() == null)
			Instantiate(Resources.Load("Menus/SelectionMenu"));
		Destroy(transform.root.gameObject);
	}
}
