using UnityEngine;

/// <summary>
/// A court player, tagged PlayerTeam (the user's side) or OponentTeam. InGameState sets its state
/// around scores, throw-ins and round breaks; during play every player is MOVE_AUTOMATIC. Players
/// run at their team's quickness (TeamManagementScript) times the team's speed factor.
/// </summary>
public class Player : MonoBehaviour
{
	public enum Player_State
	{
		RESTING,		// stands still
		GO_ORIGIN,		// walks to resetPosition
		MOVE_AUTOMATIC,	// plays: see Update
		MOVE_PLAYER,	// runs to the ball (the one to receive a throw-in)
		BACK_TO_INITIAL,	// walks to resetPosition
		THROW_IN		// stands where InGameState puts it, holding the ball
	}

	public Player_State state;

	// Where the player starts, in world space; swapPositions mirrors its z for the other half.
	public Vector3 resetPosition;

	// The dunk mark in front of the basket this player attacks (InGameState.exchangeCourts swaps it).
	public Transform dunkTransformation;

	// The hand node the ball rides on.
	public Transform nodeAnimationBall;

	// Cleared by Area when the player leaves it.
	public bool inArea;

	// A player who just lost or threw the ball cannot take it for timeToBeSelectable seconds.
	public bool temporallyUnselectable;
	public float timeToBeSelectable;

	// Share of their quickness each team runs at; swapPositions sets 0 and it comes back to 1 within a second.
	public static float playerSpeedFactor = 1f;
	public static float enemySpeedFactor = 1f;
	private static int speedFrame;

	private InGameState inGame;
	private Sphere sphere;
	private Animation anim;
	private Vector3 nodeRest;
	// The clip of the dunk or shot under way, null when none.
	private string shot;

	void Start ()
	{
		inGame = Camera.main.GetComponent<InGameState> ();
		sphere = inGame.sphere;
		anim = GetComponent<Animation> ();
		resetPosition = transform.position;
		nodeRest = nodeAnimationBall.localPosition;
	}

	public void resetToInitialPosition ()
	{
		transform.position = resetPosition;
	}

	public Transform SearchHierarchyForBone (Transform current, string name)
	{
		if (current.name == name) {
			return current;
		}
		foreach (Transform child in current) {
			Transform found = SearchHierarchyForBone (child, name);
			if (found != null) {
				return found;
			}
		}
		return null;
	}

	void Update ()
	{
		if (speedFrame != Time.frameCount) {
			speedFrame = Time.frameCount;
			playerSpeedFactor = Mathf.Min (1f, playerSpeedFactor + Time.deltaTime);
			enemySpeedFactor = Mathf.Min (1f, enemySpeedFactor + Time.deltaTime);
		}
		if (temporallyUnselectable) {
			timeToBeSelectable -= Time.deltaTime;
			temporallyUnselectable = timeToBeSelectable > 0;
		}
		// The thrower lets the ball go halfway through the pass clip that InGameState plays.
		if (inGame.state == InGameState.GameState.THROW_IN_DOING && inGame.candidateToThrowIn == gameObject
			&& sphere.owner == gameObject && anim ["pass"].normalizedTime > 0.5f) {
			sphere.owner = null;
			inGame.lastTouched = gameObject;
			temporallyUnselectable = true;
			timeToBeSelectable = 1f;
			sphere.GetComponent<Rigidbody> ().isKinematic = false;
			sphere.GetComponent<Rigidbody> ().velocity = Flat (transform.forward).normalized * 6f;
		}
		if (inGame.state == InGameState.GameState.PLAYING) {
			state = Player_State.MOVE_AUTOMATIC;
		}
		switch (state) {
		case Player_State.GO_ORIGIN:
		case Player_State.BACK_TO_INITIAL:
			MoveTo (resetPosition);
			break;
		case Player_State.MOVE_PLAYER:
			MoveTo (sphere.transform.position);
			break;
		case Player_State.MOVE_AUTOMATIC:
			if (sphere.owner == gameObject) {
				Attack ();
			} else if ((sphere.owner == null || !sphere.owner.CompareTag (tag))
				&& inGame.SearchPlayerNearBall (GameObject.FindGameObjectsWithTag (tag)) == gameObject) {
				// The team's nearest player goes for the ball.
				MoveTo (sphere.transform.position);
				Defend ();
			} else {
				MoveTo (resetPosition);
			}
			break;
		}
		if (shot != null && (sphere.owner != gameObject || !anim.IsPlaying (shot))) {
			shot = null;
			sphere.isdunkShoot = false;
			nodeAnimationBall.localPosition = nodeRest;
		}
	}

