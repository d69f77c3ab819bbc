/*
 * Fills the achievements screen when it opens, then animates a win-rate bar frame by frame. Start
 * first runs the coin check, which may unlock the 1000-coin achievement, and the level-message
 * check. It then reads the unlocked count, the level and the tick or cross icons, so a fresh
 * unlock is already counted. It stores the win percentage, which Update uses as the target for a
 * slider that climbs from zero, playing a sound on each step. Once the target is reached, the
 * AudioSource is removed.
 */
using UnityEngine;

public class AchievementsMenuListener : MonoBehaviour {

    public UILabel percentageSliderLabel;
    public UISlider progressSlider;
    public AudioClip progressIncreaseSound;
    /// <summary>
    /// Ten icon slots: achievementsStatus maps index 0 to UNLOCKKNOCKOUT through index 9 to
    /// EARN1000COINS, so the array needs at least ten entries.
    /// </summary>
    public UISprite[] achievementsStatusArrary;
    public UILabel achievementsLabel, levelLabel, totalMatchesPlayed, totalMatchesWon, increaseLevel;
    /// <summary>
    /// Win rate from 0 to 100, set once in Start and divided by 100 in Update to give the slider's
    /// target.
    /// </summary>
    private float winPercentage;
    /// <summary>
    /// Read once in Start, so a sound setting changed while this screen is open does not affect the
    /// fill sound.
    /// </summary>
    private bool isSoundEnabled; 
	
	public GameObject menuItemsWidget;
	

    void Awake()
    {
		MenuManager.setVisibleAnimated(menuItemsWidget);
    }

	// Use this for initialization
	void Start () {
	
		
		CheckEarnCoinsAchievementStatus();
		CheckLevelIncreaseMessageStatus();
		
		// The fixed "of 10" matches the ten achievements shown by achievementsStatus.
		achievementsLabel.text = "" + AchievementManager.getTotalNumberOfAchievementsUnlocked() + " of 10";
        levelLabel.text = "" + AchievementManager.getPlayerLevel();

        achievementsStatus();

        isSoundEnabled = ControllerScript.isSoundOn();

        // The slider starts empty so Update can animate it up to the win rate.
        progressSlider.value = 0.0f;

        // The counts are held as float so the division below is not integer division; 3 won of 4
        // played gives 75, not 0.
        float totalNumberOfMatchesWon = ControllerScript.totalNumberOfMatchesWon();
        float totalNumberOfMatchesPlayed = ControllerScript.totalNumberOfMatchesPlayed();

        // With no matches played, the rate stays 0 and the label is written here. Update never
        // fills the bar, because 0 is not below 0.
        if (totalNumberOfMatchesPlayed <= 0)
        {
            winPercentage = 0;
            totalMatchesWon.text = "0";
            totalMatchesPlayed.text = "0";
            percentageSliderLabel.text = winPercentage + "%";
        }
        else
        {
            winPercentage= ((totalNumberOfMatchesWon / totalNumberOfMatchesPlayed) * 100);
			Debug.Log("winPercentage "+winPercentage);
            totalMatchesWon.text = "" +totalNumberOfMatchesWon;
            totalMatchesPlayed.text = "" + totalNumberOfMatchesPlayed;
        }

	}
	
	// Update is called once per frame
	void Update () {
	
        // Each frame below the target adds 0.005, so a 50% rate takes about 100 frames. The last
        // step can pass the target by up to 0.005, and the label truncates, so 0.335 shows as 33%.
        if(progressSlider.value < (winPercentage /100))
        {
            if(isSoundEnabled)
            {
                GetComponent<AudioSource>().PlayOneShot(progressIncreaseSound);
            }

            progressSlider.value += 0.005f;
            percentageSliderLabel.text = "" + (int)(progressSlider.value * 100) + "%";
            percentageSliderLabel.text = "" + (int)(progressSlider.value * 100) + "%";
        }
        else
        {
            // Once the target is reached the AudioSource is removed; the slider never goes back
            // down, so later frames stay in this branch and find no source.
            if(GetComponent<AudioSource>() != null)
            {
				Debug.Log("23232");
                Destroy(gameObject.GetComponent<AudioSource>());
            }
        }
	}

    public void backButtonClicked()
    {
        // The ad state is set only when an object tagged UI exists; the main menu opens either way
        // and this whole menu hierarchy is destroyed.
        GameObject uiGameObject = GameObject.FindGameObjectWithTag("UI");
        if (uiGameObject != null)
        {
            AdConstants.currentState = AdConstants.States.OnMainMenu;
        }

        Instantiate(Resources.Load("Menus/MainMenu"));

        Destroy(transform.root.gameObject);
    }
	
