/*
 * Fills a grid of team buttons with one region's team list, lets the player pick a team, saves
 * that pick and then returns to the main menu. Start draws a list at once and schedules
 * setCurrentTeamIndicator. SelectContinent redraws the grid when a region button is pressed, and
 * SelectCountry saves the choice and schedules both the indicator refresh and the return. For
 * every list entry i the code writes the sprite, both button sprites and the label of regions[i],
 * so regions must hold at least as many slots as the longest list.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RegionTeamSelectionMenuListener : MonoBehaviour
{
	public GameObject continentParent;
	/// <summary>
	/// current is shown only once setCurrentTeamIndicator runs and is hidden again whenever a
	/// region is pressed; currentContinentIndicator is reparented under the pressed region button.
	/// </summary>
	public GameObject current,  currentContinentIndicator;
	public GameObject countryList;
	public GameObject[] regions;
	/// <summary>
	/// These counters are fields, not locals: SelectContinent uses index for its hide loop and its
	/// fill loops, and limit holds the length of the list drawn last.
	/// </summary>
	private int index,limit;

	void Start ()
	{
		GameConstants.loadMySelectedTeam ();
		current.SetActive (false);
		currentContinentIndicator.SetActive (false);
		continentParent.SetActive (true);

		// selectedContinent copies the region stored in ControllerScript before that field is
		// overwritten, so it keeps the earlier value while the chain below reads the new one.
		GameConstants.selectedContinent = ControllerScript.myRegion;
		Debug.Log (ControllerScript.myRegion);
		// With myRegion set to "Europe" here, the chain that follows takes the Europe branch and
		// fills the grid from Europe's list.
		ControllerScript.myRegion = "Europe";
		if (ControllerScript.myRegion.Equals ("America")) {
			// Every branch has the same shape: limit becomes the list length, and for slot i the
			// entry becomes the sprite name, the disabled and normal UIButton sprites and the
			// child label text. With a list of 3 names, slots 0 to 2 are activated and filled and
			// slot 3 onward is left untouched.
			limit = ControllerScript.AmericanTeams.Length;
			for (int i = 0; i < limit; i++) {
				regions [i].SetActive (true);
				regions [i].GetComponent<UISprite> ().spriteName = ControllerScript.AmericanTeams [i];		
				regions [i].GetComponent<UIButton> ().disabledSprite = regions [i].GetComponent<UISprite> ().spriteName;		
				regions [i].GetComponent<UIButton> ().normalSprite = regions [i].GetComponent<UISprite> ().spriteName;		
				regions [i].GetComponentInChildren<UILabel> ().text = ControllerScript.AmericanTeams [i];		
			}
		} else if (ControllerScript.myRegion.Equals ("Africa")) {
			limit = ControllerScript.AfricanTeams.Length;
			for (int i = 0; i < limit; i++) {
				regions [i].SetActive (true);
				regions [i].GetComponent<UISprite> ().spriteName = ControllerScript.AfricanTeams [i];
				regions [i].GetComponent<UIButton> ().disabledSprite = regions [i].GetComponent<UISprite> ().spriteName;		
				regions [i].GetComponent<UIButton> ().normalSprite = regions [i].GetComponent<UISprite> ().spriteName;		
				regions [i].GetComponentInChildren<UILabel> ().text = ControllerScript.AfricanTeams [i];	
			}
		} else if (ControllerScript.myRegion.Equals ("Asia")) {
			limit = ControllerScript.AsianTeams.Length;
			for (int i = 0; i < limit; i++) {
				regions [i].SetActive (true);
				regions [i].GetComponent<UISprite> ().spriteName = ControllerScript.AsianTeams [i];		
				regions [i].GetComponent<UIButton> ().disabledSprite = regions [i].GetComponent<UISprite> ().spriteName;		
				regions [i].GetComponent<UIButton> ().normalSprite = regions [i].GetComponent<UISprite> ().spriteName;		
				regions [i].GetComponentInChildren<UILabel> ().text = ControllerScript.AsianTeams [i];	
			}
		} else if (ControllerScript.myRegion.Equals ("Oceania")) {
			limit = ControllerScript.OceanicTeams.Length;
			for (int i = 0; i < limit; i++) {
				regions [i].SetActive (true);
				regions [i].GetComponent<UISprite> ().spriteName = ControllerScript.OceanicTeams [i];		
				regions [i].GetComponent<UIButton> ().disabledSprite = regions [i].GetComponent<UISprite> ().spriteName;		
				regions [i].GetComponent<UIButton> ().normalSprite = regions [i].GetComponent<UISprite> ().spriteName;		
				regions [i].GetComponentInChildren<UILabel> ().text = ControllerScript.OceanicTeams [i];
			}
		} else if (ControllerScript.myRegion.Equals ("Europe")) {
			limit = ControllerScript.EuropianTeams.Length;
			for (int i = 0; i < limit; i++) {
				regions [i].SetActive (true);
				regions [i].GetComponent<UISprite> ().spriteName = ControllerScript.EuropianTeams [i];		
				regions [i].GetComponent<UIButton> ().disabledSprite = regions [i].GetComponent<UISprite> ().spriteName;		
				regions [i].GetComponent<UIButton> ().normalSprite = regions [i].GetComponent<UISprite> ().spriteName;		
				regions [i].GetComponentInChildren<UILabel> ().text = ControllerScript.EuropianTeams [i];
			}
		} else if (ControllerScript.myRegion.Equals ("League")) {
			limit = ControllerScript.LeagueTeams.Length;
			for (int i = 0; i < limit; i++) {
				regions [i].SetActive (true);
				regions [i].GetComponent<UISprite> ().spriteName = ControllerScript.LeagueTeams [i];		
				regions [i].GetComponent<UIButton> ().disabledSprite = regions [i].GetComponent<UISprite> ().spriteName;		
				regions [i].GetComponent<UIButton> ().normalSprite = regions [i].GetComponent<UISprite> ().spriteName;		
				regions [i].GetComponentInChildren<UILabel> ().text = ControllerScript.LeagueTeams [i];
			}
		} else if (ControllerScript.myRegion.Equals ("League2")) {
			limit = ControllerScript.League2Teams.Length;
			for (int i = 0; i < limit; i++) {
				regions [i].SetActive (true);
				regions [i].GetComponent<UISprite> ().spriteName = ControllerScript.League2Teams [i];		
				regions [i].GetComponent<UIButton> ().disabledSprite = regions [i].GetComponent<UISprite> ().spriteName;		
				regions [i].GetComponent<UIButton> ().normalSprite = regions [i].GetComponent<UISprite> ().spriteName;		
				regions [i].GetComponentInChildren<UILabel> ().text = ControllerScript.League2Teams [i];
			}
		} 

		// Invoke finds the method by its name string, so renaming setCurrentTeamIndicator means
		// changing this string and the one in SelectCountry too; the 0.01 second delay makes it
		// run after Start has returned.
		Invoke ("setCurrentTeamIndicator", .01f);
	}
	void Update ()
	{
		 
	}

	/// <summary>
	/// Reloads the saved team and shows the current-team marker. Only when an object tagged
	/// HeaderMenu exists does it call Starter on that object's HeaderBarListener, and the tag
	/// lookup runs a second time for that call.
	/// </summary>
	void  setCurrentTeamIndicator ()
	{
		
		GameConstants.loadMySelectedTeam ();
		current.SetActive (true);
		if (GameObject.FindGameObjectWithTag ("HeaderMenu")) {
			GameObject.FindGameObjectWithTag ("HeaderMenu").GetComponent<HeaderBarListener> ().Starter ();
		}
	}

	/// <summary>
	/// Redraws the grid for the pressed region, whose GameObject name must match one of the list
	/// names below. All slots are hidden first, so when a shorter list follows a longer one the
	/// extra slots stay hidden; a name with no branch leaves the grid empty and limit unchanged.
	/// </summary>
	public void SelectContinent (GameObject continent)
	{
		for (index=0; index<regions.Length; index++) {
			regions [index].SetActive (false);
		}
		current.SetActive (false);
		currentContinentIndicator.SetActive (true);
		 
			// The chain below and any later SelectCountry both read this value.
			GameConstants.selectedContinent = continent.name;
			countryList.SetActive (true);
			// The marker is parented to the pressed button and centred on it; only the America
			// branch then moves it to a fixed offset of (-1.69, 32.6) from that button.
			currentContinentIndicator.transform.parent = continent.transform;
			currentContinentIndicator.transform.localPosition = new Vector3 (0, 0, 0);
			if (GameConstants.selectedContinent.Equals ("America")) {
				limit = ControllerScript.AmericanTeams.Length;
				currentContinentIndicator.transform.parent = continent.transform;
				currentContinentIndicator.transform.localPosition = new Vector3 (-1.69f, 32.6f, 0);

				for (index=0; index<limit; index++) {
					regions [index].SetActive (true);
					regions [index].GetComponent<UISprite> ().spriteName = ControllerScript.AmericanTeams [index];		
					regions [index].GetComponent<UIButton> ().disabledSprite = regions [index].GetComponent<UISprite> ().spriteName;		
					regions [index].GetComponent<UIButton> ().normalSprite = regions [index].GetComponent<UISprite> ().spriteName;		
					regions [index].GetComponentInChildren<UILabel> ().text = ControllerScript.AmericanTeams [index];		
				}
			} else if (GameConstants.selectedContinent.Equals ("Africa")) {
				limit = ControllerScript.AfricanTeams.Length;
				for (index=0; index<limit; index++) {
					regions [index].SetActive (true);
					regions [index].GetComponent<UISprite> ().spriteName = ControllerScript.AfricanTeams [index];
					regions [index].GetComponent<UIButton> ().disabledSprite = regions [index].GetComponent<UISprite> ().spriteName;		
					regions [index].GetComponent<UIButton> ().normalSprite = regions [index].GetComponent<UISprite> ().spriteName;		
					regions [index].GetComponentInChildren<UILabel> ().text = ControllerScript.AfricanTeams [index];	
				}
			} else if (GameConstants.selectedContinent.Equals ("Asia")) {
				limit = ControllerScript.AsianTeams.Length;
				for (index=0; index<limit; index++) {
					regions [index].SetActive (true);
					regions [index].GetComponent<UISprite> ().spriteName = ControllerScript.AsianTeams [index];		
					regions [index].GetComponent<UIButton> ().disabledSprite = regions [index].GetComponent<UISprite> ().spriteName;		
					regions [index].GetComponent<UIButton> ().normalSprite = regions [index].GetComponent<UISprite> ().spriteName;		
					regions [index].GetComponentInChildren<UILabel> ().text = ControllerScript.AsianTeams [index];	
				}
			} else if (GameConstants.selectedContinent.Equals ("Oceania")) {
				limit = ControllerScript.OceanicTeams.Length;
				for (index=0; index<limit; index++) {
					regions [index].SetActive (true);
					regions [index].GetComponent<UISprite> ().spriteName = ControllerScript.OceanicTeams [index];		
					regions [index].GetComponent<UIButton> ().disabledSprite = regions [index].GetComponent<UISprite> ().spriteName;		
					regions [index].GetComponent<UIButton> ().normalSprite = regions [index].GetComponent<UISprite> ().spriteName;		
					regions [index].GetComponentInChildren<UILabel> ().text = ControllerScript.OceanicTeams [index];	
				}
			} else if (GameConstants.selectedContinent.Equals ("Europe")) {
				limit = ControllerScript.EuropianTeams.Length;
				for (index=0; index<limit; index++) {
					regions [index].SetActive (true);
					regions [index].GetComponent<UISprite> ().spriteName = ControllerScript.EuropianTeams [index];		
					regions [index].GetComponent<UIButton> ().disabledSprite = regions [index].GetComponent<UISprite> ().spriteName;		
					regions [index].GetComponent<UIButton> ().normalSprite = regions [index].GetComponent<UISprite> ().spriteName;		
					regions [index].GetComponentInChildren<UILabel> ().text = ControllerScript.EuropianTeams [index];		
				}
			} else if (GameConstants.selectedContinent.Equals ("League")) {
				limit = ControllerScript.LeagueTeams.Length;
				for (index=0; index<limit; index++) {
					regions [index].SetActive (true);
					regions [index].GetComponent<UISprite> ().spriteName = ControllerScript.LeagueTeams [index];		
					regions [index].GetComponent<UIButton> ().disabledSprite = regions [index].GetComponent<UISprite> ().spriteName;		
					regions [index].GetComponent<UIButton> ().normalSprite = regions [index].GetComponent<UISprite> ().spriteName;		
					regions [index].GetComponentInChildren<UILabel> ().text = ControllerScript.LeagueTeams [index];		
				}
			} else if (GameConstants.selectedContinent.Equals ("League2")) {
				limit = ControllerScript.League2Teams.Length;
				for (index=0; index<limit; index++) {
					regions [index].SetActive (true);
					regions [index].GetComponent<UISprite> ().spriteName = ControllerScript.League2Teams [index];		
					regions [index].GetComponent<UIButton> ().disabledSprite = regions [index].GetComponent<UISprite> ().spriteName;		
					regions [index].GetComponent<UIButton> ().normalSprite = regions [index].GetComponent<UISprite> ().spriteName;		
					regions [index].GetComponentInChildren<UILabel> ().text = ControllerScript.League2Teams [index];		
				}
			} 
	}

	/// <summary>
	/// The button name must be a whole number, because int.Parse throws on anything else. The name
	/// is one-based: button "3" stores selectedCountry 3 and saves index 2 under the current
	/// selectedContinent.
	/// </summary>
	public void SelectCountry (GameObject country)
	{
		int countryNumber = int.Parse (country.name);
		GameConstants.selectedCountry = countryNumber;
		GameConstants.saveMySelectedTeam (GameConstants.selectedContinent, GameConstants.selectedCountry - 1);
		GameConstants.loadMySelectedTeam ();
		// Both steps run later by name: the indicator refresh at 0.1 seconds comes before the
		// return to the main menu at 0.5 seconds.
		Invoke ("setCurrentTeamIndicator", .1f);
		Invoke ("backButtonClicked", .5f);
	}

	/// <summary>
	/// Both branches create the MainMenu prefab from Resources and destroy this menu's root object.
	/// They differ only in that playedFirstTime is called when isPlayingFirstTime returns false.
	/// </summary>
	public void backButtonClicked ()
	{ 
		if (!ControllerScript.isPlayingFirstTime ()) {
			Instantiate (Resources.Load ("Menus/MainMenu"));
			 
			ControllerScript.playedFirstTime ();
			Destroy (transform.root.gameObject);	
		} else {
			Instantiate (Resources.Load ("Menus/MainMenu"));
			Destroy (transform.root.gameObject);
	
		}
	}

	void OnDestroy ()
	{
		 
	}



}