	/// <summary>
	/// The ball owner drives at its dunk mark, or where the joystick points for the user's side,
	/// and there dunks while the team has dunks left (InGameState counts them), else shoots. The
	/// clip's hand carries the ball into the ring, whose trigger scores.
	/// </summary>
	void Attack ()
	{
		Transform ring = GameObject.FindGameObjectWithTag (CompareTag ("PlayerTeam") ? "OponentRing" : "PlayerRing").transform;
		if (shot != null) {
			nodeAnimationBall.position = Vector3.Lerp (transform.TransformPoint (nodeRest), ring.position, anim [shot].normalizedTime * 1.25f);
			return;
		}
		Vector3 goal = dunkTransformation.position;
		if (Flat (goal - transform.position).magnitude < 0.5f) {
			transform.LookAt (new Vector3 (ring.position.x, transform.position.y, ring.position.z));
			bool mine = CompareTag ("PlayerTeam");
			if ((mine ? inGame.totalPlayerDunks : inGame.totalEnemyDunks) > 0) {
				if (mine) {
					inGame.totalPlayerDunks--;
				} else {
					inGame.totalEnemyDunks--;
				}
				shot = new[] { "dunk", "dunk2_", "dunk3_" } [Random.Range (0, 3)];
			} else {
				shot = "shoot";
			}
			sphere.isdunkShoot = shot != "shoot";
			anim.Play (shot);
			return;
		}
		Vector3 stick = new Vector3 (sphere.fHorizontal, 0, sphere.fVertical);
		if (CompareTag ("PlayerTeam") && stick.magnitude > 0.1f) {
			// The stick is read in the camera's view: up runs away from the camera, right to its right.
			Vector3 forward = Flat (Camera.main.transform.forward).normalized;
			goal = transform.position + (forward * stick.z + new Vector3 (forward.z, 0, -forward.x) * stick.x) * 10f;
		}
		MoveTo (goal);
	}

	/// <summary>
	/// A defender within reach of a held ball takes it at a rate of (10 - DEFENCE_VALUE) / 10 a second
	/// (its team's value: lower is a stronger defence, as the versus menu shows it); a shot under way
	/// cannot be taken, only blocked.
	/// </summary>
	void Defend ()
	{
		Player carrier = sphere.owner != null ? sphere.owner.GetComponent<Player> () : null;
		if (carrier == null || carrier.shot != null || temporallyUnselectable
			|| Flat (sphere.transform.position - nodeAnimationBall.position).magnitude > Sphere.reach) {
			return;
		}
		float defence = CompareTag ("PlayerTeam") ? TeamManagementScript.PLAYER_DEFENCE_VALUE : TeamManagementScript.ENEMY_DEFENCE_VALUE;
		if (Random.value < (10f - defence) / 10f * Time.deltaTime) {
			sphere.Take (gameObject);
		}
	}

	void MoveTo (Vector3 target)
	{
		Vector3 way = Flat (target - transform.position);
		float speed = CompareTag ("PlayerTeam")
			? TeamManagementScript.PLAYER_QUICKNESS_VALUE * playerSpeedFactor
			: TeamManagementScript.ENEMY_QUICKNESS_VALUE * enemySpeedFactor;
		if (way.magnitude > 0.05f) {
			transform.LookAt (transform.position + way);
			transform.position = Vector3.MoveTowards (transform.position, transform.position + way, speed * Time.deltaTime);
		}
	}

	static Vector3 Flat (Vector3 v)
	{
		return new Vector3 (v.x, 0, v.z);
	}
}
