using UnityEngine;

/// <summary>
/// A basket's ring, a trigger tagged PlayerRing or OponentRing (InGameState.exchangeCourts swaps the
/// tags each round). My team attacks the ring tagged OponentRing and the opponents the one tagged
/// PlayerRing, so the tag at the moment the ball goes through tells which side scores.
/// </summary>
public class Ring : MonoBehaviour
{
	// Read and written by SoundDetection when the ball hits the board.
	public bool isAccuracyFactorAdded;

	/// <summary>
	/// There is no replay to offer (no video recording here), so there is no button to hide.
	/// </summary>
	public void hideReplayButton ()
	{
	}

	/// <summary>
	/// The ball going through (carried by its shooter, who stays lastTouched) scores one for the side
	/// attacking this ring, once, during play: the ball drops loose under the ring and InGameState
	/// takes over from SCORED (the other side throws in).
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		InGameState inGame = Camera.main.GetComponent<InGameState> ();
		if (other.tag != "Ball" || inGame.state != InGameState.GameState.PLAYING) {
			return;
		}
		bool byPlayer = tag == "OponentRing";
		if (byPlayer) {
			inGame.score_local++;
		} else {
			inGame.score_visiting++;
		}
		inGame.hasGoal = true;
		inGame.scoredBy = tag;
		inGame.scoredbyPlayer = byPlayer;
		inGame.scoredbyOponent = !byPlayer;
		inGame.state = InGameState.GameState.SCORED;
		inGame.sphere.owner = null;
		inGame.sphere.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		inGame.sphere.transform.position = transform.position - Vector3.up * 2f;
		SoundEffectManager.instance.playGoalSound ();
	}
}
