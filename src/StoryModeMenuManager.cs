/*
 * Runs the story selection screen. Start computes each story's completion from the unlock flags,
 * shows it on that story's slider and label with a bounce, then locks every story whose
 * predecessor is not at 100 %. It changes StoryModeConstants.storyNumber while scanning, which
 * leaves it at the last story's index.
 */
using UnityEngine;
public class StoryModeMenuManager : MonoBehaviour {
    public GameObject slidingBackground;
    private bool isMenuOpen;
    private GameObject joystick;
    public GameObject[] progressBar;            //! Contains all 5 progress bars.
    public GameObject[] lockers;

    private float progressResult;
    private float progressFormula;
    private int count;                          //! Count for completed Units 
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        //! Setting values of the progress bars.
        for (int i = 0; i < progressBar.Length; i++)
        {
            // isLevelUnlocked reads storyNumber, so it is set to the story being measured.
            StoryModeConstants.storyNumber = i;
            for (int j = 0; j < progressBar.Length; j++)
            {
                if (StoryModeConstants.isLevelUnlocked(j))
                {
                    count++;
                    // Each unlocked level adds 10 / team count: region_1 has four teams, so each
                    // adds 2.5 and all four give 10, shown as 100 %.
                    progressFormula = 10.0f / StoryModeConstants.region_teamCounts[i];
                    progressResult = progressResult + progressFormula;
                }
            }
            // A total above 9 is forced to exactly 10, so the slider value is exactly 1, which is
            // the value the locking loop compares against.
            if (progressResult > 9)
            {
                progressResult = 10;
            }
            progressBar[StoryModeConstants.storyNumber].GetComponent<UISlider>().value = progressResult / 10;
            progressBar[StoryModeConstants.storyNumber].GetComponentInChildren<UILabel>().text = (progressResult * 10).ToString("f0") + " %";
            iTween.ScaleFrom(
            progressBar[StoryModeConstants.storyNumber].transform.parent.gameObject, iTween.Hash(
            "x", 0f,
            "y", 0,
            "z", 0,
            "Time", .5f,
            "isLocal", true,
            "EaseType", "easeOutBounce",
            "ignoretimescale", true));

            progressResult = 0;
        }

        //! Setting colliders off/on of the units, and lockers.
        for (int i = 1; i < progressBar.Length; i++)
        {
            if (progressBar[i - 1].GetComponent<UISlider>().value == 1)
            {
                progressBar[i].transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                progressBar[i].transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
                lockers[i].SetActive(true);
                // Destroy is deferred to the end of the frame, so the next iteration can still
                // read this slider, and its value below 1 locks the following story too.
                Destroy(progressBar[i]);
            } 
        }

        
    }

    public void backButtonClicked()
    {
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(this.transform.root.gameObject);
    }


}
