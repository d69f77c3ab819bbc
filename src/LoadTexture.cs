/*
 * Downloads a promo icon into a UITexture from crossPromoArray, which is read in pairs: value
 * indexes the icon address and value+1 a package id that openUrl appends to a store link. The icon
 * is cached in a static field that all instances share, so later instances reuse it without
 * downloading again.
 */
using UnityEngine;
using System.Collections;

public class LoadTexture : MonoBehaviour
{

	public UITexture crossPromoTexture;
	public  int value;
	private int count;
	/// <summary>
	/// The icon downloads from the entry at value, set at each load.
	/// </summary>
	private	string url = AdConstants.crossPromoArray [0];
	public UILabel playText;
	public static Texture2D cachePromoIcon;

	void Update ()
	{
	}

	void Awake ()
	{
		playText.text = string.Empty;
		crossPromoTexture.mainTexture = null;
	}

	void Start ()
	{

		StartCoroutine (LoadandSetTexture ());

	}

	IEnumerator LoadandSetTexture ()
	{
		// The index is read at each run, so the value+2 step made by openUrl picks the next pair.
		url = AdConstants.crossPromoArray [value];
		if (cachePromoIcon == null) {
			using (WWW w = new WWW (url)) {
				yield return w;
				if (w.error == null) {
					cachePromoIcon = new Texture2D (128, 128, TextureFormat.DXT5, false);
					w.LoadImageIntoTexture (cachePromoIcon);
					cachePromoIcon.Apply ();
					crossPromoTexture.mainTexture = cachePromoIcon;
				} else {
					// On failure the cache stays null and the texture stays empty, as set in
					// Awake.
					Debug.LogError (w.error);
				}
			}
		} else {
			crossPromoTexture.mainTexture = LoadTexture.cachePromoIcon;
		}
	}

	public void openUrl ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" +
		AdConstants.crossPromoArray [value + 1]);
		count += 1;
		// Example with value 0: the first call opens id [1], then count is 1 and icon [2] loads;
		// the second call opens [3] and deactivates the object.
		if (count < 2) {
			cachePromoIcon = null;
			value = value + 2;
			playText.text = string.Empty;
			StartCoroutine (LoadandSetTexture ());
		} else {
			gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Walks the installed-package list through Android's Java interop and returns true on the
	/// first exact name match.
	/// </summary>
	static bool checkPackageAppIsPresent (string package)
	{

		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject> ("getPackageManager");

		AndroidJavaObject appList = packageManager.Call<AndroidJavaObject>
		             ("getInstalledPackages", 0);

		int packageCount = appList.Call<int> ("size");
		for (int i = 0; i < packageCount; i++) {
			AndroidJavaObject appInfo = appList.Call<AndroidJavaObject>
		             ("get", i);
			string packageName = appInfo.Get<string> ("packageName");
			appInfo.Dispose ();

			if (packageName.CompareTo (package) == 0) {
				return true;
			}
		}

		return false;
	}
}
