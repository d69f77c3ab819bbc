/*
 * Shows the levels of the chosen story. Awake picks the region array from
 * StoryModeConstants.storyNumber, activates one tick slot per team, labels it, sets its icon to
 * the team name and bounces its parent in. Start then marks every slot with a tick or a cross from
 * the PlayerPrefs unlock flags, and enables a slot's collider only when the level before it is
 * unlocked. The back and next handlers replace this menu's root with another menu prefab; next
 * first sets the opponent from the current story and level.
 */
using UnityEngine;
public class SubStoryMenuManager : MonoBehaviour {

    /// <summary>
    /// Needs at least as many entries as the largest region (five teams); each entry's parent is
    /// the clickable level button that carries the BoxCollider.
    /// </summary>
    public  GameObject[] tickSprite;      //! This array is used for Checkcircle (Tick or Cross) Sprite.
    private string continentName;

	// Use this for initialization
	void Awake ()
    {
        //! Checking out story number to display the continent and teams icons/name appropiately.
        if(StoryModeConstants.storyNumber == 0)
        {
            continentName = "region_0";
            for (int i = 0; i < StoryModeConstants.region_0.Length; i++)
            {
                // Only slots 0 to team count - 1 are activated here, so in a four-team region the
                // fifth slot's parent is left as the prefab has it.
                tickSprite[i].transform.parent.gameObject.SetActive(true);
                tickSprite[i].GetComponentInChildren<UILabel>().text = StoryModeConstants.region_0[i];
                // Icons are looked up by the exact team name, spaces included, e.g. "South
                // Africa".
                tickSprite[i].transform.Find("Icon").GetComponent<UISprite>().spriteName = StoryModeConstants.region_0[i];

                // ScaleFrom starts the parent at zero scale and grows it back to its current scale
                // in 0.5 s with a bounce; ignoretimescale keeps it animating even when
                // Time.timeScale is 0.
                iTween.ScaleFrom(
                 tickSprite[i].transform.parent.gameObject, iTween.Hash(
                   "x", 0f,
                   "y", 0,
                   "z", 0,
                   "Time", .5f,
                   "isLocal", true,
                   "EaseType", "easeOutBounce",
                   "ignoretimescale", true));
            }
        }

        else if (StoryModeConstants.storyNumber == 1)
        {
            continentName = "region_1";
            for (int i = 0; i < StoryModeConstants.region_1.Length; i++)
            {
                tickSprite[i].transform.parent.gameObject.SetActive(true);
                tickSprite[i].GetComponentInChildren<UILabel>().text = StoryModeConstants.region_1[i];
                tickSprite[i].transform.Find("Icon").GetComponent<UISprite>().spriteName = StoryModeConstants.region_1[i];

                iTween.ScaleFrom(
                 tickSprite[i].transform.parent.gameObject, iTween.Hash(
                   "x", 0f,
                   "y", 0,
                   "z", 0,
                   "Time", .5f,
                   "isLocal", true,
                   "EaseType", "easeOutBounce",
                   "ignoretimescale", true));
            }
        }
        
        else if (StoryModeConstants.storyNumber == 2)
        {
            continentName = "region_2";
            for (int i = 0; i < StoryModeConstants.region_2.Length; i++)
            {
                tickSprite[i].transform.parent.gameObject.SetActive(true);
                tickSprite[i].GetComponentInChildren<UILabel>().text = StoryModeConstants.region_2[i];
                tickSprite[i].transform.Find("Icon").GetComponent<UISprite>().spriteName = StoryModeConstants.region_2[i];

                iTween.ScaleFrom(
                 tickSprite[i].transform.parent.gameObject, iTween.Hash(
                   "x", 0f,
                   "y", 0,
                   "z", 0,
                   "Time", .5f,
                   "isLocal", true,
                   "EaseType", "easeOutBounce",
                   "ignoretimescale", true));
            }
        }
        
        else if (StoryModeConstants.storyNumber == 3)
        {
            continentName = "region_3";
            for (int i = 0; i < StoryModeConstants.region_3.Length; i++)
            {
                tickSprite[i].transform.parent.gameObject.SetActive(true);
                tickSprite[i].GetComponentInChildren<UILabel>().text = StoryModeConstants.region_3[i];
                tickSprite[i].transform.Find("Icon").GetComponent<UISprite>().spriteName = StoryModeConstants.region_3[i];

                iTween.ScaleFrom(
                 tickSprite[i].transform.parent.gameObject, iTween.Hash(
                   "x", 0f,
                   "y", 0,
                   "z", 0,
                   "Time", .5f,
                   "isLocal", true,
                   "EaseType", "easeOutBounce",
                   "ignoretimescale", true));
            }
        }

        else
        {
            // Any storyNumber other than 0 to 3, including out-of-range values, shows region_4.
            continentName = "region_4";
            for (int i = 0; i < StoryModeConstants.region_4.Length; i++)
            {
                tickSprite[i].transform.parent.gameObject.SetActive(true);
                tickSprite[i].GetComponentInChildren<UILabel>().text = StoryModeConstants.region_4[i];
                tickSprite[i].transform.Find("Icon").GetComponent<UISprite>().spriteName = StoryModeConstants.region_4[i];

                iTween.ScaleFrom(
                 tickSprite[i].transform.parent.gameObject, iTween.Hash(
                   "x", 0f,
                   "y", 0,
                   "z", 0,
                   "Time", .5f,
                   "isLocal", true,
                   "EaseType", "easeOutBounce",
                   "ignoretimescale", true));
            }
        }
	}

