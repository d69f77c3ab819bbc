/*
 * Does the same pairwise icon download and store-link flow as LoadTexture, but shows the icon on a
 * RawImage and leaves no label to clear. Its static cache is separate from LoadTexture's.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UILoadTexture : MonoBehaviour
{

	public RawImage crossPromoTexture;
	public  int value;
	private 	int count;
	private	string url = AdConstants.crossPromoArray [0];
	public static Texture2D cachePromoIcon;

	void Update ()
	{
	}

	void Awake ()
	{
		crossPromoTexture.texture = null;
	}

	void Start ()
	{

		StartCoroutine (LoadandSetTexture ());

	}

	IEnumerator LoadandSetTexture ()
	{
		url = AdConstants.crossPromoArray [value];
		// A cached icon is reused without a download; openUrl clears the cache so that the next
		// pair is fetched.
		if (cachePromoIcon == null) {
			using (WWW w = new WWW (url)) {
				yield return w;
				if (w.error == null) {
					cachePromoIcon = new Texture2D (128, 128, TextureFormat.DXT5, false);
					w.LoadImageIntoTexture (cachePromoIcon);
					cachePromoIcon.Apply ();
					// The texture is assigned only after a successful download; on error it stays
					// null and the error is logged.
					crossPromoTexture.texture = cachePromoIcon;
				} else {
					Debug.LogError (w.error);
				}
			}
		} else {
			crossPromoTexture.texture = UILoadTexture.cachePromoIcon;
		}
	}

	public void openUrl ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" +
		AdConstants.crossPromoArray [value + 1]);
		count += 1;
		// Only one advance happens: the second call opens the store link at value+1 and then hides
		// the object.
		if (count < 2) {
			cachePromoIcon = null;
			value = value + 2;
			StartCoroutine (LoadandSetTexture ());
		} else {
			gameObject.SetActive (false);
		}
	}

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
			// Each list element is released before the comparison, so a match or a miss both leave
			// no held element reference.
			appInfo.Dispose ();

			if (packageName.CompareTo (package) == 0) {
				return true;
			}
		}

		return false;
	}
}
