/*
 * Shows a modal alert whose text, close button and prize come from static fields, so callers set
 * those fields before the dialog object is created, because Awake reads them then. The button
 * handlers raise the static confirm or cancel event, clear both events and destroy the dialog's
 * root object.
 */
using UnityEngine;

public class AlertDialogManager : MonoBehaviour
{
    public delegate void OnClickEvent();
    public static event OnClickEvent AlertDialogConfirmButtonClicked;
    public static event OnClickEvent AlertDialogCancelButtonClicked;
    public static string descriptionText;
    public static bool enableCloseButton;
    public static int prizeValue;
    public static int coinValue;
    public GameObject winningAmountWidget;
    public UILabel descriptionLabel;
    public UILabel totalCoinsLabel;
    public UILabel totalWinningAmount;
    public GameObject closeButton;
    public GameObject alertBoxBody;

    void Awake()
    {
        // Without the flag, the close button is removed for this dialog's whole lifetime.
        if (!enableCloseButton)
            GameObject.Destroy(closeButton);
        descriptionLabel.text = descriptionText;
        // Grows the body from zero scale over 0.6 seconds. ignoretimescale lets it animate even
        // while Time.timeScale is 0.
        iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true));
        // On the selection menu, the prize widget shows prizeValue and the description sits higher
        // (y 88) to make room. Elsewhere the widget is hidden and the text drops to y 27.
        if (MenuManager.state == MenuManager.MenuState.SELECTION_MENU)
        {
            winningAmountWidget.SetActive(true);
            totalWinningAmount.text = prizeValue + "";
            descriptionLabel.gameObject.transform.localPosition = new Vector3(0f, 88, 0f);
        }
        else
        {
            winningAmountWidget.SetActive(false);
            totalWinningAmount.text = string.Empty;
            descriptionLabel.gameObject.transform.localPosition = new Vector3(0f, 27, 0f);
        }
    }

    public void closeButtonClicked()
    {
        Debug.Log("cancel button click");
        if (AlertDialogCancelButtonClicked != null)
            AlertDialogCancelButtonClicked();
        // Closing drops all subscribers, so none fire on a later dialog.
        AlertDialogConfirmButtonClicked = null;
        AlertDialogCancelButtonClicked = null;
        GameObject.Destroy(transform.root.gameObject);
    }

    public void okButtonClicked()
    {
        Debug.Log("ok button taped on alertbox");
        // Confirm subscribers run before the dialog is destroyed. Then all subscribers are
        // cleared, so none fire on a later dialog.
        if (AlertDialogConfirmButtonClicked != null)
            AlertDialogConfirmButtonClicked();
        AlertDialogConfirmButtonClicked = null;
        AlertDialogCancelButtonClicked = null;
        GameObject.Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// Removes the dialog without raising or clearing either event.
    /// </summary>
    public void destory()
    {
        GameObject.Destroy(transform.root.gameObject);
    }
}
