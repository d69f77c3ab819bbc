using Commons;
using UnityEngine;

public class MapSelectionMenuListener : MonoBehaviour
{
    void Start()
    {

    }

    /// <summary>
    /// To be called when one button clicked
    /// </summary>
    public void oneButtonClicked()
    {
        // Continents are numbered 1 to 6, one per button.
        openTeamSelectionMenuForContinent(1);
    }

    /// <summary>
    /// To be called when two button clicked
    /// </summary>
    public void twoButtonClicked()
    {
        openTeamSelectionMenuForContinent(2);
    }

    /// <summary>
    /// To be called when three button Clicked
    /// </summary>
    public void threeButtonClicked()
    {
        openTeamSelectionMenuForContinent(3);
    }

    /// <summary>
    /// To be called when four button clicked
    /// </summary>
    public void fourButtonClicked()
    {
        openTeamSelectionMenuForContinent(4);
    }

    /// <summary>
    /// To be called when five button clicked
    /// </summary>
    public void fiveButtonClicked()
    {
        openTeamSelectionMenuForContinent(5);
    }

    /// <summary>
    /// To be called when six button clicked
    /// </summary>
    public void sixButtonClicked()
    {
        openTeamSelectionMenuForContinent(6);
    }

    /// <summary>
    /// To be cali=led when back button is clicked
    /// </summary>
    public void backButtonClicked()
    {
        GameObject UI = GameObject.FindGameObjectWithTag("UI");
        if (UI != null)
        {
            // The ad state is only changed when a UI-tagged object exists.
            AdConstants.currentState = AdConstants.States.OnMainMenu;
        }
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(transform.root.gameObject);
        
    }

    void openTeamSelectionMenuForContinent(int continentNumber)
    {
        // Instantiate runs Awake at once but Start later, so the country menu's Start already sees
        // the map number set below.
        Instantiate(Resources.Load("Menus/CountrySelectionMenu"));
        // LevelSelectionManager.instance must exist at this point.
        LevelSelectionManager.instance.selectedMapNumber = continentNumber;
        Destroy(transform.root.gameObject);
    }
}
