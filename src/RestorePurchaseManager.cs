/*
 * Detaches restoreSuccessfull from IOS_StoreKitManagerScript.itemRestoreSuccessfullEvent when its
 * Destroy method runs.
 */
using UnityEngine;

public class RestorePurchaseManager : MonoBehaviour {

    
	// Use this for initialization
	void Start () {
	
	}

    public void RestorePurchaseButtonClicked()
    {
    }

    private void restoreSuccessfull(string itemsID)
    {
    }

    void Destroy()
    {
        IOS_StoreKitManagerScript.itemRestoreSuccessfullEvent -= restoreSuccessfull;
    }
}
