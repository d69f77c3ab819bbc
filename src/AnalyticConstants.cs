/*
 * Tracks the highest map levels reached and reports them to Unity Analytics. InitalCalls loads two
 * counters from PlayerPrefs into static fields, and UpdateAnalytics compares
 * GameConstants.MapLevelNo against them to choose which LevelNumber event to send. UpdateAnalytics
 * changes only the static fields and never calls the save methods, so persisting the counters is
 * up to callers.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class AnalyticConstants : MonoBehaviour
{
   public static int MaximumLevelPlayed;
   public static int initialMaximumLevelPlayed;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Must run before UpdateAnalytics, otherwise both counters keep their default of 0 whatever
    /// was saved.
    /// </summary>
    public static void InitalCalls()
    {
        MaximumLevelPlayed = getMaximumLevelPlayed();
        initialMaximumLevelPlayed = getinitialMaximumLevelPlayed();
    }

    public static void saveMaximumLevelPlayed(int level)
    {
        PlayerPrefs.SetInt("MaximumLevelPlayed", level);
    }

    public static int getMaximumLevelPlayed()
    {
        return PlayerPrefs.GetInt("MaximumLevelPlayed", 0);
    }

    public static void saveinitialMaximumLevelPlayed(int level)
    {
        // This key ends in a space, and the getter below reads the same spaced key, so the two
        // must stay identical.
        PlayerPrefs.SetInt("initialMaximumLevelPlayed ", level);
    }

    public static int getinitialMaximumLevelPlayed()
    {
        return PlayerPrefs.GetInt("initialMaximumLevelPlayed ", 0);
    }

    public static void UpdateAnalytics()
    {
        Debug.Log("Sending Analytics: " + GameConstants.MapLevelNo);

        // Levels above 5 send levelHigh on every call with no comparison. Levels 1 to 5 send level
        // only when they beat the stored initial maximum: with 3 stored, level 4 sends and raises
        // it to 4, and a later level 4 sends nothing.
        if (GameConstants.MapLevelNo > 5)
        {
            MaximumLevelPlayed++;
            MaximumLevelPlayed = GameConstants.MapLevelNo;
            Analytics.CustomEvent("LevelNumber", new Dictionary<string, object>()
            {
                { "levelHigh",GameConstants.MapLevelNo}
            });
        }
        else if (GameConstants.MapLevelNo > initialMaximumLevelPlayed)
        {
            initialMaximumLevelPlayed++;
            initialMaximumLevelPlayed = GameConstants.MapLevelNo;
            Analytics.CustomEvent("LevelNumber", new Dictionary<string, object>()
            {
                { "level",GameConstants.MapLevelNo }
            });
        }
    }
}
