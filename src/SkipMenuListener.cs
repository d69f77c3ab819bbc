/*
 * When clicked, hides the button named btnSkip; both branches of the half-time check deactivate it
 * alike.
 */
using System;
using UnityEngine;

public class SkipMenuListener : MonoBehaviour
{
	private void Start ()
	{
	}

	private void Update ()
	{
	}

	private void OnClick ()
	{
		if (base.name.Equals ("btnSkip")) {
			if (GameConstants.isHalfTimeAnimationRunning) {
				base.gameObject.SetActive (false);
			} else {
				base.gameObject.SetActive (false);
			}
		}
	}
}
