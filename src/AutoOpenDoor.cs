/*
 * Plays the door's Open clip after fTime seconds, starting at fNormalizedTime with speed fspeed.
 * If stayOpenBehind is set, it replays the clip forward once while the player stands in the
 * trigger.
 */
using UnityEngine;
using System.Collections;

public class AutoOpenDoor : MonoBehaviour
{
		public float fTime;
		public float fspeed;
		public float fNormalizedTime;
		public bool isClosing;
		public bool stayOpenBehind;
		bool openOnce = true;

		void Start ()
		{
			StartCoroutine (timeToOpen ());
		}



		IEnumerator timeToOpen ()
		{
			if (isClosing) {
				// At speed 500 the clip reaches its end almost at once, so a closing door starts
				// out open.
				GetComponent<Animation> () ["Open"].speed = 500;
				GetComponent<Animation> ().Play ("Open");
			}
			
			yield return new WaitForSeconds (fTime);
				GetComponent<Animation> () ["Open"].normalizedTime = fNormalizedTime;
				GetComponent<Animation> () ["Open"].speed = fspeed;
				GetComponent<Animation> ().Play ("Open");
		}

		void OnTriggerStay (Collider col)
		{
		if (col.tag == "Player") {
			if (stayOpenBehind) {
				if (openOnce) {
					if (GetComponent<Animation> () ["Open"].normalizedTime != 0 || GetComponent<Animation> () ["Open"].speed == -1) {
						GetComponent<Animation> () ["Open"].speed = 1;
						GetComponent<Animation> ().Play ("Open");
						openOnce = false;
					}
				}
			}
		}
		}




}