    void Start()
    {
        //! This loop will check Levels unlocked and show tick icons accordingly.
        for (int i = 0; i < tickSprite.Length; i++)
        {
            // isLevelUnlocked reads the current storyNumber, so the ticks belong to the story
            // chosen before this menu opened. Slots that Awake did not activate still get a
            // sprite.
            if (StoryModeConstants.isLevelUnlocked(i))
            {
                tickSprite[i].GetComponent<UISprite>().spriteName = "tick";
            }
            else
            {
                tickSprite[i].GetComponent<UISprite>().spriteName = "Btn_Cross";
            }
        }

        // Slot 0's collider is left as the prefab sets it, and slot i opens only once level i - 1
        // is unlocked. Example: with levels 0 and 1 unlocked, slots 1 and 2 are enabled and slots
        // 3 and 4 are disabled.
        for (int i= 1; i < tickSprite.Length; i++)
        {
            if (StoryModeConstants.isLevelUnlocked(i - 1))
            {
                tickSprite[i].transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                tickSprite[i].transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void backButtonClicked()
    {
        // The new menu is created before this root is destroyed; Destroy only takes effect at the
        // end of the frame, so this handler finishes normally.
        Instantiate(Resources.Load("Menus/StoryModeMenu"));
        Destroy(this.transform.root.gameObject);
    }

    public void nextButtonClicked()
    {
        // levelNumber is whatever was last stored, so it must index the current region. A
        // storyNumber outside 0 to 4 leaves team2Name unchanged, unlike Awake, which falls back to
        // region_4.
        if(StoryModeConstants.storyNumber == 0)
        {
            ControllerScript.team2Name = StoryModeConstants.region_0[StoryModeConstants.levelNumber];
        }
        else if(StoryModeConstants.storyNumber == 1)
        {
            ControllerScript.team2Name = StoryModeConstants.region_1[StoryModeConstants.levelNumber];
        }
        else if(StoryModeConstants.storyNumber == 2)
        {
            ControllerScript.team2Name = StoryModeConstants.region_2[StoryModeConstants.levelNumber];
        }
        else if(StoryModeConstants.storyNumber == 3)
        {
            ControllerScript.team2Name = StoryModeConstants.region_3[StoryModeConstants.levelNumber];
        }
        else if(StoryModeConstants.storyNumber == 4)
        {
            ControllerScript.team2Name = StoryModeConstants.region_4[StoryModeConstants.levelNumber];
        }

        Instantiate(Resources.Load("Menus/VersusMenu"));
        Destroy(this.transform.root.gameObject);
    }
}
