/*
 * When a collider with a Player component leaves this trigger, that player's inArea flag is set to
 * false.
 */
using UnityEngine;

public class Area : MonoBehaviour
{
	public	Sphere	sphere;

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.GetComponent<Player> ()) {
		}
		if (other.gameObject.tag == "Ball") {
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.GetComponent<Player> ()) {
			other.gameObject.GetComponent<Player> ().inArea = false;
		}
	}
}
