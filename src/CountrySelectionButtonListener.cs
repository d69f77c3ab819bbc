/*
 * When clicked, stores this button's GameObject name as the opponent country and loads the
 * gameplay scene.
 */
using UnityEngine;

public class CountrySelectionButtonListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
    void OnClick()
    {
        LevelSelectionManager.instance.selectedOponentCountry = gameObject.name;
        Debug.Log("--->>>> " + LevelSelectionManager.instance.selectedOponentCountry);
        ControllerScript.LoadGamePlayScene();
    }

}
