/*
 * Steps the player through a menu tutorial as a state machine. Start sets the first step,
 * CHANGE_TEAM, and raises shouldCheckBoxCollider. Each FixedUpdate then shows the step's message,
 * places the arrow, names the collider the player may tap and calls checkBoxColliderGameObjects to
 * apply that lock. enableBoxColliderGameObjects reverses every lock by enabling all active
 * colliders.
 */
using UnityEngine;

public class TutorGuideMenuManager : MonoBehaviour {


		public UILabel message;
		public GameObject arrow;		
		BoxCollider[] boxColliders;
		public bool shouldCheckBoxCollider = false;
		public GameObject messageWidget;
		public enum TutorGuideState{SETTINGS,CHANGE_TEAM,SELECT_COUNTRY,AGE,AUTO_REPLAY,REPLAY,QUICK_MATCH,EDIT_PLAYER,ACCURACY,QUICKNESS,BACK,FINISHED};
		public TutorGuideState state;
		static TutorGuideMenuManager tInstance;
		string boxColliderName;
		public static TutorGuideMenuManager instance{
		get{
						return tInstance;
		}
		}
		/// <summary>
		/// Keeps the first instance and destroys later copies; instance returns null until an Awake
		/// has run.
		/// </summary>
		public void Awake(){
				if (tInstance == null) {

						tInstance = this;
				
				} else {
						Debug.Log("DESTROY");
						Destroy (gameObject);
				}
		}
		// Use this for initialization
		void Start ()
		{
				state= TutorGuideState.CHANGE_TEAM;
				shouldCheckBoxCollider = true;
		}
		/// <summary>
		/// Runs once each time shouldCheckBoxCollider is set. It enables only the collider named
		/// boxColliderName plus those under TeamSelectMenu(Clone). Play and back stay disabled in
		/// every state but BACK. Set the flag again after changing state, or the old lock remains.
		/// </summary>
		void checkBoxColliderGameObjects(){
				if (shouldCheckBoxCollider) {
						// Colliders are gathered fresh on each pass. FindObjectsOfType skips
						// inactive objects, so those keep their current enabled state.
						boxColliders = FindObjectsOfType<BoxCollider> ();
						foreach (BoxCollider boxCollider in boxColliders) {
								// Example: in QUICK_MATCH, a collider named Quick Mode stays
								// enabled, btnPlay under TeamSelectMenu(Clone) is disabled, and
								// any unrelated collider is disabled.
								if (boxCollider.name == boxColliderName || boxCollider.transform.root.name == "TeamSelectMenu(Clone)") {
										if (state != TutorGuideState.BACK) {
												if (boxCollider.name == "btnPlay" || boxCollider.name == "btnBack") {
														boxCollider.enabled = false;
												}
												else
														boxCollider.enabled = true;
										} else {
												boxCollider.enabled = true;
										}
						
								} else {
						
										boxCollider.enabled = false;
								}
				
						}
						shouldCheckBoxCollider = false;
				}
		}
		
		/// <summary>
		/// Turns on every active BoxCollider in the scene and logs each name, whatever the current
		/// state.
		/// </summary>
		public void enableBoxColliderGameObjects(){
				boxColliders = FindObjectsOfType<BoxCollider> ();
				foreach(BoxCollider boxCollider in boxColliders){
						Debug.Log(boxCollider.name);
						boxCollider.enabled = true;
				}
		}

		/// <summary>
		/// FixedUpdate does not run while Time.timeScale is 0, so the tutorial stands still during
		/// a pause.
		/// </summary>
		void FixedUpdate ()
		{
				switch (state) {
				case TutorGuideState.SETTINGS:
						// The message slides to its local position with a bounce, unaffected by
						// the time scale. This MoveTo is issued on every fixed step for as long as
						// the state holds.
						iTween.MoveTo(messageWidget, iTween.Hash("x", -639f, "y", 0f, "z", 0f, "Time", 0.6f,"ignoretimescale",true,"EaseType","easeOutBounce","looptype","once","islocal",true));
						message.text="去设置";
						arrow.transform.localPosition= new Vector3(-858,-564,0);
						break;
				case TutorGuideState.CHANGE_TEAM:
						iTween.MoveTo(messageWidget, iTween.Hash("x", -639f, "y", 0f, "z", 0f, "Time", 0.6f,"ignoretimescale",true,"EaseType","easeOutBounce","looptype","once","islocal",true));
						message.text = "Change your team";
						boxColliderName="ChangeTeam";
						checkBoxColliderGameObjects();
						arrow.transform.localPosition= new Vector3(-377,-336,0);
						break;
				case TutorGuideState.SELECT_COUNTRY:
						message.text = "Slide country bar to select your desired team.";
						boxColliderName="SliderBG";
						checkBoxColliderGameObjects();
						arrow.transform.localPosition= new Vector3(-317,-267,0);
						break;
				case TutorGuideState.AGE:
						message.text = "Select your age from these ranges";
						boxColliderName="checkbox";
						checkBoxColliderGameObjects();
						arrow.transform.localPosition= new Vector3(-393,-382,0);
						break;
				// REPLAY only changes the text and leaves the collider lock and arrow as the
				// previous state set them; AUTO_REPLAY reaches the empty default.
				case TutorGuideState.REPLAY:
						message.text = "Turn off replays if you don't want to see replays after every successful shoots";
						break;
				case TutorGuideState.QUICK_MATCH:
						message.text = "Play Quick match";
						boxColliderName="Quick Mode";
						checkBoxColliderGameObjects();
						// Shows the arrow again, since BACK and FINISHED hide it.
						arrow.SetActive(true);
						arrow.transform.localPosition= new Vector3(-118,-264,0);
						break;
				case TutorGuideState.EDIT_PLAYER:
						message.text = "Tap on '+' button to upgrade your team performance ";
						boxColliderName= "AddWidget";
						checkBoxColliderGameObjects();
						arrow.transform.localPosition= new Vector3(-711,-239,0);
						break;
				case TutorGuideState.ACCURACY:
						message.text = "Upgrade Team Accuracy";
						boxColliderName= "AddAccuracy";
						checkBoxColliderGameObjects();
						arrow.transform.localPosition= new Vector3(-286,-227,0);
						break;
				case TutorGuideState.QUICKNESS:
						message.text = "Upgrade Team Quickness";
						boxColliderName= "AddQuickness";
						checkBoxColliderGameObjects();
						arrow.transform.localPosition= new Vector3(-286,-361,0);
						break;
				case TutorGuideState.BACK:
						message.text = "Tap on next Button";
						// With state BACK and boxColliderName btnPlay, btnPlay and btnBack are no
						// longer kept disabled.
						boxColliderName = "btnPlay";
						checkBoxColliderGameObjects();
						arrow.SetActive(false);
						break;
				case TutorGuideState.FINISHED:
						message.text = "Thats Great. Play your first quick match & register your first victory.\nGood Luck";
						boxColliderName = "Ok";
						checkBoxColliderGameObjects();
						arrow.SetActive(false);
						break;
				default:
						break;
				}
		}
}
