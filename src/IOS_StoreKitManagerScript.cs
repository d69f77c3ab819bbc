using UnityEngine;
using System.Runtime.InteropServices;

public class IOS_StoreKitManagerScript : MonoBehaviour
{

	//not to change
	public delegate void PurchaseCompleteEvent(string itemKey);
	public static event PurchaseCompleteEvent itemPurchaseCompleteEvent;

	public delegate void SuccessfullRestoreEvent(string itemKey);
	public static event SuccessfullRestoreEvent itemRestoreSuccessfullEvent;

	//not to change (import all inapps from apple developer)
	[DllImport("__Internal")]
	private static extern void _purchaseItem(string inApp_id);
	[DllImport("__Internal")]
	private static extern void _restoreNonConsumableItems();




	void Awake()
	{
	}

	void Start ()
	{
	}
	
	//not to change
	public static void PurchaseItem(string itemID)
	{
	}
	public static void RestoreProducts()
	{
		// Results arrive later through RestoreSuccessfull or RestoreFailed, not as a return value.
		_restoreNonConsumableItems();
	}

	
	//CALLED ONLY BY DLL. NOT YOU!!!!
	private void InAppSuccessfull(string name)
	{
		// Skipped when nothing has subscribed.
		if (itemPurchaseCompleteEvent != null)
			itemPurchaseCompleteEvent(name);
	}
	//CALLED ONLY BY DLL. NOT YOU!!!!
	private void InAppFailed(string name)
	{
		Debug.Log(name+" InAppFailed KEY "+name);
		// A failed purchase raises the same event as a success but with an empty key, so
		// subscribers must treat an empty key as failure.
		if (itemPurchaseCompleteEvent != null)
			itemPurchaseCompleteEvent (string.Empty);
	}
	//CALLED ONLY BY DLL. NOT YOU!!!!
	private void RestoreSuccessfull(string name)
	{
		Debug.Log(name+" Restore Success KEY "+name);
		if (itemRestoreSuccessfullEvent != null)
			itemRestoreSuccessfullEvent(name);
	}
	//CALLED ONLY BY DLL. NOT YOU!!!!
	private void RestoreFailed(string name)
	{
		// Restore failure raises no event, so listeners are never told a restore ended without
		// success.
		Debug.Log(name+" RestoreFailed");
	}
	
	

}
