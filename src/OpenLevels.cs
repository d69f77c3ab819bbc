/*
 * Handles clicks on a level button: it parses the button's object name as levelNumber, uses it
 * with storyNumber to set the opponent team name, then opens the versus menu and destroys the
 * current menu root.
 */
using UnityEngine;
public class OpenLevels : MonoBehaviour {

    void OnClick()
    {
        //!-- Getting the clicked level number.
        StoryModeConstants.levelNumber = int.Parse(this.gameObject.name);
        // The name must be a valid index: "4" works in region_0 (five teams) but throws in
        // region_1 (four). A storyNumber outside 0 to 4 leaves team2Name unchanged.
        if (StoryModeConstants.storyNumber == 0)
        {
            ControllerScript.team2Name = StoryModeConstants.region_0[StoryModeConstants.levelNumber];
        }
        else if (StoryModeConstants.storyNumber == 1)
        {
            ControllerScript.team2Name = StoryModeConstants.region_1[StoryModeConstants.levelNumber];
        }
        else if (StoryModeConstants.storyNumber == 2)
        {
            ControllerScript.team2Name = StoryModeConstants.region_2[StoryModeConstants.levelNumber];
        }
        else if (StoryModeConstants.storyNumber == 3)
        {
            ControllerScript.team2Name = StoryModeConstants.region_3[StoryModeConstants.levelNumber];
        }
        else if (StoryModeConstants.storyNumber == 4)
        {
            ControllerScript.team2Name = StoryModeConstants.region_4[StoryModeConstants.levelNumber];
        }

        Instantiate(Resources.Load("Menus/VersusMenu"));
        Destroy(this.transform.root.gameObject);
    }
}
