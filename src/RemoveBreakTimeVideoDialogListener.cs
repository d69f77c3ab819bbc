/*
 * Shows a dialog that scales in over 0.6 seconds and then pauses the game. Destroying it, either
 * by closing or after a completed purchase, sets Time.timeScale back to 1 in OnDestroy.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;

public class RemoveBreakTimeVideoDialogListener : MonoBehaviour {
		public GameObject alertBoxBody;
		// Use this for initialization
	void Awake(){
				iTween.ScaleFrom (alertBoxBody, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true));
				// Invoke runs on scaled time, which is still 1 at this point, so the pause lands
				// just as the scale-in ends.
				Invoke ("pauseGame", 0.6f);
				GameObject uiRoot = GameObject.FindGameObjectWithTag ("UI");
				if (uiRoot != null) {
						AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
				}
		}
		void Start ()
		{
				
		}

		void pauseGame(){
				Time.timeScale = 0;
		}
		public void closeDialogButtonClicked()
		{
				Destroy(transform.parent.gameObject);
		}
		
		public void confirmPurchaseButtonClicked()
		{
		if(transform.parent.gameObject.name == "UnlimitedEnergyDialog(Clone)")
		{
						
						
		}
		else if(transform.parent.gameObject.name == "RemoveAdsDialog(Clone)")
		{
						
						
			
		}
		}
		public void InappPurchaseSuccessfull(string itemKey){
						Debug.Log ("InAppSuccessfull KEY " + itemKey);
						// Item keys are compared exactly and checked independently; an unknown key
						// only logs and closes the dialog.
						if (itemKey.Equals ("basketball2016.unlimitedenergy")) {
								StoreItemsManagerScript.unlockUnlimitedEnergy ();
						}
						if (itemKey.Equals ("basketball2016.removeads")) {
								StoreItemsManagerScript.turnOffAds ();
						}
						Destroy (transform.root.gameObject);
		}
		
	void OnDestroy(){
				Time.timeScale = 1;
		}
		
		
		
}
