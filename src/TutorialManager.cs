/*
 * Steps through tutorial pages one at a time. Each Next click shows the following page and hides
 * the previous one; on the last page, the click records that the tutorial was viewed and
 * deactivates the whole root object.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {

    int indexOfTutorialItem = 0;

    public GameObject[] arrayOfTutorialItems;

    public GameObject nextButton;

    void Awake()
    {
        iTween.MoveFrom(nextButton, iTween.Hash("x", 30, "Time", 1.0f, "LoopType", "Loop", "islocal", true));

        // Starts at 1, so only the first page stays visible.
        for (int index = 1; index < arrayOfTutorialItems.Length; ++index)
        {
            arrayOfTutorialItems[index].gameObject.SetActive(false);
        }
    }

    public void nextButtonClicked()
    {
        // With 3 pages, clicks move from page 0 to 1 and from 1 to 2; the third click ends the
        // tutorial.
        if (indexOfTutorialItem < arrayOfTutorialItems.Length - 1)
        {
            ++indexOfTutorialItem;
            arrayOfTutorialItems[indexOfTutorialItem].gameObject.SetActive(true);
            arrayOfTutorialItems[indexOfTutorialItem - 1].gameObject.SetActive(false);
        }
        else
        {
            ControllerScript.userHasViewedTutorial();

            transform.root.gameObject.SetActive(false);
        }
    }
}
