/*
 * Handles the rate-us popup: Rate Now opens the rating URL and records that the user rated, and
 * either button destroys the popup's root object.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class RateUsMenuListener : MonoBehaviour {
		
		// Use this for initialization
		void Start ()
		{
				
		}

		public void RateNowButtonClicked()
		{
				
		Application.OpenURL(AndroidNativeConstants.ratepopubUrl);
		ControllerScript.userHasRatedApp();
		Destroy(transform.root.gameObject);
		}
		public void LaterButtonClicked()
		{
				Destroy(transform.root.gameObject);
		}
}
