/*
 * Caches its MeshCollider on start and checks whether objects leaving its trigger are tagged Ball.
 */
using UnityEngine;

public class PlaneTrigger : MonoBehaviour {
	
	private MeshCollider meshCollider;
	
	// Use this for initialization
	void Start () {
		meshCollider = GetComponent<MeshCollider>();
	}
	
	void OnTriggerExit (Collider other) {
		
		if(other.gameObject.tag == "Ball"){

		}
		
		
	}


}
