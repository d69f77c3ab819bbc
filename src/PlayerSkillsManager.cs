/*
 * Runs the detail panel for the bench player chosen in SubstitutePlayersList.subPlayerClicked.
 * SetupValues shows the lock or buy state, the stats and the upgrade and hint controls.
 * substitutePlayer swaps that player with PlayerLineUpManager.playerToSubstitute, saves the list
 * and, after a delay, refreshes both lists and returns to the lineup. unlockPlayerNow spends coins
 * on the player's price, and upgradePack spends 20 coins to raise the stats.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerSkillsManager : MonoBehaviour {

	public GameObject subPlayers;
	public GameObject lockButton;
	public GameObject buyButton;
	public UILabel price;
	public GameObject upgradeButton;
	public GameObject pointer;
	/// <summary>
	/// Assigned only in SetupValues; substitutePlayer animates it, so SetupValues must have run
	/// first.
	/// </summary>
	private GameObject logo;

	private ArrayList swapTemp = new ArrayList ();

	public UISlider agression;
	public UISlider dribling;
	public UISlider physical;
	public UISlider ballControl;

	public void SetupValues () {
		// Each player's lock state is stored under "Players" plus the index. A locked player shows
		// the lock button and the price from PlayerPrice at that index.
		if (GameConstants.isItemUnlocked ("Players" + SubstitutePlayersList.subPlayerClicked)) {
			lockButton.SetActive(false);
			buyButton.SetActive(true);		
		}
		else{
			buyButton.SetActive(false);
			lockButton.SetActive(true);		
			price.text = string.Empty+GameConstants.PlayerPrice[SubstitutePlayersList.subPlayerClicked];

		}
		GameConstants.loadMySelectedTeam ();
		TeamManagement playerSelected = (TeamManagement)transform.GetComponent<PlayerLineUpManager>().tournament1.listPlayers[SubstitutePlayersList.subPlayerClicked];
		UILabel[] labels = subPlayers.GetComponentsInChildren<UILabel> ();
		subPlayers.GetComponentInChildren<UISprite> ().transform.GetChild(0).GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
		logo = subPlayers.GetComponentInChildren<UISprite> ().transform.GetChild(0).GetComponent<UISprite>().gameObject;
		
		// Child 7's fill uses the same four-stat average over 100 as the lineup sliders.
		subPlayers.transform.GetChild (7).GetComponent<UISprite> ().fillAmount = (playerSelected.Aggression + playerSelected.BallControl + playerSelected.Dribling + playerSelected.Physical) / 4f / 100;
		labels [0].text = playerSelected.ShirtNumber.ToString ();
		labels [1].text = playerSelected.PlayerName.ToString ();
		labels [2].text = ((playerSelected.Aggression + playerSelected.BallControl + playerSelected.Dribling + playerSelected.Physical) / 4f).ToString ("f0")+"%";
		labels [3].text = GameConstants.mySelectedTeam ;

		// The upgrade button hides only when all four stats are at least 90.
		if (playerSelected.Aggression >= 90 && playerSelected.Dribling >= 90 && playerSelected.Physical >= 90 && playerSelected.BallControl >= 90) {
			upgradeButton.SetActive(false);
		}
		else {
			upgradeButton.SetActive(true);
		}
		
		agression.value = playerSelected.Aggression / 100f;
		dribling.value = playerSelected.Dribling / 100f;
		physical.value = playerSelected.Physical / 100f;
		ballControl.value = playerSelected.BallControl / 100f;


		// The pointer appears when the mean slider value is under 0.6; stats 50, 60, 55 and 65
		// give 0.575 and show it.
		if ((agression.value + dribling.value + physical.value + ballControl.value) / 4f < 0.6f) {
			pointer.SetActive(true);
		}
		else{
			pointer.SetActive(false);
		}


	}

	public void substitutePlayer(){


		// With playerToSubstitute 2 and subPlayerClicked 7, entries 2 and 7 trade places, so the
		// bench player moves into the starting five.
		SwapPlayers(GameConstants.teamPlayerList,PlayerLineUpManager.playerToSubstitute,SubstitutePlayersList.subPlayerClicked);
		PlayerListStorage.plistSave (GameConstants.teamPlayerList);
		iTween.ScaleFrom(logo, iTween.Hash( "x", 0, "y", 0, "z", 0, "Time",0.5f,"easetype","easeinoutbounce","ignoretimescale",true));

		StartCoroutine(callMainLineUp());

	}

	IEnumerator callMainLineUp()
	{

		// The 0.7 s wait outlasts the 0.5 s logo tween before the lineup is rebuilt and shown
		// again.
		yield return new WaitForSeconds(0.7f);

		transform.GetComponent<PlayerLineUpManager> ().OnGameRefresh ();
		
		yield return new WaitForSeconds(0.1f);
		
		transform.GetComponent<SubstitutePlayersList> ().OnGameRefresh ();

		transform.GetComponent<PlayerLineUpManager> ().PlayerSkillManager.SetActive (false);
		transform.GetComponent<PlayerLineUpManager> ().lineUpManager.SetActive (true);
		yield return new WaitForSeconds(0.1f);
		showAlertBox();
	}
	/// <summary>
	/// swapTemp serves as a one-item temporary. Clearing it keeps swapTemp[0] correct for the next
	/// swap. When i equals j the list is unchanged.
	/// </summary>
	ArrayList SwapPlayers(ArrayList players, int i, int j)
    {
		
		swapTemp.Add(players[i]);
		players[i] = players[j];
		players[j] = swapTemp[0];
		swapTemp.Clear();
		return players;
	}

	public void unlockPlayerNow () {
		// Unlocking deducts the price and swaps the lock button for the buy button in place,
		// without calling SetupValues.
		if (GameConstants.getCoins () >= GameConstants.PlayerPrice[SubstitutePlayersList.subPlayerClicked]) {
			//unlocking
			GameConstants.unlockItem ("Players" + SubstitutePlayersList.subPlayerClicked);
			GameConstants.updateCoins (GameConstants.getCoins () - GameConstants.PlayerPrice[SubstitutePlayersList.subPlayerClicked]);
			var fxObj = Instantiate (Resources.Load ("Effects/CashExplode")) as GameObject;	
			fxObj.transform.position = new Vector3(0f,-0.89f,-0.55f);
			lockButton.SetActive(false);
			buyButton.SetActive(true);	
		} else {
			CoinsAlertMenuListener.itemName = "球员技能";
			// The dialog receives the shortfall; a price of 300 with 120 coins gives 180.
			GameConstants.neededCoins =  GameConstants.PlayerPrice[SubstitutePlayersList.subPlayerClicked]-GameConstants.getCoins ();
			CoinsAlertMenuListener.itemCost = GameConstants.PlayerPrice[SubstitutePlayersList.subPlayerClicked];
			Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"));		
		}	
	}
	void showAlertBox(){
		transform.GetComponent<PlayerLineUpManager> ().managerAdvice.text = "替换成功";
		transform.GetComponent<PlayerLineUpManager> ().managerAdvice.GetComponent<UILocalize>().key = transform.GetComponent<PlayerLineUpManager> ().managerAdvice.text;
		Localization.LoadAndSelect(Localization.language); 
		transform.GetComponent<PlayerLineUpManager> ().TeamManager.SetActive (true);
		

	}

	public void upgradePack(){
		float Aggress = 0;
		float Dribl = 0;
		float Physi = 0;
		float ballc = 0;
		
		float upgradeAmount = 10f;

		TeamManagement player = (TeamManagement)transform.GetComponent<PlayerLineUpManager>().tournament1.listPlayers[SubstitutePlayersList.subPlayerClicked];

		// The upgrade runs if any stat is 90 or less. Each such stat gains 10, so 90 becomes 100
		// and 91 stays 91. If every stat is above 90, no coins are taken.
		if (GameConstants.getCoins () >= 20) {
			if (player.Aggression <= 90f ||
			    player.Dribling <= 90f ||
			    player.Physical <= 90f ||
			    player.BallControl <= 90f) {
				
				GameConstants.updateCoins (GameConstants.getCoins () - 20);
				if (GameObject.FindGameObjectWithTag ("HeaderMenu") != null) {
					GameObject.FindGameObjectWithTag ("HeaderMenu").GetComponent<HeaderBarListener> ().updateTeam ();
				}
				
				if (player.Aggression <= 90f) {
					Aggress = player.Aggression + upgradeAmount;
				} else {
					Aggress = player.Aggression;
				}
				
				if (player.Dribling <= 90f) {
					Dribl = player.Dribling + upgradeAmount;
				} else {
					Dribl = player.Dribling;
				}
				
				if (player.Physical <= 90f) {
					Physi = player.Physical + upgradeAmount;
				} else {
					Physi = player.Physical;
				}
				
				if (player.BallControl <= 90f) {
					ballc = player.BallControl + upgradeAmount;
				} else {
					ballc = player.BallControl;
				}
				player = new TeamManagement (player.ShirtNumber, player.PlayerName, Aggress, Dribl, Physi, ballc);
				Aggress = 0;
				Dribl = 0;
				Physi = 0;
				ballc = 0;
				// The entry is read from tournament1 but written to teamPlayerList at the same
				// index, so both lists must keep the same order.
				GameConstants.teamPlayerList.RemoveAt (SubstitutePlayersList.subPlayerClicked);
				GameConstants.teamPlayerList.Insert (SubstitutePlayersList.subPlayerClicked, player);
				
				PlayerListStorage.plistSave (GameConstants.teamPlayerList);

				StartCoroutine (upgradedPlayerValues());

				// This call reads tournament1 before it is rebuilt. The coroutine calls
				// SetupValues again after OnGameRefresh, and the panel then shows the upgraded
				// stats.
				SetupValues ();
				var fxObj = Instantiate (Resources.Load ("Effects/CashExplode")) as GameObject;	
				fxObj.transform.position = new Vector3(0f,-0.89f,-0.55f);
				
			}
		} else {
			GameConstants.neededCoins = 20-GameConstants.getCoins();
			CoinsAlertMenuListener.itemCost = 20;
			CoinsAlertMenuListener.itemName = "球员技能";
			Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"));
			
		}


	}

	IEnumerator upgradedPlayerValues()
	{
		
		yield return new WaitForSeconds (0.1f);
		
		transform.GetComponent<PlayerLineUpManager> ().OnGameRefresh ();
		
		yield return new WaitForSeconds (0.1f);
		
		transform.GetComponent<SubstitutePlayersList> ().OnGameRefresh ();
		
		yield return new WaitForSeconds (0.1f);
		
		SetupValues ();
	}

}
