/*
 * Holds the static tuning values for the player's team and the enemy team. Player accuracy,
 * quickness and dunks persist in PlayerPrefs through getter and setter pairs. The setters only
 * write PlayerPrefs, while the getters reload from PlayerPrefs and cache the result in the
 * matching static field, so those fields are current only after a getter runs. Defaults come from
 * GameConstants.PLAYER_PERFORMANCE_VALUE scaled by 100 for accuracy and 10 for quickness; dunks
 * default to 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamManagementScript : MonoBehaviour
{
	public static float ENEMY_DEFENCE_VALUE;
	
	public static float ENEMY_ACCURACY_VALUE;

	public static float ENEMY_QUICKNESS_VALUE;

	public static float NUMBER_OF_PLAYERS;

    public static int MAP_DUNKS;
    
    /// <summary>
    /// SummaryMenuManager reads this as the quick-match round limit.
    /// </summary>
    public static float NUMBER_OF_ROUNDS;

	public static int ENEMY_DUNKS;
	
	public static float enemySmallThrow;
	
	public static float enemyMediumThrow;
	
	public static float enemyLargeThrow;
	
	public static float enemyxLargeThrow;
	
	public static float PLAYER_DEFENCE_VALUE;
	
	public static float PLAYER_ACCURACY_VALUE;
	
	public static float PLAYER_QUICKNESS_VALUE;

	public static int PLAYER_DUNKS;

	// Use this for initialization
	void Start ()
	{

	}
	
	/// <summary>
	/// Overwrites only the cached statics and does not touch PlayerPrefs, so the next
	/// getMyTeamAccuracy or getMyTeamQuickness call replaces these values.
	/// </summary>
	public static void TrainingModeValues()
	{
		PLAYER_ACCURACY_VALUE = 90f;
		PLAYER_QUICKNESS_VALUE = 5f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public static void setMyTeamAccuracy(float value)
	{
		PlayerPrefs.SetFloat ("Accuracy",value);
	}

	/// <summary>
	/// getPerformance runs first so the fallback can use PLAYER_PERFORMANCE_VALUE; a value of 0.8
	/// gives a default accuracy of 80.
	/// </summary>
	public static float getMyTeamAccuracy()
	{
		GameConstants.getPerformance ();
		PLAYER_ACCURACY_VALUE = PlayerPrefs.GetFloat ("Accuracy",GameConstants.PLAYER_PERFORMANCE_VALUE*100);
		return PLAYER_ACCURACY_VALUE;
	}

	public static void setMyTeamQuickness(float value)
	{
		PlayerPrefs.SetFloat ("Quickness",value);
	}
	
	public static float getMyTeamQuickness()
	{
		GameConstants.getPerformance ();
		// With a performance value of 0.8, the default quickness is 8.
		PLAYER_QUICKNESS_VALUE = PlayerPrefs.GetFloat ("Quickness",GameConstants.PLAYER_PERFORMANCE_VALUE*10);
		return PLAYER_QUICKNESS_VALUE;
	}

	public static void setMyTeamDunks(int value)
	{
		PlayerPrefs.SetInt ("MyDunks",value);
	}
	
	public static int getMyTeamDunks()
	{
		PLAYER_DUNKS = PlayerPrefs.GetInt ("MyDunks",3);
		return PLAYER_DUNKS;
	}
}
