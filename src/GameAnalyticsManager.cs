/*
 * Holds device locale data gathered at start and two one-way first-time flags kept in PlayerPrefs,
 * where a stored 0 or a missing key means the first time has not passed yet. The object survives
 * scene loads, and on quit the playing flag is marked if it is still unset.
 */
using UnityEngine;

public class GameAnalyticsManager : MonoBehaviour
{
    public static string deviceTimeZone;
    public static string deviceLanaguage;

    // Use this for initialization
    void Awake()
    {
        // Passing the component keeps its whole GameObject across scene loads.
        DontDestroyOnLoad(this);
    }

    // Use this for initialization
    void Start()
    {
        // Takes the standard-time name, so the value does not change with daylight saving.
        deviceTimeZone = System.TimeZone.CurrentTimeZone.StandardName;
        deviceLanaguage = Application.systemLanguage.ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void SendCustomEvent(string eventname)
    {
    }

    public static void SendCustomEvent(string eventname,string eventValue)
    {
    }

    public static bool isUserPlayingFirstTime()
    {
        if (PlayerPrefs.GetInt("isUserPlayingMatchFirstTime", 0) == 0)
            return true;
        else
            return false;
    }

    public static void userPlayingFirstTime()
    {
        PlayerPrefs.SetInt("isUserPlayingMatchFirstTime", 1);
        PlayerPrefs.Save();
    }

    public static bool isUserCompleteingMatchFirstTime()
    {
        if (PlayerPrefs.GetInt("isUserCompleteingMatchFirstTime", 0) == 0)
            return true;
        else
            return false;
    }

    public static void userCompleteingMatchFirstTime()
    {
        PlayerPrefs.SetInt("isUserCompleteingMatchFirstTime", 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Sets both flags back to 0, so both first-time checks return true again.
    /// </summary>
    public static void resetUserPlayingFirstTime()
    {
        PlayerPrefs.SetInt("isUserPlayingMatchFirstTime", 0);
        PlayerPrefs.SetInt("isUserCompleteingMatchFirstTime", 0);
        PlayerPrefs.Save();
    }

    void OnApplicationQuit()
    {
        if (isUserPlayingFirstTime())
            userPlayingFirstTime();
    }
}
