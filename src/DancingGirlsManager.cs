using UnityEngine;

public class DancingGirlsManager : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
        startDancing();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void startDancing()
    {
        // The upper bound is exclusive, giving 1 to 3. Every child plays the same clip and needs
        // an Animation holding dance_1 to dance_3.
        int danceNumber = Random.Range(1, 4);
        for (var i = 0; i < transform.childCount; i++)
        {
            GameObject girl = transform.GetChild(i).gameObject;
            girl.GetComponent<Animation>().Play("dance_" + danceNumber);
        }
    }
}
