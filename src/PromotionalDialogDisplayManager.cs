/*
 * On start, opens the unlock-all-items dialog only when the static type is UNLOCK_ALL_ITEMS; with
 * the default NONE, nothing appears.
 */
using UnityEngine;

public class PromotionalDialogDisplayManager : MonoBehaviour {

    public enum DisplayDialogType
    {
        NONE,
        UNLOCK_ALL_ITEMS
    }

    public static PromotionalDialogDisplayManager.DisplayDialogType type;

	// Use this for initialization
	void Start () {
	
        if(type == PromotionalDialogDisplayManager.DisplayDialogType.UNLOCK_ALL_ITEMS)
        {
            Instantiate(Resources.Load("SubMenus/UnlockAllItmesDialog"));
        }
	}

}
