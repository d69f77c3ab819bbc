/*
 * Keeps the player's map and country progress for level selection. A single persistent instance
 * holds the current selections, while unlock levels, the chosen team and per-country stars live in
 * PlayerPrefs. teamsForContinent maps a map index from 0 to 5 to its team codes, and
 * resetLevelData and unlockAllItems walk those same six indices to clear or fill every progress
 * key.
 */
using UnityEngine;

public class LevelSelectionManager : MonoBehaviour
{
    static LevelSelectionManager mInstance = null;

    [HideInInspector]
    public int selectedMapNumber;
    [HideInInspector]
    public int selectedCountryNumber;
    [HideInInspector]
    public string selectedOponentCountry = string.Empty;
    [HideInInspector]
    public string selectedOwnCountry = string.Empty;
    [HideInInspector]
    public int totalNumberOfMaps = 5;

    public static LevelSelectionManager instance
    {
        get
        {
            // Null until the first instance has run Awake.
            return mInstance;
        }
    }

    // Use this for initialization
    public void Awake()
    {
        // The first instance survives scene loads. Any later copy, such as one in a reloaded
        // scene, destroys itself so that one instance remains.
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        selectedOwnCountry = selectedOwnTeam();
    }

    public string[] teamsForContinent(int continent)
    {
        // The lists hold 2, 8, 5, 1, 3 and 13 teams for indices 0 to 5.
        switch (continent)
        {
            case 0:
                // NAA
                return new string[] { "USA", "MEX" };
            case 1:
                // SAM
                return new string[] { "HON", "CRC", "COL", "ECU", "BRA", "CHI", "URU", "ARG" };
            case 2:
                // AFR
                return new string[] { "ALG", "GHA", "NGA", "CIV", "CMR" };
            case 3:
                // OCE
                return new string[] { "AUS" };
            case 4:
                // ASI
                return new string[] { "IRN", "JPN", "KOR" };
            case 5:
                // EUR
                return new string[] { "RUS", "ENG", "NED", "GER", "BEL", "FRA", "SUI", "CRO", "BIH", "ESP", "POR", "ITA", "GRE" };
            // Any other index gets two empty codes, so loops over the result still see two
            // entries.
            default: return new string[] { string.Empty, string.Empty };
        }
    }

    public string selectedOwnTeam()
    {
        return PlayerPrefs.GetString("SELECTED_OWN_TEAM", string.Empty);
    }

    public void setSelectedOwnTeam(string teamName)
    {
        PlayerPrefs.SetString("SELECTED_OWN_TEAM", teamName);
        PlayerPrefs.Save();
    }

    public int highestUnlockedMap()
    {
        // 0-based
        return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_MAP", 0);
    }

    public void setHighestUnlockedMap(int mapNumber)
    {
        // 0-based
        PlayerPrefs.SetInt("HIGHEST_UNLOCKED_MAP", mapNumber);
        PlayerPrefs.Save();
    }

    public int highestUnlockedCountryForMap(int mapNumber)
    {
        // Each map has its own key; for example, map 2 uses HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_2.
        // Maps with no saved value read 0.
        return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_" + mapNumber, 0);
    }

    public void setHighestUnlockedCountryForMap(int mapNumber, int countryNumber)
    {
        PlayerPrefs.SetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_" + mapNumber, countryNumber);
        PlayerPrefs.Save();
    }

    public int getStarsForCountry(string countryName)
    {
        return PlayerPrefs.GetInt("STARS_" + countryName, 0);
    }

    public void setStarsForCountry(string countryName, int stars)
    {
        // Stars only ever rise: with 2 stored, passing 1 keeps 2 and passing 3 writes 3.
        if (stars > getStarsForCountry(countryName))
        {
            PlayerPrefs.SetInt("STARS_" + countryName, stars);
        }
    }

    public void resetLevelData()
    {
        // Clears the selections on the singleton rather than on this object.
        LevelSelectionManager.instance.selectedOwnCountry = string.Empty;
        LevelSelectionManager.instance.selectedOponentCountry = string.Empty;
        PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_MAP");
        PlayerPrefs.DeleteKey("SELECTED_OWN_TEAM");
        // Covers map indices 0 to 5, the same range teamsForContinent answers.
        for (int i = 0; i < 6; i++)
        {
            // Clear values for that map

            PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_" + i);

            string[] countries = teamsForContinent(i);
            for (int j = 0; j < countries.Length; j++)
            {
                PlayerPrefs.DeleteKey("STARS_" + countries[j]);
            }
        }

    }

    public void unlockAllItems()
    {
        // Index 5 is the last of the six 0-based map indices.
        setHighestUnlockedMap(5);
        for (int i = 0; i < 6; i++)
        {
            string[] countries = teamsForContinent(i);

            // Sets the last country index for each map: 12 for index 5 (13 teams) and 0 for index
            // 3 (one team).
            setHighestUnlockedCountryForMap(i, countries.Length - 1);

            for (int j = 0; j < countries.Length; j++)
            {
                setStarsForCountry(countries[j], 3);
            }
        }
    }
}
