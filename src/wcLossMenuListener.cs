/*
 * Dialog for failing to reach the next tournament round: close saves the tournament state and
 * dismisses the dialog, and confirm resets and reloads the tournament statics and returns to the
 * menu scene.
 */
using UnityEngine;
public class wcLossMenuListener : MonoBehaviour {
    public static event OnClickEvent AlertDialogConfirmButtonClicked;

    public static event OnClickEvent AlertDialogCancelButtonClicked;
    public delegate void OnClickEvent();
    public static string descriptionText;
    public static bool enableCloseButton = false;
    public UILabel descriptionLabel;
    public GameObject closeButton;
    public GameObject alertBoxBody;
    // Use this for initialization
    void Start() {
        descriptionLabel.text = "坏运气，你没能进入下一轮。重置世界杯 ?";
    }

    void Awake() {
        // Awake runs before Start, so this text is replaced by the fixed message set in Start;
        // descriptionText shows only until then.
        descriptionLabel.text = descriptionText;
    }

    public void closeButtonClicked() {
        Debug.Log("cancel button click");

        wcGameConstants.wcSavetournamentStaticVariablesValue();
        Destroy(this.transform.root.gameObject);
    }
    /**
    * Do things for confirm button
    */
    public void okButtonClicked() {
        wcGameConstants.wcQuitAndResetStaticVariables();
        wcGameConstants.wcLoadtournamentStaticVariablesValue();
        ControllerScript.LoadMenuScene();
        Destroy(this.transform.root.gameObject);
    }

    public void destory() {
        Destroy(this.transform.root.gameObject);
    }
}
