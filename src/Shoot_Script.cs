/*
 * Holds a sphere reference for the inspector; its Update does nothing.
 */
using UnityEngine;

public class Shoot_Script : MonoBehaviour{

	public GameObject sphere;

	void Update () {

	}
}
