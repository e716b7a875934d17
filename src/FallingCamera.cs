/*
 * Turns the camera each frame to look at the player target.
 */
using UnityEngine;

public class FallingCamera : MonoBehaviour {
	public Transform playerTarget;	
	
	void Update () {

		transform.LookAt(playerTarget.position);
	}
}
