/*
 * Keeps purchase flags in PlayerPrefs as ints that read true only when equal to 1, saving right
 * after each write. A missing ADS_KEY reads as 1, so ads show until turnOffAds runs, while a
 * missing unlimited-energy key reads as locked.
 */
using UnityEngine;

public class StoreItemsManagerScript : MonoBehaviour {

    public static int perfectSnatchAvailableCount;

	// Use this for initialization
	void Start () {
	}

    public static void unlockUnlimitedEnergy()
    {
        PlayerPrefs.SetInt("UNLIMIETED_ENERGY_KEY", 1);
        PlayerPrefs.Save();
    }

    public static bool isUnlimitedEnergyUnlocked()
    {
        return (PlayerPrefs.GetInt("UNLIMIETED_ENERGY_KEY", 0) == 1);
    }

    public static void unlockPerfectSnatch()
    {
    }

    public static bool isPerfectSnatchUnlocked()
    {
        return false;
    }

    public static bool shouldDisplayAds()
    {
        return (PlayerPrefs.GetInt("ADS_KEY", 1) == 1);
    }

    public static void turnOffAds()
    {
        PlayerPrefs.SetInt("ADS_KEY", 0);
        PlayerPrefs.Save();
    }
}
