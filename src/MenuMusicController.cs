/*
 * Keeps a single music player alive across scene loads and, while sound is on, plays a random menu
 * track from the array; stop halts it.
 */
using UnityEngine;

public class MenuMusicController : MonoBehaviour
{
	public AudioClip[] menuMusicLoop;
	private static MenuMusicController mInstance = null;      
	
	public static MenuMusicController instance
	{
		get { return mInstance; }
	}
	public void Awake()
	{

		// The first instance becomes the shared one and creates the loading menu, and any later
		// copy destroys itself.
		if (mInstance == null)
		{
			mInstance= this;
			DontDestroyOnLoad (this.gameObject);
			//Load Loading Menu
			Instantiate(Resources.Load("SubMenus/LoadingMenu"));
		}  
		else
		{
			Debug.Log("DESTROY");
			Destroy(this.gameObject);
		}
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void play(){
		if (ControllerScript.isSoundOn ()) {

			// Integer Random.Range excludes its upper bound, so with three clips the index is 0, 1
			// or 2.
			int songIndex  = UnityEngine.Random.Range(0,(menuMusicLoop.Length));

			if(!this.GetComponent<AudioSource> ().isPlaying){
				this.GetComponent<AudioSource> ().clip = menuMusicLoop [songIndex];
				this.GetComponent<AudioSource> ().Play();
			}
		}		
	}
	
	public void stop(){
		this.GetComponent<AudioSource> ().Stop ();
	}

}
