/*
 * On click, opens the Play Store page whose package id is androidURL.
 */
using UnityEngine;

public class OpenUrlOnButtonClick : MonoBehaviour {
	public string appleId;
	public string androidURL;

	void OnClick(){
		Application.OpenURL("https://play.google.com/store/apps/details?id="+androidURL);
	}
}
