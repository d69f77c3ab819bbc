/*
 * Drives a world map on which the player picks an unlocked region and then an unlocked opponent
 * team, with locks kept as named items in GameConstants. Start publishes the instance in share and
 * runs Starter, which unlocks the first region and team and marks the map. SelectContinent or
 * SelectContinentAgain then fill the regionTeams slots, hide the locks of unlocked teams and place
 * a video button on the next locked team. Picking an unlocked team logs analytics, stores it as
 * team2 and opens the versus menu. Watching the video calls the static unlockCountry, which relies
 * on selectedContinent and currentUnlockCountry from the last list draw, and then redraws the
 * list.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class WorldMapMenuListener : MonoBehaviour
{
	public GameObject continentParent;
	public GameObject pointer,teamPointer;
	public GameObject watchVideoButtonSprite;
	public GameObject countryList;
	/// <summary>
	/// continentLocks is indexed 0 America, 1 Africa, 2 Oceania, 3 Asia, 4 Europe, as Starter uses
	/// it, and its parents carry the TweenColor and UISprite that Starter toggles. regionTeams and
	/// teamLocks are slots by team index and must be at least as long as every list drawn.
	/// </summary>
	public GameObject[] continentLocks,regionTeams,teamLocks;
	/// <summary>
	/// These are shared loop counters; limit keeps the length of the list drawn last, and the lock
	/// loop reads it after the fill.
	/// </summary>
	private int index,limit;
	/// <summary>
	/// Static so the static unlockCountry can read it later. It is set in SelectContinent and
	/// SelectContinentAgain to the index just after the highest unlocked team.
	/// </summary>
	private static int currentUnlockCountry;
	/// <summary>
	/// Start sets this to the running instance, so it is null until an instance has started, and
	/// the instance that starts last replaces any earlier one.
	/// </summary>
	public static WorldMapMenuListener share;
	void Start ()
	{
		share = this;
		Starter ();
		AnalyticConstants.InitalCalls ();
	}

	/// <summary>
	/// Unlocks "America" and "America_0" on every call, so the first region and its first team are
	/// always open. Regions are then checked in the order America, Africa, Oceania, Asia, Europe.
	/// Each unlocked region hides its lock, leaves the colour tween on only for itself and moves
	/// the pointer, so the last unlocked region in that order keeps both; a locked region has its
	/// parent sprite turned off instead. For example, with only America and Africa unlocked,
	/// Africa's tween stays on and the pointer ends at (62, 20).
	/// </summary>
	void Starter ()
	{ 
		GameConstants.unlockItem ("America");
		GameConstants.unlockItem ("America_0");
		continentParent.SetActive (true);
		countryList.SetActive (false);
	 

		if (GameConstants.isItemUnlocked ("America")) {
			// The four disable calls before the enable turn off any tween that an earlier unlocked
			// region switched on.
			continentLocks [0].SetActive (false);
			continentLocks [4].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [1].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [2].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [3].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [0].transform.parent.GetComponent<TweenColor> ().enabled = true;
			pointer.transform.localPosition = new Vector3 (-76, 283, 0);
		} else {
			continentLocks [0].transform.parent.GetComponent<UISprite> ().enabled = false;
		}

		if (GameConstants.isItemUnlocked ("Africa")) {
			continentLocks [1].SetActive (false);
			continentLocks [0].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [4].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [2].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [3].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [1].transform.parent.GetComponent<TweenColor> ().enabled = true;
			pointer.transform.localPosition = new Vector3 (62, 20, 0);
		} else {
			continentLocks [1].transform.parent.GetComponent<UISprite> ().enabled = false;
		}

		if (GameConstants.isItemUnlocked ("Oceania")) {
			continentLocks [2].SetActive (false);
			continentLocks [0].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [1].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [4].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [3].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [2].transform.parent.GetComponent<TweenColor> ().enabled = true;
			pointer.transform.localPosition = new Vector3 (423, -74, 0);
		} else {
			continentLocks [2].transform.parent.GetComponent<UISprite> ().enabled = false;
		}

		if (GameConstants.isItemUnlocked ("Asia")) {
			continentLocks [3].SetActive (false);
			continentLocks [0].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [1].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [2].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [4].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [3].transform.parent.GetComponent<TweenColor> ().enabled = true;
			pointer.transform.localPosition = new Vector3 (662, 189, 0);
		} else {
			continentLocks [3].transform.parent.GetComponent<UISprite> ().enabled = false;
		}

		if (GameConstants.isItemUnlocked ("Europe")) {
			continentLocks [4].SetActive (false);
			continentLocks [0].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [1].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [2].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [3].transform.parent.GetComponent<TweenColor> ().enabled = false;
			continentLocks [4].transform.parent.GetComponent<TweenColor> ().enabled = true;
			pointer.transform.localPosition = new Vector3 (380, 335, 0);
		} else {
			continentLocks [4].transform.parent.GetComponent<UISprite> ().enabled = false;
		}
	}

	void Update ()
	{
		 
	}


	public void SelectContinent (GameObject continent)
	{ 	
		// The video button is shown at the start of every draw so that the lock loop can hide it
		// again when the last team is already unlocked.
		watchVideoButtonSprite.SetActive (true);
		 
		string continentName = continent.name;
		// A locked region leaves the map visible, and the else branch opens the alert dialog
		// instead.
		if (GameConstants.isItemUnlocked (continentName)) {
			continentParent.SetActive (false);
			GameConstants.selectedContinent = continentName;
			countryList.SetActive (true);

			// Only five region names have a branch; any other name shows the list with no slots
			// filled, and limit keeps its value from the previous draw.
			if (GameConstants.selectedContinent.Equals ("America")) {
				limit = ControllerScript.AmericanTeams.Length;
				for (index=0; index<limit; index++) {
					regionTeams [index].SetActive (true);
					regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.AmericanTeams [index];		
					regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponentInChildren<UILabel> ().text = ControllerScript.AmericanTeams [index];		
				}
			} else if (GameConstants.selectedContinent.Equals ("Africa")) {
				limit = ControllerScript.AfricanTeams.Length;
				for (index=0; index<limit; index++) {
					regionTeams [index].SetActive (true);
					regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.AfricanTeams [index];
					regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponentInChildren<UILabel> ().text = ControllerScript.AfricanTeams [index];	
				}
			} else if (GameConstants.selectedContinent.Equals ("Asia")) {
				limit = ControllerScript.AsianTeams.Length;
				for (index=0; index<limit; index++) {
					regionTeams [index].SetActive (true);
					regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.AsianTeams [index];		
					regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponentInChildren<UILabel> ().text = ControllerScript.AsianTeams [index];	
				}
			} else if (GameConstants.selectedContinent.Equals ("Oceania")) {
				limit = ControllerScript.OceanicTeams.Length;
				for (index=0; index<limit; index++) {
					regionTeams [index].SetActive (true);
					regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.OceanicTeams [index];		
					regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponentInChildren<UILabel> ().text = ControllerScript.OceanicTeams [index];	
				}
			} else if (GameConstants.selectedContinent.Equals ("Europe")) {
				limit = ControllerScript.EuropianTeams.Length;
				for (index=0; index<limit; index++) {
					regionTeams [index].SetActive (true);
					regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.EuropianTeams [index];		
					regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponentInChildren<UILabel> ().text = ControllerScript.EuropianTeams [index];		
				}
			}

			// Scans the slots in ascending order. For each unlocked key continent_i the lock is
			// hidden, lastCountryUnlocked is set to i and the pointer moves there, so the highest
			// unlocked slot wins; a slot whose key is not unlocked shows its lock. Example: limit
			// 5 with "Asia_0" to "Asia_2" unlocked leaves lastCountryUnlocked 2, the pointer at
			// slot 2, currentUnlockCountry 3 and the video button on slot 3.
			for (int i=0; i<limit; i++) {
				if (GameConstants.isItemUnlocked (continentName + "_" + i)) {
					GameConstants.lastCountryUnlocked = i;
					teamLocks [i].SetActive (false);
					teamPointer.transform.parent = teamLocks [i].transform.parent.transform;
					// The pointer becomes a child of the lock's parent and takes the lock's world
					// position, moved 70 units left on x, as its local position.
					teamPointer.transform.localPosition = new Vector3 (teamLocks [i].transform.position.x-70, teamLocks [i].transform.position.y, teamLocks [i].transform.position.z);
					// When the unlocked slot is the last one there is no next team to offer, so
					// the video button is hidden. If no slot is unlocked at all,
					// currentUnlockCountry and the button keep their earlier values.
					if (i + 1 < limit) {
						currentUnlockCountry = i + 1;
						watchVideoButtonSprite.transform.parent = teamLocks [i + 1].transform.parent.transform;
						watchVideoButtonSprite.transform.localPosition = new Vector3 (teamLocks [i + 1].transform.position.x, teamLocks [i + 1].transform.position.y, teamLocks [i + 1].transform.position.z);
					} else {
						watchVideoButtonSprite.SetActive (false);
					}
				} else {
					teamLocks [i].SetActive (true);
				}
			}

		} else {
			// The dialog text and close flag are static fields, and they are set before the
			// AlertDialog prefab is created from Resources.
			AlertDialogManager.descriptionText = "win against all the team of current region to unlock me.";
			AlertDialogManager.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		}
	}

	/// <summary>
	/// The button name must parse as an integer and serves as the zero-based team index in the
	/// unlock key. For button "2" in Asia the key is "Asia_2"; if that key is unlocked, three
	/// analytics events are sent, team2 becomes 2, selectedCountry becomes 3, and the versus menu
	/// replaces this one.
	/// </summary>
	public void SelectCountry (GameObject country)
	{
		int countryNumber=int.Parse(country.name);
		if (GameConstants.isItemUnlocked (GameConstants.selectedContinent + "_" + countryNumber)) {
			string eventName="Continent";
			Dictionary<string, object> eventParameters = new Dictionary<string, object> ();
			// Each event gets a fresh dictionary: first the continent name, then the level number,
			// then the combined continent_number key.
			eventParameters.Add ("Continent_", GameConstants.selectedContinent);
			Analytics.CustomEvent(eventName, eventParameters);
			eventName="LevelNumber";
			eventParameters = new Dictionary<string, object> ();
			eventParameters.Add ("level", countryNumber);
			Analytics.CustomEvent(eventName, eventParameters);

			eventName="Country";
			eventParameters = new Dictionary<string, object> ();
			eventParameters.Add ("Country", GameConstants.selectedContinent + "_" + countryNumber);
			Analytics.CustomEvent(eventName, eventParameters);
	

			ControllerScript.team2 = countryNumber;
			// selectedCountry is stored one-based here, while the locked branch below stores the
			// raw index.
			GameConstants.selectedCountry = ControllerScript.team2 + 1;
			ControllerScript.team2Name = ControllerScript.getTeamNameInt (ControllerScript.team2);
			Instantiate (Resources.Load ("Menus/VersusMenu"));
			Destroy (transform.root.gameObject);	
		} else {
			// For a locked team only the selection and a coin amount of 50 are stored; nothing is
			// unlocked or opened here.
			GameConstants.selectedCountry = countryNumber;
			GameConstants.neededCoins = 50;
		}
	}

	/// <summary>
	/// Acts as a two-level back: from the region map it returns to the main menu, and from a team
	/// list it hides all team slots and the list and shows the map again.
	/// </summary>
	public void backButtonClicked ()
	{
		if (continentParent.activeInHierarchy) {
			Instantiate (Resources.Load ("Menus/MainMenu"));
			Destroy (transform.root.gameObject);	
		} else {
			for (index=0; index<regionTeams.Length; index++) {
				regionTeams [index].SetActive (false);
			}
			countryList.SetActive (false);
			continentParent.SetActive (true);
		}
	
	}

	/// <summary>
	/// Marks the reward as belonging to the map level and shows the rewarded video, whose reward
	/// unlocks the offered team and draws the team list again. The ad state is set only when an
	/// object tagged UI exists.
	/// </summary>
	public void watchVideoButton ()
	{
		GameConstants.rewardCurrentState = GameConstants.AdRewardStates.MapLevel;
	 

		GameObject uiObject = GameObject.FindGameObjectWithTag ("UI");
		if (uiObject != null) {
			AdConstants.currentState = AdConstants.States.OnRewarded;
		}
		// The callback unlocks the offered team, then redraws by looking up the child of
		// continentParent named selectedContinent. Transform.Find returns null when no direct
		// child has that name, so that child must exist.
		CcClass.post_show_video (() => {
			unlockCountry ();
			SelectContinent (continentParent.transform.Find (GameConstants.selectedContinent).gameObject);
		}, 1L);
	}

	/// <summary>
	/// Draws the same way as SelectContinent but takes the region name as a string, so the caller
	/// needs no button object.
	/// </summary>
	public void SelectContinentAgain (string continent)
	{	watchVideoButtonSprite.SetActive (true);
		
		string continentName = continent;
		if (GameConstants.isItemUnlocked (continentName)) {
			continentParent.SetActive (false);
			GameConstants.selectedContinent = continentName;
			countryList.SetActive (true);

			if (GameConstants.selectedContinent.Equals ("America")) {
				limit = ControllerScript.AmericanTeams.Length;
				for (index=0; index<limit; index++) {
					regionTeams [index].SetActive (true);
					regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.AmericanTeams [index];		
					regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponentInChildren<UILabel> ().text = ControllerScript.AmericanTeams [index];		
				}
			} else if (GameConstants.selectedContinent.Equals ("Africa")) {
				limit = ControllerScript.AfricanTeams.Length;
				for (index=0; index<limit; index++) {
					regionTeams [index].SetActive (true);
					regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.AfricanTeams [index];
					regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponentInChildren<UILabel> ().text = ControllerScript.AfricanTeams [index];	
				}
			} else if (GameConstants.selectedContinent.Equals ("Asia")) {
				limit = ControllerScript.AsianTeams.Length;
				for (index=0; index<limit; index++) {
					regionTeams [index].SetActive (true);
					regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.AsianTeams [index];		
					regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponentInChildren<UILabel> ().text = ControllerScript.AsianTeams [index];	
				}
			} else if (GameConstants.selectedContinent.Equals ("Oceania")) {
				limit = ControllerScript.OceanicTeams.Length;
				for (index=0; index<limit; index++) {
					regionTeams [index].SetActive (true);
					regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.OceanicTeams [index];		
					regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponentInChildren<UILabel> ().text = ControllerScript.OceanicTeams [index];	
				}
			} else if (GameConstants.selectedContinent.Equals ("Europe")) {
				limit = ControllerScript.EuropianTeams.Length;
				for (index=0; index<limit; index++) {
					regionTeams [index].SetActive (true);
					regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.EuropianTeams [index];		
					regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;		
					regionTeams [index].GetComponentInChildren<UILabel> ().text = ControllerScript.EuropianTeams [index];		
				}
			}

			// Here i runs from 1 to limit and drives slot i-1, whose key is the zero-based
			// continent_(i-1) as in SelectContinent, for example "Asia_2" controls slot 2. The video
			// button and currentUnlockCountry go to slot i, the one after the unlocked slot.
			for (int i=1; i<=limit; i++) {
				if (GameConstants.isItemUnlocked (continentName + "_" + (i - 1))) {
					GameConstants.lastCountryUnlocked = i - 1;
					teamLocks [i - 1].SetActive (false);
					teamPointer.transform.parent = teamLocks [i - 1].transform.parent.transform;
					teamPointer.transform.localPosition = new Vector3 (teamLocks [i - 1].transform.position.x-70, teamLocks [i - 1].transform.position.y, teamLocks [i - 1].transform.position.z);
					if (i < limit) {
						currentUnlockCountry = i;
						watchVideoButtonSprite.transform.parent = teamLocks [i].transform.parent.transform;
						watchVideoButtonSprite.transform.localPosition = new Vector3 (teamLocks [i].transform.position.x, teamLocks [i].transform.position.y, teamLocks [i].transform.position.z);
					} else {
						watchVideoButtonSprite.SetActive (false);
					}
				} else {
					teamLocks [i - 1].SetActive (true);
				}
			}

		} else {
			// A locked region opens the same alert dialog as in SelectContinent.
			AlertDialogManager.descriptionText = "win against all the team of current region to unlock me.";
			AlertDialogManager.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		}
	}

	/// <summary>
	/// Unlocks selectedContinent + "_" + currentUnlockCountry, so both must still hold the values
	/// from the last SelectContinent or SelectContinentAgain call. Resets the reward state afterwards.
	/// </summary>
	public static void unlockCountry ()
	{ 
		
		// Example: with selectedContinent "Africa" and currentUnlockCountry 4, the key "Africa_4"
		// is unlocked, which is the same key SelectContinent checks for slot 4.
		GameConstants.unlockItem (GameConstants.selectedContinent + "_" + currentUnlockCountry);
		GameConstants.rewardCurrentState = GameConstants.AdRewardStates.Insufficient;
	}

}
