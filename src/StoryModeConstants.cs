/*
 * Holds static story-mode state shared by the menus: team names per region, their counts, the
 * chosen story and level, and per-level unlock flags saved in PlayerPrefs.
 */
using UnityEngine;
public class StoryModeConstants : MonoBehaviour {

    public static string[] region_0 = {"Angola", "Ivory Coast", "Senegal", "Egypt", "South Africa"};
    public static string[] region_1 = {"Turkey", "Germany", "France", "Spain"};
    public static string[] region_2 = {"Fiji", "PNG", "Newzealand", "Austrailia"};
    public static string[] region_3 = {"South Korea", "India", "Pakistan", "Russia", "China"};
    public static string[] region_4 = {"Jamaica", "Canada", "Argentina", "Mexico", "USA"};

    /// <summary>
    /// Static initializers run in textual order, so the region arrays must stay declared above this
    /// line.
    /// </summary>
    public static int[] region_teamCounts = {region_0.Length, region_1.Length, region_2.Length,
                                               region_3.Length, region_4.Length};

    public static int storyNumber, levelNumber;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void unlockLevel(int key)
    {
        // The key also depends on storyNumber: story 2, level 3 gives "Story_2__Level_3".
        PlayerPrefs.SetInt("Story_" + storyNumber + "__Level_" + key, 1);
        PlayerPrefs.Save();
    }

    public static bool isLevelUnlocked(int key)
    {
        // A missing key reads as 0, so a level that was never unlocked counts as locked.
        return (PlayerPrefs.GetInt("Story_" + storyNumber + "__Level_" + key, 0) == 1);
    }
}
