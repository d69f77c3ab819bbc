/*
 * Each LateUpdate casts a ray 5 units forward from this object, whose parent holds the Sphere and
 * the Rigidbody it acts on. A hit on the forearm collider closer than 0.75 stops the parent's
 * horizontal motion. While the sphere's owner plays a dunk clip and the ray meets the baseline
 * trigger or board within 0.4, it halts player speed and then either turns an early dunk into a
 * shoot or sends every dunk clip toward its end and fades to idle. blockEffect is static, so it is
 * shared across instances.
 */
using UnityEngine;
using System;

public class AnimationController : MonoBehaviour
{
	RaycastHit hit;

	public static	bool	blockEffect = true;
	int	layerName;
	Sphere	sphere;
	int	frameCount;
	// Use this for initialization
	void Start ()
	{
		sphere = transform.parent.gameObject.GetComponent<Sphere> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void specialblockEffects ()
	{
		GameObject go = Instantiate (Resources.Load ("Prefabs/BlockExplosive"))as GameObject;
		go.transform.position = gameObject.transform.position;

		blockEffect = false;	
		// Invoke finds the method by its name string, so renaming enableBlockEffect stops the flag
		// from being restored after 3 seconds.
		Invoke ("enableBlockEffect", 3f);
	}

	void enableBlockEffect ()
	{
		blockEffect = true;
	}

	void LateUpdate ()
	{
		if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit, 5.0f)) {
			if (hit.collider.name == "Bip001 L Forearm") {
				if (hit.distance < 0.75f) {
					if (blockEffect) {
					}
					// Only x and z are zeroed; the current y velocity is kept, so vertical motion
					// carries on.
					transform.parent.GetComponent<Rigidbody> ().velocity = new Vector3 (0f, transform.parent.GetComponent<Rigidbody> ().velocity.y, 0f);
				}
			}
			//for  basket
			if (sphere.owner != null) {
				Animation ownerAnimation = sphere.owner.GetComponent<Animation> ();

			
				if (ownerAnimation.IsPlaying ("dunk") || ownerAnimation.IsPlaying ("dunk2_") || ownerAnimation.IsPlaying ("dunk3_")) {
					if (hit.collider.name.Equals ("Baseline_Trigger") || hit.collider.name.Equals ("Board")) {
					
						if (hit.distance < 0.4f) {
							// This is a static field, so the stop applies to every Player and not
							// only to the owner.
							Player.playerSpeedFactor = 0;


							// Each clip has its own early cutoff: 0.05, 0.12 or 0.04 of its
							// length. For example, dunk2_ at 0.10 jumps to its end, plays shoot
							// and clears isdunkShoot.
							if (ownerAnimation.IsPlaying ("dunk") && ownerAnimation ["dunk"].normalizedTime < 0.05f) {
								ownerAnimation ["dunk"].normalizedTime = 1f;
								ownerAnimation.Play ("shoot");
								sphere.isdunkShoot = false;
							} else if (ownerAnimation.IsPlaying ("dunk2_") && ownerAnimation ["dunk2_"].normalizedTime < 0.12f) {
								ownerAnimation ["dunk2_"].normalizedTime = 1f;
								ownerAnimation.Play ("shoot");
								sphere.isdunkShoot = false;
							} else if (ownerAnimation.IsPlaying ("dunk3_") && ownerAnimation ["dunk3_"].normalizedTime < 0.04f) {
								ownerAnimation ["dunk3_"].normalizedTime = 1f;
								ownerAnimation.Play ("shoot");
								sphere.isdunkShoot = false;
							} else {
								// If the dunk is already past its cutoff, all three dunk clips are
								// set to 0.8 before the fade to idle, including clips that are not
								// playing.
								ownerAnimation ["dunk"].normalizedTime = 0.8f;
								ownerAnimation ["dunk2_"].normalizedTime = 0.8f;
								ownerAnimation ["dunk3_"].normalizedTime = 0.8f;
								ownerAnimation.CrossFade ("idle");
							}
						
						}
					}
				}
			}
		}
	}
}
