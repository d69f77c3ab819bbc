/*
 * Plays match audio through one shared instance. It plays crowd loops chosen by game mode, plus
 * one-shot goal, whistle and tackle clips on its own AudioSource. Each play method is skipped when
 * ControllerScript.isSoundOn is false.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour
{

    public AudioClip[] goalSoundClip;
    public AudioClip whistleSoundClip;

    public AudioSource InMatchCrowdSoundPlayer;
    public AudioSource QuickModeSoundPlayer;


    public AudioClip playerTackleSound;

    private static SoundEffectManager mInstance;
    public static SoundEffectManager instance
    {
        get
        {
            return mInstance;
        }
    }
	
	public void Awake()
    {

        // The first instance to wake is kept; any later copy destroys its own GameObject.
        if (mInstance == null)
        {

            mInstance = this;
        }
        else
        {
            Debug.Log ("DESTROY");
            Destroy(this.gameObject);
        }
	}

	void Start () {

        playCrowdSound();
	}
	
	public void playCrowdSound(){
		if(ControllerScript.isSoundOn()){
			// Quick matches use QuickModeSoundPlayer and every other mode uses
			// InMatchCrowdSoundPlayer. stopCrowdSound makes the same test on the current mode.
			if(GameModeManager.mode != GameModeManager.GameMode.QUICK_MATCH){
            	InMatchCrowdSoundPlayer.GetComponent<AudioSource>().Play();
			}else{
            	QuickModeSoundPlayer.GetComponent<AudioSource>().Play();
			}
		}
	}

	public void stopCrowdSound(){
		if(GameModeManager.mode != GameModeManager.GameMode.QUICK_MATCH){
        	InMatchCrowdSoundPlayer.GetComponent<AudioSource>().Stop();
		}else{
        	QuickModeSoundPlayer.GetComponent<AudioSource>().Stop();
		}
	}

	public void playGoalSound(){
		if(ControllerScript.isSoundOn()){
			// Integer Random.Range excludes its upper bound, so index runs from 0 to Length-1.
			int index = UnityEngine.Random.Range(0, goalSoundClip.Length);
        	GetComponent<AudioSource>().PlayOneShot(goalSoundClip[index]);
		}
	}

    public void playWhistleSound(){
		if(ControllerScript.isSoundOn()){
        	GetComponent<AudioSource>().PlayOneShot(whistleSoundClip);
		}
	}

    public void playTackleSound()
    {
		if(ControllerScript.isSoundOn()){
        	GetComponent<AudioSource>().PlayOneShot(playerTackleSound);
		}
    }
}