	public void progressBarHelpButton(){
		
		// These dialog fields are static and are set before the AlertDialog prefab is created.
		AlertDialogManager.descriptionText = "Progress tracker lets you find out your over all progress. * 1 Star rewarded when your win percentage is 30%. ** 2 Stars are rewarded for 50%.  *** 3 Stars for 100%";
		AlertDialogManager.enableCloseButton = false;
		Instantiate(Resources.Load("SubMenus/AlertDialog"));
	}

    /// <summary>
    /// checks playing acheievments
    /// </summary>
    private void achievementsStatus()
    {
        if(AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.UNLOCKKNOCKOUT))
        {
            achievementsStatusArrary[0].GetComponent<UISprite>().spriteName = "IconTick";
        }
        else
        {
            achievementsStatusArrary[0].GetComponent<UISprite>().spriteName = "IconCross"; 
        }

        if (AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.UNLOCKTOURNAMENT))
        {
            achievementsStatusArrary[1].GetComponent<UISprite>().spriteName = "IconTick";
        }
        else
        {
            achievementsStatusArrary[1].GetComponent<UISprite>().spriteName = "IconCross";
        }

        if (AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.DRAWAMATCH))
        {
            achievementsStatusArrary[2].GetComponent<UISprite>().spriteName = "IconTick";
        }
        else
        {
            achievementsStatusArrary[2].GetComponent<UISprite>().spriteName = "IconCross";
        }

        if (AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.MAKE7GOALS))
        {
            achievementsStatusArrary[3].GetComponent<UISprite>().spriteName = "IconTick";
        }
        else
        {
            achievementsStatusArrary[3].GetComponent<UISprite>().spriteName = "IconCross"; 
        }

        if (AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.MAKE10GOALS))
        {
            achievementsStatusArrary[4].GetComponent<UISprite>().spriteName = "IconTick";
        }
        else
        {
            achievementsStatusArrary[4].GetComponent<UISprite>().spriteName = "IconCross"; 
        }

        if (AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.WIN10MATCHES))
        {
            achievementsStatusArrary[5].GetComponent<UISprite>().spriteName = "IconTick";
        }
        else
        {
            achievementsStatusArrary[5].GetComponent<UISprite>().spriteName = "IconCross"; 
        }

        if (AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.WIN5CONTINOUSMATHCES))
        {
            achievementsStatusArrary[6].GetComponent<UISprite>().spriteName = "IconTick";
        }
        else
        {
            achievementsStatusArrary[6].GetComponent<UISprite>().spriteName = "IconCross"; 
        }

        if (AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.WINKNOCKOUT))
        {
            achievementsStatusArrary[7].GetComponent<UISprite>().spriteName = "IconTick";
        }
        else
        {
            achievementsStatusArrary[7].GetComponent<UISprite>().spriteName = "IconCross"; 
        }

        if (AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.WINTOURNAMENT))
        {
            achievementsStatusArrary[8].GetComponent<UISprite>().spriteName = "IconTick";
        }
        else
        {
            achievementsStatusArrary[8].GetComponent<UISprite>().spriteName = "IconCross"; 
        }

        if (AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.EARN1000COINS))
        {
            achievementsStatusArrary[9].GetComponent<UISprite>().spriteName = "IconTick";
        }
        else
        {
            achievementsStatusArrary[9].GetComponent<UISprite>().spriteName = "IconCross"; 
        }

    }
	
	/*All Achievement Methods*/
	
	
	private void CheckEarnCoinsAchievementStatus()
	{
		// An already unlocked achievement skips the coin check and the analytics event.
		if(AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.EARN1000COINS))
		{
			return;
		}
		
		if(GameConstants.getCoins() >= 1000)
		{
			AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.EARN1000COINS);
			GameAnalyticsManager.SendCustomEvent("Unlock:EarnCoins");
		}		
	}
	
	private void CheckLevelIncreaseMessageStatus()
	{
		// With 10 or more achievements unlocked, the label shows a message built around
		// GameConstants.matchesNeedToUpgradeLevel; otherwise the label object is hidden.
		if(AchievementManager.getTotalNumberOfAchievementsUnlocked() >= 10)
        {
            increaseLevel.text = "赢 "+GameConstants.matchesNeedToUpgradeLevel+" 场比赛以提高级别";
		}
        else
        {
			increaseLevel.gameObject.SetActive(false);
		}
	}
}
