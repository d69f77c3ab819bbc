/*
 * Fills the country buttons under countryButtonsParent with the teams of the selected continent
 * map, one team per child in order, and removes the children beyond the team count. Each kept
 * child is renamed to its team, and CountrySelectionButtonListener reads that name as the opponent
 * on click.
 */
using UnityEngine;

public class CountrySelectionMenuListener : MonoBehaviour {

    public GameObject countryButtonsParent;

	// Use this for initialization
	void Start () {

        string[] teamsOnMap = LevelSelectionManager.instance.teamsForContinent(LevelSelectionManager.instance.selectedMapNumber);

        for (int index = 0; index < countryButtonsParent.transform.childCount; ++index)
        {
            // Destroy takes effect after the current frame's update, so childCount and the
            // GetChild indices stay fixed through the loop; with 6 children and 4 teams, children
            // 4 and 5 are removed.
            if (index < teamsOnMap.Length)
            {
                Debug.Log(teamsOnMap[index]);
                
                countryButtonsParent.transform.GetChild(index).gameObject.GetComponent<UISprite>().spriteName = teamsOnMap[index];
                countryButtonsParent.transform.GetChild(index).gameObject.GetComponent<UIButton>().normalSprite = teamsOnMap[index];
                countryButtonsParent.transform.GetChild(index).gameObject.GetComponent<UIButton>().hoverSprite= teamsOnMap[index];
                countryButtonsParent.transform.GetChild(index).gameObject.GetComponent<UIButton>().pressedSprite= teamsOnMap[index];
                // The rename matters because the click handler uses gameObject.name as the
                // selected opponent.
                countryButtonsParent.transform.GetChild(index).gameObject.name = teamsOnMap[index];
            }
            else
            {
                Destroy(countryButtonsParent.transform.GetChild(index).gameObject);
            }
        }
	}

    public void backButtonClicked()
    {
        Instantiate(Resources.Load("Menus/MapSelectionMenu"));
        Destroy(transform.root.gameObject);
    }

    public void countryFlagButtonClicked(GameObject countryFlag)
    {
    }

}
