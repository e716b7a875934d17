using UnityEngine;

/// <summary>
/// Trigger zone of an enemy: joueurDansZone is true while the player is inside.
/// </summary>
public class ZoneDetection : MonoBehaviour {

	public bool joueurDansZone;

	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player") {
			joueurDansZone = true;
		}
	}

	void OnTriggerExit (Collider other) {
		if (other.tag == "Player") {
			joueurDansZone = false;
		}
	}
}
