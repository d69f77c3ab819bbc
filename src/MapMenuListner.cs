/*
 * Listens to the level map's static events while enabled. Selecting a level records its number
 * only when the map's confirmation is on, and reaching a level stores its number in
 * GameConstants.MapLevelNo and swaps this menu for the versus menu.
 */
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using Commons;

public class MapMenuListner : MonoBehaviour
{
    public int SelectedLevelNumber = 0;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps the static map events from calling a
    /// disabled or destroyed listener.
    /// </summary>
    public void OnEnable()
    {
        LevelsMap.LevelSelected += OnLevelSelected;
        LevelsMap.LevelReached += OnLevelReached;
    }

    public void OnDisable()
    {
        LevelsMap.LevelSelected -= OnLevelSelected;
        LevelsMap.LevelReached -= OnLevelReached;
    }

    private void OnLevelSelected(object sender, LevelReachedEventArgs e)
    {
        if (LevelsMap.GetIsConfirmationEnabled())
        {
            SelectedLevelNumber = e.Number;
        }
    }

    private void OnLevelReached(object sender, LevelReachedEventArgs e)
    {
        Debug.Log(string.Format("Level {0} reached.", e.Number));
        GameConstants.MapLevelNo = e.Number;
        Instantiate(Resources.Load("Menus/VersusMenu"));
        Destroy(transform.root.gameObject);
    }
    public void backButton()
    {
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(transform.root.gameObject);
    }
}
