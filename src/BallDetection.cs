/*
 * When any collider enters this trigger, ends ball possession and switches the main camera's
 * InGameState to THROW_IN. It passes on a restart position built from a goal ring within 12 units
 * and the ball's height, plus this object's baseLine flag.
 */
using UnityEngine;

public class BallDetection : MonoBehaviour
{
	public Sphere sphere;
	private GameObject[] goalRing;
	private GameObject nearestRing;
	public bool baseLine;
	// Use this for initialization
	void Start ()
	{
		sphere = (Sphere)FindObjectOfType (typeof(Sphere));
		goalRing = GameObject.FindGameObjectsWithTag ("GoalRings");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnTriggerEnter (Collider other)
	{
		Debug.Log ("check: ball detected outside, resetting player and ball position to baseline");	
		// Every ring within 12 units overwrites nearestRing, so the last such ring in tag-search
		// order is used, not the closest one.
		foreach (GameObject ring in goalRing) {
			var distance = Vector3.Distance (gameObject.transform.position, ring.transform.position);
			if (distance < 12) {
				nearestRing = ring;
				Debug.Log (nearestRing.transform.position);
			}
		}
		sphere.owner = null;
		Camera.main.GetComponent<InGameState> ().state = InGameState.GameState.THROW_IN;
		Camera.main.GetComponent<InGameState> ().positionSide = new Vector3 (nearestRing.transform.position.x, 
				sphere.gameObject.transform.position.y, 
				nearestRing.transform.position.z);
		Camera.main.GetComponent<InGameState> ().baseLine = baseLine;
	}
}
