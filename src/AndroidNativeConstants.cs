using UnityEngine;
using System;

/// <summary>
/// Holds the store, sharing, rating and in-app purchase settings used on Android, plus the helpers
/// that open external apps.
/// </summary>
public class AndroidNativeConstants : MonoBehaviour
{
    // Store page url of this game.
    public const string PlusUrl = "https://play.google.com/store/apps/details?id=com.tallpine.games.real.beach.basketball.game";


    //*These are twitter keys. You must enter your own key.
    public const string twitterConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
    public const string twitterConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";



    // Key of the leaderboard that holds the highest score.
    public const string leaderBoardKey = "leaderboard_score";

	// You must enter your own base 64 encoded public key in order to 
	// make sure that in-app purchase works just fine.
    public const string base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";


	// You must enter your own facebook id number in order to open your facebook profile
	// from inside your game.
    public const string facebookIDNumber = "";


	// Facebook username that may be used instead of facebookIDNumber.
    public const string facebookUsername = "";


    //These variables are the in-app purchase items. Do not forget these in-app purchase items in 
	// google play store dashboard. You can add new in-app purchase items later on.
	// BUT BEFORE YOU CHANGE ANY OF THESE VARIABLES, REMEMBER TO ADD THEM IN GOOGLE PLAY STORE TOO.
    public const string INAPPKEY_PILE_OF_COINS = "com.tallpine.games.pileofcoins";
    public const string INAPPKEY_BAG_OF_COINS = "com.tallpine.games.bagofcoins";
    public const string INAPPKEY_SACK_OF_COINS = "com.tallpine.games.sackofcoins";
    public const string INAPPKEY_PITCHER_OF_COINS = "com.tallpine.games.pitcherofcoins";
    public const string INAPPKEY_TRUNK_OF_COINS = "com.tallpine.games.trunkofcoins";

	


    /// <summary>
    /// 86400 seconds is 24 hours.
    /// </summary>
    public static int comeBackMessageAfterSeconds = 86400;

	public static int comeBackMessagesArraySize = 0;

	public static string comeBackTitle = "Street Basketball";


	public static string comeBackMessage = "Lets Play Street Basketball Again";
	
	public static string GoogleAnalyticsKey = string.Empty;


    public static int ratepopubRateMeAfter = 3;
	public static string ratepopubTitle = "Rate Me";
    public static string ratepopubMessage = "Please rate my app. I read all comments.";
    /// <summary>
    /// Built once when the class is first used, from the running app's own package identifier.
    /// </summary>
    public static string ratepopubUrl = "https://play.google.com/store/apps/details?id="+Application.identifier;
	public static string ratepopubMoreGamesUrl = "https://play.google.com/store/apps/developer?id=Tallpine+Games";


	public static int signupGooglePlayServices = 0;
	public static int getEmail = 0;

	public static string shareFacebook = string.Empty;

	public static string shareTwitter = string.Empty;

	public static string shareGooglePlus = string.Empty;

	public static string shareWebsite = string.Empty;

	public static string INAPPKEY_REMOVEADS = "com.tallpine.games.disableads";
    /// <summary>
    /// Unlike the coin keys above, these are static fields rather than constants, so they can be
    /// reassigned at runtime.
    /// </summary>
    public static string INAPPKEY_GERMANY_STADIUM = "TallpineGames.PlayFootballMatch.GermanyStadium";
    public static string INAPPKEY_BRAZIL_STADIUM = "TallpineGames.PlayFootballMatch.BrazilStadium";
    /// <summary>
    /// The REMOVE_ADS_KEY.
    /// This is the preserve cache key for user's ad removed state.
    /// We store this in PlayerPref cache
    /// </summary>
	public static string REMOVE_ADS_KEY = "REMOVE_ADS_KEY";
	
	public static void SaveScoreinLeaderboard (int score)
	{
	}

    // Remembers that the user has rated the app. Caching is used.
    public static void userHasRatedApp()
    {
        PlayerPrefs.SetInt("isAppRate", 1);
        // Save writes to disk straight away, so the rated flag survives the app being killed.
        PlayerPrefs.Save();
    }

    // Returns if user has rated the app.
    public static bool hasUserRatedApp()
    {
        // A missing key reads as 0, so this stays false until userHasRatedApp has run.
        return PlayerPrefs.GetInt("isAppRate", 0) == 1;
    }


    // This function checks if the package we trying to open is present in the Android applications list.
    // It is used in OpenFacebookPage function
    static bool CheckPackageAppIsPresent(string package)
    {
		// These JNI calls need a running Android player with a current activity.
		AndroidJavaClass unityPlayer = 
			new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity =
			unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject packageManager =
			currentActivity.Call<AndroidJavaObject>("getPackageManager");
		// getInstalledPackages returns a Java List of PackageInfo. Flag 0 asks for no extra
		// package details.
		AndroidJavaObject installedPackages = packageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);


			int size = installedPackages.Call<int> ("size");
			for (int i = 0; i < size; i++) {
				AndroidJavaObject packageInfo = installedPackages.Call<AndroidJavaObject> ("get", i);
				string packageName = packageInfo.Get<string> ("packageName");
				packageInfo.Dispose ();

				// The first exact match on packageName ends the scan. No match over the whole list
				// returns false.
				if (packageName.CompareTo (package) == 0) {
					return true;
				}
			}
	
		return false;

    }

    /// <summary>
    /// Opens facebook. If the facebook app is installed it is opened,
    /// otherwise the browser is opened.
    /// </summary>
    public static void OpenFacebookPage()
    {

        if (CheckPackageAppIsPresent("com.facebook.katana"))
        {
            Application.OpenURL("fb://profile/" );
        }
        else
        {
            Application.OpenURL("http://facebook.com/" );
        }

    }







}
