/*
 * Every half second, shows the average frame rate in this object's GUIText, after setting the
 * target frame rate to 60.
 */
using UnityEngine;

public class FPSTest : MonoBehaviour
{
	float updateInterval = 0.5f;
	float accum = 0;
	int frames = 0;
	float fpsRate;
	float totalTime;
	float timeleft;
	// Use this for initialization
	void Start ()
	{
		Application.targetFrameRate = 60;
		timeleft = updateInterval;
	}
	
	// Update is called once per frame
	void Update ()
	{
		timeleft -= Time.deltaTime;
		// Adds this frame's rate, scaled by timeScale. For example, three frames of 0.02 s at
		// timeScale 1 give accum 150 and frames 3, which shows as 50.00.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if (timeleft <= 0.0) {
			fpsRate = accum / frames;

			GetComponent<GUIText> ().text = "FPS = " + fpsRate.ToString ("f2");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}

	void checkFPSforEveryPlay ()
	{
	}
}
