using UnityEngine;

/// <summary>
/// The ball. Each frame it reads the on-screen controls, rides on its owner's ball node, and while
/// loose rolls to a stop until the nearest selectable player within reach takes it.
/// </summary>
public class Sphere : MonoBehaviour
{
	// Flat distance from a player's ball node within which the ball can be taken.
	internal const float reach = 1f;

	// The player holding the ball, null while it is loose.
	public GameObject owner;

	// The joystick this frame, -1 to 1 on each axis; 0 while it is hidden (pause, summary).
	public float fHorizontal;
	public float fVertical;

	// Pass_Script sets passButtonEnded while the pass button is held; bPassButton is this frame's copy.
	public bool passButtonEnded;
	public bool bPassButton;

	// The block button (tagged blockButton) is read here the same way; InGameState clears
	// blockButtonEnded once it has blocked.
	public bool blockButtonEnded;
	public bool bBlockButton;

	// True while the owner's dunk carries the ball into the ring; a dunk cannot be blocked.
	public bool isdunkShoot;

	private InGameState inGame;
	private Rigidbody body;

	void Start ()
	{
		inGame = Camera.main.GetComponent<InGameState> ();
		body = GetComponent<Rigidbody> ();
	}

	void Update ()
	{
		GameObject joystick = GameObject.FindGameObjectWithTag ("joystick");
		Vector2 stick = joystick != null ? joystick.GetComponent<Joystick_Script> ().position : Vector2.zero;
		fHorizontal = stick.x;
		fVertical = stick.y;
		if (inGame.blockButton != null && inGame.blockButton.activeInHierarchy) {
			foreach (Touch touch in Input.touches) {
				if (inGame.blockButton.GetComponent<GUITexture> ().HitTest (touch.position)) {
					if (touch.phase == TouchPhase.Began) {
						blockButtonEnded = true;
					} else if (touch.phase == TouchPhase.Ended) {
						blockButtonEnded = false;
					}
				}
			}
		}
		bPassButton = passButtonEnded;
		bBlockButton = blockButtonEnded;

		if (owner != null) {
			return;
		}
		body.isKinematic = false;
		body.velocity = Vector3.MoveTowards (body.velocity, Vector3.zero, 4f * Time.deltaTime);
		// The ball is dead from a basket or from going out until the throw-in is thrown.
		if (inGame.state != InGameState.GameState.PLAYING && inGame.state != InGameState.GameState.THROW_IN_DOING
			&& inGame.state != InGameState.GameState.THROW_IN_DONE) {
			return;
		}
		Player taker = null;
		float nearest = reach;
		foreach (Player player in FindObjectsOfType<Player> ()) {
			Vector3 d = player.nodeAnimationBall.position - transform.position;
			float distance = new Vector2 (d.x, d.z).magnitude;
			if (!player.temporallyUnselectable && distance < nearest) {
				nearest = distance;
				taker = player;
			}
		}
		if (taker != null) {
			Take (taker.gameObject);
		}
	}

	void LateUpdate ()
	{
		if (owner != null) {
			body.isKinematic = true;
			transform.position = owner.GetComponent<Player> ().nodeAnimationBall.position;
		}
	}

	/// <summary>
	/// A blocking forearm (enabled by InGameState during a block) that reaches the ball takes it.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if (other.name == "Bip001 L Forearm") {
			Take (other.GetComponentInParent<Player> ().gameObject);
		}
	}

	/// <summary>
	/// Gives the ball to player; whoever lost it cannot take it back for a second.
	/// </summary>
	internal void Take (GameObject player)
	{
		if (owner != null) {
			owner.GetComponent<Player> ().temporallyUnselectable = true;
			owner.GetComponent<Player> ().timeToBeSelectable = 1f;
		}
		owner = player;
		isdunkShoot = false;
		inGame.lastTouched = player;
	}
}
