/*
 * Test screen for story levels: winPoint unlocks the current level of the current story in
 * PlayerPrefs, and back returns to the sub-story menu; the other handlers do nothing.
 */
using UnityEngine;
public class TestMenuManager : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    public void winPoint()
    {
        StoryModeConstants.unlockLevel(StoryModeConstants.levelNumber);
    }

    public void lostPoint()
    {
        
    }

    public void backButtonClicked()
    {
        Instantiate(Resources.Load("Menus/SubStoryMenu"));
        Destroy(this.transform.root.gameObject);
    }

    public void nextButtonClicked()
    {
    }
}
