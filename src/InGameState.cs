/*
 * Runs a basketball match from the camera object. Start writes shooting and difficulty values into
 * static fields on other scripts and picks random opponent-uniform and floor textures. Each Update
 * handles a block request, then runs a break countdown once the scorer timer stops on a multiple
 * of 20 minutes. Whenever timeToChangeState is below zero, it advances GameState: SCORED waits and
 * then leads to PREPARE_TO_KICK_OFF, which leads to THROW_IN, THROW_IN_CHASING, THROW_IN_DOING,
 * THROW_IN_DONE and back to PLAYING. The player and opponent arrays found by tag in Start are
 * shared by every step. notifyRoundUpInHUD ends each round: it pauses time, swaps courts, shows a
 * summary and may finish the match.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using System.Security.Cryptography;

/// <summary>
/// notifyRoundUpInHUD reads Camera_Game from this object, and PREPARE_TO_KICK_OFF writes through
/// Camera.main.GetComponent&lt;InGameState&gt;(), so both expect this component to sit on the main
/// camera.
/// </summary>
public class InGameState : MonoBehaviour
{
	// Timer for round up summaries.
	public GameObject extraTimeWidget;

	/// <summary>
	/// Forearm bone of the last player who blocked; Update sets it and disableArmCollider reads it
	/// 1.3 s later through Invoke.
	/// </summary>
	private Transform leftArm;

	/// <summary>
	/// Overwritten in Start through setDifficultyStates with TeamManagementScript.ENEMY_DUNKS.
	/// </summary>
	public int totalEnemyDunks = 3;

	/// <summary>
	/// Set in Start from getMyTeamDunks, then replaced by MAP_DUNKS in a quick match.
	/// </summary>
	public int totalPlayerDunks = 3;

	//this variable will tell which tema will get a throw in
	public bool scoredbyPlayer;

	/// <summary>
	/// When true at THROW_IN, the thrower's team is chosen from scoredBy instead of from who last
	/// touched the ball, and the flag is cleared there.
	/// </summary>
	public bool hasGoal;

	/// <summary>
	/// Compared with "OponentRing": that value gives the throw-in to the opponents and sends
	/// players to GO_ORIGIN in SCORED.
	/// </summary>
	public string scoredBy;

	//scoredbyOponent=true means that player (my team) has to throw in, to be in agreement with the naming
	public bool scoredbyOponent=true;

	//player with a global accesss
	private GameObject[] players;

	/// <summary>
	/// Becomes an empty array in training, so every loop over it does nothing and HasOponents
	/// returns false.
	/// </summary>
	private GameObject[] oponents;

	private GameObject keeper;

	private GameObject keeper_oponent;

	//shoter , we use it to check who has scored
	public GameObject lastTouched;

	//this var contains the time, all logic is changed after each frame
	public float timeToChangeState;

	//bounds for the side
	public Vector3 positionSide;

	//just to save code writing :P
	public Sphere sphere;

	/// <summary>
	/// Replaced in Awake by the object tagged "blockButton", whatever the inspector holds.
	/// </summary>
	public GameObject blockButton;

	public bool canEnemyBlock;

	//Parents of  players and opponents.
	public GameObject playerBucket;
	public GameObject opponentBucket;
	public GameObject playerParent;
	public GameObject opponentParent;

	public GameObject trainingWall;

	/// <summary>
	/// Seconds counted during a round break, capped at 10 and reset to 0 by notifyRoundUpInHUD;
	/// SCORED checks it against 8 to skip the kick-off.
	/// </summary>
	private float timeAfterRoundBreak= 0F;

	/// <summary>
	/// Point the thrower faces: one unit ahead of them when THROW_IN runs, then nudged by input
	/// during THROW_IN_CHASING.
	/// </summary>
	public Vector3 target_throw_in;

	public GameState state;

	public Vector3 ball_throw_in_force;

	/// <summary>
	/// Snapshot of lastTouched taken in THROW_IN; its tag decides both teams' roles in
	/// THROW_IN_CHASING.
	/// </summary>
	private GameObject whoLastTouched;

	public GameObject candidateToThrowIn;

	/// <summary>
	/// Nearest active player, excluding the thrower, that SearchPlayerNearBallAndMove switched to
	/// MOVE_PLAYER to receive the throw-in.
	/// </summary>
	public GameObject candidateToMove;

	public GameObject candidateToBlock;

	public GameObject enemyToBlock;

	/// <summary>
	/// True means a baseline throw-in, where aim moves along x clamped to ±5; false means a
	/// sideline throw-in, where under the BEHIND camera the aim's z is clamped to ±8.
	/// </summary>
	[HideInInspector]
	public bool baseLine;

	public GameObject lastCandidate;

	private GameObject candidateToGetPass;

	private bool isRoundOver = false;

	public int score_local;

	public int score_visiting;

	public Transform target_oponent_goal;

	public ScorerTimeHUD scorerTime;

	public Material localMaterial;

	public Material visitMaterial;

	public Material courtFloorMaterial;

	private UILabel roundCounterLabelObject;

	/// <summary>
	/// Last value of minutes / 20 seen in PLAYING, for example 2 at minute 40; the round-up passes
	/// it plus one.
	/// </summary>
	private int currentRoundNumber;

	/// <summary>
	/// Seconds an opponent holds the ball before throwing in; reset to 3 after each opponent throw.
	/// </summary>
	public float timeToSaqueOponent = 3f;
	/// <summary>
	/// Awake lowers this to 2 for the first score; afterwards SCORED resets it to 4 or 2.
	/// </summary>
	private float timeToKickOff = 4f;

	/// <summary>
	/// Throw-in spots for kick-offs; PREPARE_TO_KICK_OFF picks one by the current ring tag, so the
	/// spot follows court swaps.
	/// </summary>
	public Transform throwPlayer;

	public Transform throwOponent;

	//Figure out court center and half-way line.
	public Transform center;

	/// <summary>
	/// Incremented only by swapPositions.
	/// </summary>
	public int roundCount = 1;

	public bool shouldPlayerAccuracyFactorAdded = false;

	private float timeForPlayerToMove = 0F;

	private bool shouldDisplaySummary = true;

	/// <summary>
	/// The four THROW_IN states run in declaration order, one step per ticking frame.
	/// </summary>
	public enum GameState
	{ 
		PLAYING,
		PREPARE_TO_KICK_OFF,
		SCORED,
		THROW_IN, //BE SURE THE PLAYER WHO MAKE THE THROW_IN IS THE CORRECT ONE
		THROW_IN_CHASING,
		THROW_IN_DOING,
		THROW_IN_DONE
	}

	void Awake() {
        MenuMusicController.instance.stop();
		extraTimeWidget.SetActive(false);
		blockButton = GameObject.FindGameObjectWithTag("blockButton");
		// Overrides the field's initial 4 so the wait after the first score lasts 2 s.
		timeToKickOff = 2f;
	}

	/// <summary>
	/// Rolls an int from 45 to 84. Only when the roll beats the team accuracy and the flag is set
	/// does it add 0.05 × (−1 to 3) to the four throw distances. For example, a roll of 70 against
	/// accuracy 60 with a multiplier of 2 gives a factor of 0.10, so smallDist becomes 1.6 and
	/// xlargeDist 1.105. Otherwise the base values are written with no offset.
	/// </summary>
	public void setMyPlayerAccuracy(){
		float accuracyFactor = 0F;
		int directAccuracy = 0;

		directAccuracy = UnityEngine.Random.Range(45, 85);

		if (directAccuracy > TeamManagementScript.getMyTeamAccuracy() &&  shouldPlayerAccuracyFactorAdded) {
			accuracyFactor = .05F * UnityEngine.Random.Range(-1, 4);
		} else {
			accuracyFactor = 0F;
		}

		ControllerScript.smallDist = 1.5F + accuracyFactor;
		ControllerScript.mediumDist = 1.3F + accuracyFactor;
		ControllerScript.largeDist = 1.05F + accuracyFactor;
		ControllerScript.xlargeDist = 1.005F + accuracyFactor;
	}

	/// <summary>
	/// Writes fixed enemy throw distances into static fields and copies ENEMY_DUNKS. Start calls it
	/// before reading the player's own dunks.
	/// </summary>
	private void setDifficultyStates() {
		TeamManagementScript.enemySmallThrow = 1.5F;
		TeamManagementScript.enemyMediumThrow = 1.3F;
		TeamManagementScript.enemyLargeThrow = 1.05F;
		TeamManagementScript.enemyxLargeThrow = 1.05F;
		totalEnemyDunks = TeamManagementScript.ENEMY_DUNKS;
	}

	void Start()
	{
		setDifficultyStates();
		totalPlayerDunks = TeamManagementScript.getMyTeamDunks();
		if (GameModeManager.mode != GameModeManager.GameMode.TRAINING) {
			// The timer is looked up only outside training, so scorerTime stays unset there; the
			// uses of it in Update sit behind mode checks.
			scorerTime = GameObject.FindGameObjectWithTag ("Timer").GetComponent<ScorerTimeHUD> ();
		} else {
			trainingWall.SetActive (true);
		}
        players = GameObject.FindGameObjectsWithTag("PlayerTeam");
        oponents = GameObject.FindGameObjectsWithTag("OponentTeam");

		if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH) {
			totalPlayerDunks = TeamManagementScript.MAP_DUNKS;
		} else if (GameModeManager.mode == GameModeManager.GameMode.TRAINING) {
			// Training keeps only the first object the tag search returned and needs at least four
			// tagged players.
			for (int i = 1; i < 4; i++) {
				players[i].SetActive(false);
			}
			Destroy(opponentParent);
			// An empty array rather than null keeps every foreach over opponents valid after the
			// parent object is destroyed.
			oponents = new GameObject[0];
		}
		roundCounterLabelObject = GameObject.FindGameObjectWithTag("RoundCounter").GetComponent<UILabel>();
		LoadTeams();
		SetGroundTexture();
		// Round numbering starts at 0; notifyRoundUpInHUD writes the next value.
		GameConstants.CURRENT_ROUND_NUMBER = 0;
		SoundEffectManager.instance.playWhistleSound();
		// Both quickness values are forced into 4–7, for example 9 becomes 7 and 2 becomes 4.
		TeamManagementScript.PLAYER_QUICKNESS_VALUE = Mathf.Clamp(TeamManagementScript.PLAYER_QUICKNESS_VALUE, 4, 7);
		TeamManagementScript.ENEMY_QUICKNESS_VALUE = Mathf.Clamp(TeamManagementScript.ENEMY_QUICKNESS_VALUE, 4, 7);
	}
	
	/// <summary>
	/// Draws 1–12 and redraws until it differs from the player's uniform, so the visiting texture
	/// never matches the player's own. The loaded texture replaces the shared visiting material's
	/// texture.
	/// </summary>
	private void LoadTeams () {
		int random_opponent = UnityEngine.Random.Range(1, 13);
		while (random_opponent == GameConstants.getMyUniform()) {
			random_opponent = UnityEngine.Random.Range(1, 13);
		}
		visitMaterial.mainTexture = Resources.Load("Textures/Uniform/" + random_opponent) as Texture2D;
	}

	void SetGroundTexture() {
		// Integer Range excludes the upper bound, so one of ground_1 to ground_6 is loaded.
		int random_texture = UnityEngine.Random.Range(1, 7);
		courtFloorMaterial.mainTexture = Resources.Load("Textures/ground_" + random_texture) as Texture2D;
	}
	
	//with this function we can decide who center  a throw in
	public bool HasOponents()
	{
		return (oponents.Length > 0);
	}

	/// <summary>
	/// Hides the replay button and calls startRecording by name 1.5 s later.
	/// </summary>
	public void startGamePlayRecording() {
		GameObject.FindGameObjectWithTag("PlayerRing").GetComponent<Ring>().hideReplayButton();
		Invoke("startRecording", 1.5f);
	}

	private void startRecording() {
	}

	/// <summary>
	/// Ends the block window opened by enabling the forearm collider.
	/// </summary>
	private void disableArmCollider() {
		leftArm.gameObject.GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// Plays the opponent's block, schedules the collider shutoff and clears canEnemyBlock.
	/// </summary>
	private void enemyBlockAnimation() {
		enemyToBlock.GetComponent<Animation>().Play("block");
		Invoke("disableArmCollider", 1.3f);
		canEnemyBlock = false;
	}
	
	// Update is called once per frame
	void Update()
	{
		// A block runs only if the button is flagged, the shot is not a dunk, the mode is not
		// training, the ball is free or held by an opponent, and someone has touched it.
		if (sphere.bBlockButton) {
			if (!sphere.isdunkShoot) {
				if (GameModeManager.mode != GameModeManager.GameMode.TRAINING) {
					if (sphere.owner == null || sphere.owner.tag == "OponentTeam") {
						if (lastTouched) {
							candidateToBlock = SearchPlayerNearBall(players);
							Vector3 target_pos;
							// Keeps the blocker's own height so LookAt turns them only around the
							// vertical axis.
							target_pos = new Vector3(lastTouched.transform.position.x, candidateToBlock.transform.position.y,
							                         lastTouched.transform.position.z);        
							candidateToBlock.transform.LookAt(target_pos);
							leftArm = candidateToBlock.GetComponent<Player>().SearchHierarchyForBone(candidateToBlock.transform, "Bip001 L Forearm");
							// The forearm collider stays on for 1.3 s, until disableArmCollider
							// runs.
							leftArm.gameObject.GetComponent<BoxCollider>().enabled = true;
							candidateToBlock.GetComponent<Animation>().Play("block");
							Invoke("disableArmCollider", 1.3f);
							sphere.blockButtonEnded = false;
						}
					} 
				}
			}
		}
		
		//If none of round up has happend then round up after every 20 mins
		if (GameModeManager.mode != GameModeManager.GameMode.TRAINING) {
			// Holds at minutes 20, 40, 60, 80 and so on while the timer is stopped; PLAYING stops
			// it on entering a new 20-minute block.
			if (!scorerTime.isTimeRunning && scorerTime.minutes % 20 == 0 && scorerTime.minutes > 10) {
				if (timeAfterRoundBreak < 10) {
					// The break clock pauses while a score or a throw-in chase is under way, so
					// neither is cut off.
					if (state != GameState.SCORED && state != GameState.THROW_IN_CHASING) {
						timeAfterRoundBreak += Time.deltaTime;
					}
				} else {
					timeAfterRoundBreak  = 10;
				}
				
				extraTimeWidget.SetActive(true);
				extraTimeWidget.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = timeAfterRoundBreak.ToString("f2");
				GameObject.FindGameObjectWithTag("Timer").GetComponent<UILabel>().color = Color.red;
				GameObject.FindGameObjectWithTag("Timer").GetComponent<TweenScale>().enabled = true;
				// After 10 s of break the HUD timer is restored and the next round is announced.
				// notifyRoundUpInHUD sets isTimeRunning, which turns this branch off on the next
				// frame.
				if (timeAfterRoundBreak >= 10 && state != GameState.THROW_IN_CHASING) {
					GameObject.FindGameObjectWithTag("Timer").GetComponent<UILabel>().color = Color.white;
					GameObject.FindGameObjectWithTag("Timer").GetComponent<TweenScale>().enabled = false;
					GameObject.FindGameObjectWithTag("Timer").transform.localScale = new Vector3(1, 1, 1);
					notifyRoundUpInHUD(currentRoundNumber + 1);
					extraTimeWidget.SetActive(false);
				}
			} 
		}
		
		// The switch runs only on frames where this value is below zero; this method only ever
		// lowers it.
		timeToChangeState -= Time.deltaTime;
		if (timeToChangeState < 0)
		{
			switch (state)
			{
				case GameState.PLAYING:
					if (GameModeManager.mode != GameModeManager.GameMode.TRAINING) {
						// Spots a new 20-minute block. For example, at minute 40 the stored value
						// 1 becomes 2 and the timer stops, which starts the break branch above.
						if (currentRoundNumber != scorerTime.minutes / 20 ) {
							currentRoundNumber = scorerTime.minutes / 20;
							scorerTime.isTimeRunning = false;
						}
						
						// Past minute 79 the frame ends here; the round change above has already
						// run, so the final break still starts.
						if (scorerTime.minutes > 79) {
							if (shouldDisplaySummary) {
								shouldDisplaySummary = false;
							}
							return;
						}
					}
				    break;
			    case GameState.THROW_IN:
					// An exception before the state change is logged and leaves state at THROW_IN,
					// so the whole step runs again on the next ticking frame.
					try
					{
						whoLastTouched = lastTouched;
						foreach (GameObject current in players)
						{
							current.GetComponent<Player>().state = Player.Player_State.RESTING;
						}

						foreach (GameObject current in oponents)
						{
							current.GetComponent<Player>().state = Player.Player_State.RESTING;
						}
						// Everyone rests and the ball is released before a thrower is picked.
						sphere.owner = null;
						//if my team has scored, then bounds are big, if not, they are small
						if (hasGoal) {
							if (scoredBy == "OponentRing" && GameModeManager.mode != GameModeManager.GameMode.TRAINING) {
								candidateToThrowIn = SearchPlayerNearBall(oponents);
							} else {
								candidateToThrowIn = SearchPlayerNearBall(players);
							}
							hasGoal = false;
						} else if (whoLastTouched.tag == "PlayerTeam" && GameModeManager.mode != GameModeManager.GameMode.TRAINING) {
							candidateToThrowIn = SearchPlayerNearBall(oponents);
						} else {
							candidateToThrowIn = SearchPlayerNearBall(players);
						}

						if (candidateToThrowIn != null) {
							// Moves the thrower to the side position on x and z but keeps their
							// height.
							candidateToThrowIn.transform.position = new Vector3(positionSide.x, candidateToThrowIn.transform.position.y, positionSide.z);
						}

						// An opponent thrower cannot be selected for 1 s and faces the teammate
						// chosen to receive.
						if (whoLastTouched.tag == "PlayerTeam"  && GameModeManager.mode != GameModeManager.GameMode.TRAINING) {
							if (candidateToThrowIn != null) {
								candidateToThrowIn.GetComponent<Player>().temporallyUnselectable = true;
								candidateToThrowIn.GetComponent<Player>().timeToBeSelectable = 1f;
								candidateToThrowIn.transform.LookAt(SearchPlayerNearBallAndMove(oponents).transform.position);
							}
						} else {
							candidateToThrowIn.transform.LookAt(base.transform.forward);
						}

						// Joystick input turns the thrower by up to 10 degrees, for example 5
						// degrees at fHorizontal 0.5.
						candidateToThrowIn.transform.Rotate(0, sphere.fHorizontal * 10, 0);
						candidateToThrowIn.GetComponent<Player>().state = Player.Player_State.THROW_IN;
						// A kinematic ball can be pinned to the hand node without physics moving
						// it.
						sphere.GetComponent<Rigidbody>().isKinematic = true;
						sphere.gameObject.transform.position = candidateToThrowIn.GetComponent<Player>().nodeAnimationBall.position;
						//this target point, I use it to shoot for shooter candidate
						target_throw_in = candidateToThrowIn.transform.position + candidateToThrowIn.transform.forward;
						
						candidateToThrowIn.GetComponent<Animation>().Play("pass");
						// Freezing the pass clip at 30% holds a wind-up pose; THROW_IN_DOING later
						// resumes it at speed 2.5.
						candidateToThrowIn.GetComponent<Animation>()["pass"].speed = 0f;
						candidateToThrowIn.GetComponent<Animation>()["pass"].normalizedTime = 0.3f;
						state = GameState.THROW_IN_CHASING;
						// The receiver comes from the team that is taking the throw-in, which in
						// training is always the players.
						if (whoLastTouched.tag == "OponentTeam") {
							candidateToMove = SearchPlayerNearBallAndMove(players);
						} else {
							if (GameModeManager.mode != GameModeManager.GameMode.TRAINING) {
								candidateToMove = SearchPlayerNearBallAndMove(oponents);
							} else {
								candidateToMove = SearchPlayerNearBallAndMove(players);
							}
						}
					}
					catch (System.Exception ex)
					{
						Debug.LogError("Issue: " + ex);
					}
					break;
						
				case GameState.THROW_IN_CHASING:
					// Reapplied every tick so the thrower stays on the line with the ball in hand
					// while waiting.
					candidateToThrowIn.transform.position = new Vector3(positionSide.x, candidateToThrowIn.transform.position.y, positionSide.z);
					candidateToThrowIn.transform.LookAt(target_throw_in);
					candidateToThrowIn.GetComponent<Player>().state = Player.Player_State.THROW_IN;
					sphere.GetComponent<Rigidbody>().isKinematic = true;
					sphere.gameObject.transform.position = candidateToThrowIn.GetComponent<Player>().nodeAnimationBall.position;
					sphere.owner = candidateToThrowIn;
					// The player team is throwing: opponents fall back, and the user steers the
					// aim with input and releases it with the pass button.
					if (whoLastTouched.tag != "PlayerTeam") {
						foreach (GameObject currentOponent in oponents) {
							currentOponent.GetComponent<Player>().state = Player.Player_State.BACK_TO_INITIAL;
						}
						//this part is because the side of the court we are over
						if (!baseLine) {
							if (Camera_Game.state == Camera_Game.CameraState.BEHIND) {
								// The clamp runs before the nudge. For example, z at 8 with
								// fHorizontal 1 and x < 0 becomes 7.9 after this tick.
								target_throw_in.z = Mathf.Clamp(target_throw_in.z, -8f, 8f);
								if (target_throw_in.x <  0) {
									target_throw_in += new Vector3(0, 0, -sphere.fHorizontal / 10);
								} else {
									target_throw_in += new Vector3(0, 0, sphere.fHorizontal / 10);
								}
							} else {
								target_throw_in += new Vector3(0, 0, -sphere.fHorizontal / 10);
							}
						} else {
							target_throw_in.x = Mathf.Clamp(target_throw_in.x, -5f, 5f);
							if (Camera_Game.state == Camera_Game.CameraState.BEHIND) {
								if (target_throw_in.z < 0) {
									target_throw_in += new Vector3(sphere.fHorizontal / 10, 0, 0);
								} else {
									target_throw_in += new Vector3(-sphere.fHorizontal / 10, 0, 0);
								}
							} else {
								// With other camera angles, vertical input moves the aim along the
								// baseline.
								target_throw_in += new Vector3(sphere.fVertical / 10, 0, 0);
							}

						}
						// The pass clip restarts from its beginning and the throw moves on to
						// DOING.
						if (sphere.bPassButton) {
							sphere.GetComponent<Rigidbody>().isKinematic = true;
							candidateToThrowIn.GetComponent<Animation>().Play("pass");
							state = GameState.THROW_IN_DOING;
						}

					} else {
						// Opponent throw-ins wait out timeToSaqueOponent, reset to 3 seconds
						// afterwards.
						timeToSaqueOponent -= Time.deltaTime;
						// While an opponent waits to throw, every player returns to their starting
						// spot.
						foreach (GameObject current in players) {
							current.GetComponent<Player>().state = Player.Player_State.BACK_TO_INITIAL;
						}
						if (timeToSaqueOponent < 0) {
							timeToSaqueOponent = 3f;
							sphere.gameObject.GetComponent<Rigidbody>().isKinematic = true;
							candidateToThrowIn.GetComponent<Animation>().Play("pass");
							state = GameState.THROW_IN_DOING;
						}

					}
					break;
				case GameState.THROW_IN_DOING:
					// Plays the throw at 2.5× speed and waits for the clip to stop before
					// finishing.
					candidateToThrowIn.GetComponent<Animation>()["pass"].speed = 2.5f;
					if (!candidateToThrowIn.GetComponent<Animation>().IsPlaying("pass")) {
						state = GameState.THROW_IN_DONE;
					}
					break;
				case GameState.THROW_IN_DONE:
					// The thrower returns to automatic movement and open play resumes.
					candidateToThrowIn.GetComponent<Player>().state = Player.Player_State.MOVE_AUTOMATIC;
					state = GameState.PLAYING;
					break;
					
				case GameState.SCORED:
					// Only players who are not already resting are sent to their origin (when the
					// opponent ring was scored on) or to rest; opponents always go to origin.
					foreach (GameObject current in players) {
						if (current.GetComponent<Player>().state != Player.Player_State.RESTING) {
							if (scoredBy == "OponentRing") {
								current.GetComponent<Player>().state = Player.Player_State.GO_ORIGIN;
							} else {
								current.GetComponent<Player>().state = Player.Player_State.RESTING;
							}
						}
					}
					
					foreach (GameObject current in oponents) {
						if (current.GetComponent<Player>().state != Player.Player_State.RESTING) {
							current.GetComponent<Player>().state = Player.Player_State.GO_ORIGIN;
						}
					}
					
					//After ball dunked wait for a moment for players to go to origin.
					timeToKickOff -= Time.deltaTime;
					// The next wait is 4 s when EveryPlay video is supported and 2 s otherwise.
					if (timeToKickOff < 0) {
						if (GameConstants.isEveryPlayVideoSupported) {
							timeToKickOff = 4F;
						} else {
							timeToKickOff = 2F;	
						}
						
						//If round should end then do not kickoff.
						if (scorerTime.minutes % 20 == 0 && timeAfterRoundBreak > 8) {
							state = GameState.PLAYING;
						} else {
							state = GameState.PREPARE_TO_KICK_OFF;	
						}
					}
				    break;
			    case GameState.PREPARE_TO_KICK_OFF:
					// lastTouched is set to a member of the scoring team, so THROW_IN hands the
					// ball to the other side. If neither flag applies, the state stays here.
					if(scoredbyOponent && GameModeManager.mode != GameModeManager.GameMode.TRAINING)
					{
						lastTouched = oponents[0];
						// The spot depends on which bucket currently carries the player's ring
						// tag, so it stays correct after courts are swapped.
						if (playerBucket.tag == "PlayerRing") {
							Camera.main.GetComponent<InGameState>().positionSide = throwPlayer.position;
						} else {
							Camera.main.GetComponent<InGameState>().positionSide = throwOponent.position;
						}
						Camera.main.GetComponent<InGameState>().baseLine = true;
						state = GameState.THROW_IN;
					}
					else if(scoredbyPlayer)
					{	
						lastTouched = players[0];
						if (playerBucket.tag == "PlayerRing") {
							Camera.main.GetComponent<InGameState>().positionSide = throwOponent.position;
						} else {
							Camera.main.GetComponent<InGameState>().positionSide = throwPlayer.position;
						}
						Camera.main.GetComponent<InGameState>().baseLine = true;
						state = GameState.THROW_IN;
					}
				    break;
			}
		}
	}
	
	/// <summary>
	/// Returns the nearest active object within 1000 units, or null if there is none. Distances are
	/// measured in the ball's local space, which for a uniform scale keeps the nearest-first order.
	/// </summary>
	public GameObject SearchPlayerNearBall(GameObject[] arrayPlayers){
		GameObject res = null; float dist = 1000;
		foreach(GameObject current in arrayPlayers) {
			if (current.activeInHierarchy) {
				Vector3 dir = sphere.transform.InverseTransformPoint(current.transform.position);
				float distaux = dir.magnitude;
				if(distaux < dist){
					dist = distaux;
					res = current;
				}
			}
		}
		return res;
	}
	
	//Search closest enemy to kick off, as we want him not to get ball. This is for AI part.
	private GameObject SearchPlayerNearBallAndMove(GameObject[] arrayPlayers)
	{
		// Finds the nearest active object within 200 units, excluding the thrower, and switches it
		// to MOVE_PLAYER. With no match the GetComponent call throws, which inside THROW_IN lands
		// in its catch block.
		GameObject res = null; float dist = 10;
		float distaux = 0;
		float closestEnemyDistance = 200;
		foreach (GameObject current in arrayPlayers) {
			if (current.activeInHierarchy) {
				distaux = sphere.transform.InverseTransformPoint(current.transform.position).magnitude; // how far from the ball
				if (current != candidateToThrowIn) {
					if (distaux < closestEnemyDistance) {
						closestEnemyDistance = distaux;
						res = current;
					}
				}
			}
		}
		res.GetComponent<Player>().state = Player.Player_State.MOVE_PLAYER;
		return res;
	}
	
	private GameObject SelectPassPlayer(Transform trans, GameObject[] _players)
	{
		sphere.GetComponent<Rigidbody>().isKinematic = false;
		sphere.owner = null;
		//result will be a opposite candidate for ballOwners
		GameObject res = null; float distanceTo = 1000;
		//traversing whole list of players who perform expected behavior
		foreach (GameObject current in _players) {
			if(current != trans.gameObject){
				Vector3 dir = candidateToThrowIn.transform.InverseTransformPoint(current.transform.position);
				float distFromBall = dir.magnitude;
				//Distance how much is far away from the source
				float distX = Mathf.Abs(dir.x); 
				if (dir.z > 0 && distX < 5 && distFromBall < 20) {
					if (distX < distanceTo) {
						distanceTo = distX;
						res = current;
					}
				}
			}
		}

		if (distanceTo == 1000) {
			if (trans.gameObject != _players[0]) {
				res = _players[0];
			} else {
				res = _players[1];
			}
		}
		return res;
	}
	
	/// <summary>
	/// Reached only from notifyRoundUpInHUD. It sends everyone to origin, unlocks the goal
	/// achievements (a score of 10 unlocks both), and records a win, loss or draw. It then stores
	/// the score stats, opens the end flow and centers the ball.
	/// </summary>
	private void gamefinished() {
		Debug.Log("gamefinished");
		CcClass.post_show_inter(1, 1);
		foreach (GameObject current in players) {
			current.GetComponent<Player>().state = Player.Player_State.GO_ORIGIN;
		}
		foreach (GameObject current in oponents) {
			current.GetComponent<Player>().state = Player.Player_State.GO_ORIGIN;
		}

		updateStarsForCurrentMatch();

		if (score_local >= 7) {
			if (!AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.MAKE7GOALS)) AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.MAKE7GOALS);
		}
		
		if (score_local >= 10) {
			if (!AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.MAKE10GOALS)) AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.MAKE10GOALS);
		}

		if (score_local > score_visiting) {
			ControllerScript.winningTeam = GameConstants.mySelectedTeam;
			ControllerScript.matchDraw = false;
			ControllerScript.recordAMatchWon();
		} else if (score_local < score_visiting) {
			// A loss names team2 as the winner; only a win calls recordAMatchWon.
			ControllerScript.winningTeam = ControllerScript.getTeamNameInt(ControllerScript.team2);
			ControllerScript.matchDraw = false;
		} else {
			ControllerScript.winningTeam = string.Empty;
			ControllerScript.matchDraw = true;
			if (!AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.DRAWAMATCH)) AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.DRAWAMATCH);
		}

		GameStatsScript.ownTeamGoals = score_local;
		GameStatsScript.otherTeamGoals = score_visiting;

		displayMatchEndMenu();
		sumbitScoreToLeaderBoard();
		sphere.owner = null;
		sphere.transform.position = center.position;
	}

	private void updateStarsForCurrentMatch() {
		int stars = 0;
		if ((score_local - score_visiting) > 3) {
			stars = 3;
		} else {
			stars = score_local - score_visiting;
		}
	}

	private void sumbitScoreToLeaderBoard() {
	}
	
	/// <summary>
	/// Removes the in-game HUD and joystick and swaps crowd sound for menu music before recording
	/// the completed match.
	/// </summary>
	private void displayMatchEndMenu() {
		Debug.Log("Game Finished");

        Destroy(GameObject.FindGameObjectWithTag("HUD"));
		Destroy(GameObject.FindGameObjectWithTag("MobileJoystick"));
		
		SoundEffectManager.instance.stopCrowdSound();
        MenuMusicController.instance.play();
        ControllerScript.recordAMatchComplete();
		shareOnFacebook();
	}

	private void shareOnFacebook() {
		if (ControllerScript.isFacebookSharingEnabled() 
		    && !ControllerScript.matchDraw 
		    && ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam)) {
        }
    }
	private void notifyRoundUpInHUD(int roundNumber) {
		// Time is set to pause becouse we want the HUD to appear between Round ups. Finally we want the camera to face the right direction.
		Time.timeScale = 0;
		scorerTime.isTimeRunning = true;
		gameObject.GetComponent<Camera_Game>().isPassing = false;
		SoundEffectManager.instance.playWhistleSound();
		// Checked before the round number is updated, so it sees the previous round; at the final
		// break (previous value 4) the courts still swap.
		if (GameConstants.CURRENT_ROUND_NUMBER <= 4){
			exchangeCourts();
		}
		GameStatsScript.ownTeamGoals = score_local;
		GameStatsScript.otherTeamGoals = score_visiting;

		// The first break at minute 20 stores 2, then minute 40 stores 3, minute 60 stores 4 and
		// minute 80 stores 5, which outside quick matches exceeds 4 and ends the game.
		GameConstants.CURRENT_ROUND_NUMBER = roundNumber;

		Debug.Log("CURRENT_ROUND_NUMBER " +GameConstants.CURRENT_ROUND_NUMBER);
		// The notification after the last round ends the match: the opponent's number of rounds in a
		// quick match, as SummaryMenuManager counts, four in the other modes. The summary menu is
		// still built and positions are reset afterwards.
		if (GameConstants.CURRENT_ROUND_NUMBER > (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH ? TeamManagementScript.NUMBER_OF_ROUNDS : 4)) {
			gamefinished();
			state = GameState.PREPARE_TO_KICK_OFF;
		}
		// At round 2, the ad state is marked only when ads are due and a UI layer exists; every
		// path builds the summary menu.
		if (GameConstants.CURRENT_ROUND_NUMBER == 2) {
			if (StoreItemsManagerScript.shouldDisplayAds()) {
				GameObject uiLayer = GameObject.FindGameObjectWithTag("UI");
				if (uiLayer != null) {
					AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
				}
				Instantiate(Resources.Load("Menus/SummaryMenu"));
			} else {
				Instantiate(Resources.Load("Menus/SummaryMenu"));
			}
		} else {
			Instantiate(Resources.Load("Menus/SummaryMenu"));
		}

		// Both teams and the ball return to their starting places, and the break counter restarts
		// at zero for the next round.
		foreach (GameObject current in players) {
			current.GetComponent<Player>().resetToInitialPosition();
		}
		foreach (GameObject current in oponents) {
			current.GetComponent<Player>().resetToInitialPosition();
		}
		sphere.gameObject.transform.position = center.position;
		sphere.owner = null;
		timeAfterRoundBreak = 0F;
	}

	/// <summary>
	/// Resets only the player's team and the ball, leaving opponents where they are.
	/// </summary>
	public void resetMyPlayerPositions(){
		sphere.transform.position = center.position;
		foreach (GameObject current in players) {
			current.GetComponent<Player>().resetToInitialPosition();
		}	
	}

	//Utility to swap player and opponent positions.
	public void swapPositions() {
		// Both speed factors are zeroed, and the parents turn 180 degrees when the player bucket
		// carries the opponent ring tag.
		Player.playerSpeedFactor = 0;
		Player.enemySpeedFactor = 0;
		if (playerBucket.tag == "OponentRing") {
			playerParent.transform.rotation = Quaternion.Euler(0, -180, 0);
			opponentParent.transform.rotation = Quaternion.Euler(0, -180, 0);
		} else {
			playerParent.transform.rotation = Quaternion.Euler(0, 0, 0);
			opponentParent.transform.rotation = Quaternion.Euler(0, 0, 0);
		}

		foreach (GameObject current in players) {
			// Mirrors each reset position across the half-way line, for example z 6 becomes −6; a
			// second call restores it.
			current.GetComponent<Player>().resetPosition.z = -current.GetComponent<Player>().resetPosition.z;
			current.GetComponent<Animation>().Play("idle");
		}
		foreach (GameObject current in oponents) {
			current.GetComponent<Player>().resetPosition.z = -current.GetComponent<Player>().resetPosition.z;
			current.GetComponent<Animation>().Play("idle");
		}
		// The ball is given an upward velocity of 4 units per second.
		sphere.GetComponent<Rigidbody>().velocity = new Vector3(0f, 4f, 0f);
		roundCount++;
	}

	//This function will toggle bucket positions - this is called at every round up.
	public void exchangeCourts() {
		// Swaps the two ring tags and points each team's dunk target at the hoop found by tag.
		// Because the tags alternate, successive calls alternate branches, and only the branch
		// back to PlayerRing resets the parents' rotation.
		if (playerBucket.tag == "PlayerRing") {
			playerBucket.tag = "OponentRing";
			opponentBucket.tag = "PlayerRing";
			foreach (GameObject current in players) {
				current.GetComponent<Player>().dunkTransformation = GameObject.FindGameObjectWithTag("dunkOpponent").transform;
			}
			foreach (GameObject current in oponents) {
				current.GetComponent<Player>().dunkTransformation = GameObject.FindGameObjectWithTag("dunkPlayer").transform;
			}
		} else {
			playerBucket.tag = "PlayerRing";
			opponentBucket.tag = "OponentRing";
			playerParent.transform.rotation = Quaternion.Euler(0, 0, 0);
			opponentParent.transform.rotation = Quaternion.Euler(0, 0, 0);
			foreach (GameObject current in players) {
				current.GetComponent<Player>().dunkTransformation = GameObject.FindGameObjectWithTag("dunkPlayer").transform;
			}
			foreach (GameObject current in oponents) {
				current.GetComponent<Player>().dunkTransformation = GameObject.FindGameObjectWithTag("dunkOpponent").transform;
			}
		}
	}

	private void roundUpNotificationAnimatinoCompleted() {
		// Shrinks the round label to zero scale almost at once, hiding it.
		iTween.ScaleTo(roundCounterLabelObject.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.001f));
	}
}
