/*
 * Plays a random Sound_randomizer clip when a collider tagged Barril enters this trigger.
 */
using UnityEngine;

public class barril_sound : MonoBehaviour {
	private Sound_randomizer soundRandomizer;
	
	void OnTriggerEnter(Collider collider)
	{
	soundRandomizer = GetComponent<Sound_randomizer>();
		if (collider.gameObject.tag == "Barril")
		{
			soundRandomizer.playsounds();
		}
	}
}
