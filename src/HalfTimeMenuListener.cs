/*
 * Restores normal time scale and removes the whole half-time menu hierarchy.
 */
using UnityEngine;

public class HalfTimeMenuListener : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	public void startMatchButtonClicked(){
		Time.timeScale = 1.0f;
		Destroy (gameObject.transform.root.gameObject);
	}
}
