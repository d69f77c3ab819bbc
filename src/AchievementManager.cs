/*
 * Keeps achievement progress in PlayerPrefs: each achievement is a 0/1 flag stored under its enum
 * name, and unlocking one also raises a stored player level and a stored unlock count. Every write
 * is followed by PlayerPrefs.Save and is reported through GameAnalyticsManager.SendCustomEvent.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
    public static bool unLockKnockout = true;
    public static bool drawAMatch = true;
    public static bool make7Goals = true;
    public static bool unLockTournament;
    public static bool make10Goals;
    public static int win10Matches;
    public static int win5ContinousMatches;
    public static bool winKnockout;
    public static bool winTournament;
    public static int earn1000Coins;

    public enum AchievementNames{
        UNLOCKKNOCKOUT,
        UNLOCKTOURNAMENT,
        DRAWAMATCH,
        MAKE7GOALS,
        MAKE10GOALS,
        WIN10MATCHES,
        WIN5CONTINOUSMATHCES,
        WINKNOCKOUT,
        WINTOURNAMENT,
        EARN1000COINS
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public static bool IsAchievementUnlock(AchievementManager.AchievementNames achievementName)
    {
        // The key is the enum member's name, so MAKE7GOALS reads the key "MAKE7GOALS". A missing
        // key gives 0, which reads as locked.
        return (PlayerPrefs.GetInt(achievementName.ToString(), 0) == 1);
    }

    public static void UnlockAchievement(AchievementManager.AchievementNames achievementName)
    {
        // Nothing here checks the current flag, so each call, repeats included, adds one to both
        // the level and the count. From the default level 1, the first unlock saves 2.
        SavePlayerLevel(getPlayerLevel() + 1);
        SaveNumberOfAchivementsUnlocked(getTotalNumberOfAchievementsUnlocked() + 1);
        GameAnalyticsManager.SendCustomEvent("achievementsUnlock:" + achievementName);
        PlayerPrefs.SetInt(achievementName.ToString(), 1);
        PlayerPrefs.Save();
        Debug.Log("UNLOCK ACHIEVEMENT  " + achievementName);
    }

    public static void SavePlayerLevel(int playerLevel){
        GameAnalyticsManager.SendCustomEvent("playerlevel:" + playerLevel);
        PlayerPrefs.SetInt("playerLevel", playerLevel);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Defaults to 1 when no level has been saved yet.
    /// </summary>
    public static int getPlayerLevel(){
        return PlayerPrefs.GetInt("playerLevel", 1);
    }

    public static int getTotalNumberOfAchievementsUnlocked(){
        return PlayerPrefs.GetInt("NumberOfUnlockedAchievements", 0);
    }

    public static void SaveNumberOfAchivementsUnlocked(int acheivements){
        GameAnalyticsManager.SendCustomEvent("Number of acheivements unlocked : " + acheivements);
        PlayerPrefs.SetInt("NumberOfUnlockedAchievements", acheivements);
        PlayerPrefs.Save();
    }
}
