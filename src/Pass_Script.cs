/*
 * Pass button on a GUITexture: a touch that starts on it sets the sphere's passButtonEnded flag,
 * and a touch that ends on it clears the flag.
 */
using UnityEngine;

public class Pass_Script : MonoBehaviour {

	public GameObject sphere;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
				
		for (int i = 0; i < Input.touchCount; ++i) {
						Touch touch = Input.touches [i];
						if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest (touch.position)) {
								sphere.GetComponent<Sphere> ().passButtonEnded = true;
						} else if (touch.phase == TouchPhase.Ended && GetComponent<GUITexture>().HitTest (touch.position)) {
								sphere.GetComponent<Sphere> ().passButtonEnded = false;
						}
				}
		}
}
