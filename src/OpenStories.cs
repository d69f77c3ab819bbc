/*
 * Handles clicks on a story button: it parses the object name as storyNumber, then replaces the
 * current menu root with the sub-story menu.
 */
using UnityEngine;
public class OpenStories : MonoBehaviour {

    void OnClick()
    {
        //!-- Getting the clicked story number.
        StoryModeConstants.storyNumber = int.Parse(this.gameObject.name);
        Instantiate(Resources.Load("Menus/SubStoryMenu"));
        Destroy(this.transform.root.gameObject);
    }
}
