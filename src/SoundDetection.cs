/*
 * Plays a hit sound when a Ball collides with this object, if sound is on. Every collision also
 * adjusts the accuracy flags on the Ring and InGameState that Start found by tag.
 */
using System;
using UnityEngine;

public class SoundDetection : MonoBehaviour
{
	public AudioClip hitSoundClip;

	private Ring ring;
	private InGameState ingame;

	private void Start ()
	{
		this.ring = GameObject.FindGameObjectWithTag ("PlayerRing").GetComponent<Ring> ();
		this.ingame = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<InGameState> ();
	}

	private void Update ()
	{

	}

	public void playHitBGSound ()
	{
		if (ControllerScript.isSoundOn ()) {
			GetComponent<AudioSource> ().PlayOneShot (this.hitSoundClip);
		}
	}

	private void OnCollisionEnter (Collision col)
	{


		if (col.gameObject.tag.Equals ("Ball")) {

			playHitBGSound ();
		}


		if (this.ring.isAccuracyFactorAdded && this.ingame.lastTouched.tag == "OponentTeam") {

			// With int arguments, Range(1, 10) returns 1 to 9, so the even values 2, 4, 6 and 8
			// clear the flag with a chance of 4/9.
			if (UnityEngine.Random.Range (1, 10) % 2 == 0) {

				this.ring.isAccuracyFactorAdded = false;

			} else {

				this.ring.isAccuracyFactorAdded = true;

			}

		} else {

			this.ingame.shouldPlayerAccuracyFactorAdded = false;
		}
	}
}
