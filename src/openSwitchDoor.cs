/*
 * Runs a switch-operated door: pressing Action inside the player trigger plays the Open clip on
 * both the tower and the door switch objects. Once the door clip stops, a timeToDoor countdown
 * runs and closeDoor plays both clips backward. isOpen, almostClose and SequenceOuverture are read
 * by other components, and clearing isTimerOn holds the door open.
 */
using UnityEngine;

public class openSwitchDoor : MonoBehaviour
{
		public DoorSound porteouvert;
		public GameObject theTowerSwitch;		
		public GameObject theDoorSwitch;
		public float timeToDoor;
		[HideInInspector]
		public float timer;
		bool closing;
		public bool isOpen;
		public bool almostClose;
		public bool canReactivate;
		public bool isTimerOn = true;
		public bool ExceptionLastDoor;
		public bool SequenceOuverture;
		bool joueurDansZone;

	void Start()
	{
	
	timer = timeToDoor;
	}

	void OnTriggerStay (Collider col)
	{
		if (col.tag == "Player")
			joueurDansZone = true;
	}

	void OnTriggerExit (Collider col)
	{
		if (col.tag == "Player")
			joueurDansZone = false;
	}

	void Update()
	{
		// The press is read here: a frame without a physics step would miss it in OnTriggerStay.
		if (joueurDansZone) {
			if (Input.GetButtonDown ("Action")) {
				if (!isOpen && !ExceptionLastDoor) {
					theTowerSwitch.GetComponent<Animation> () ["Open"].speed = 1;
					theTowerSwitch.GetComponent<Animation> ().Play ("Open");
					theDoorSwitch.GetComponent<Animation> () ["Open"].speed = 1;
					theDoorSwitch.GetComponent<Animation> ().Play ("Open");
					GetComponent<AudioSource> ().Play ();
					isOpen = true;
					closing = false;
					theDoorSwitch.GetComponent<DoorSound> ().opendoorsound ();
				} else if (canReactivate) {
					// With canReactivate, pressing again while the door is open restarts the
					// countdown.
					timer = timeToDoor;
				} else {
					print ("The Door is already open!");
				}
			}
		}
		if (isOpen) {
			if (theDoorSwitch.GetComponent<Animation>().isPlaying) {
				SequenceOuverture = true;
			} else {
				SequenceOuverture = false;
			}
				// The first frame after the door clip ends arms the countdown; closing keeps it
				// from being reset every frame.
				if (!theDoorSwitch.GetComponent<Animation>().isPlaying && !closing) {
				closing = true;
				timer = timeToDoor;
			} else if (closing) {
				if (isTimerOn) {
					// almostClose covers the last quarter, timeToDoor − ¾·timeToDoor; with 8 s it
					// turns on at 2 s left.
					timer -= Time.deltaTime;
					if (timer <= 0) {
						closeDoor ();
						isOpen = false;
						almostClose = false;
					}
					else if (timer <= timeToDoor - timeToDoor / 4 * 3)
						almostClose = true;
					else
						almostClose = false;
				} else
					isOpen = true;
			}
		}
	}

	void closeDoor()
	{
		GetComponent<AudioSource> ().Play ();
		// Starting at normalized time 1 with speed -1 plays Open in reverse, from open to closed.
		theTowerSwitch.GetComponent<Animation> ()["Open"].normalizedTime = 1;
		theTowerSwitch.GetComponent<Animation> ()["Open"].speed = -1;
		theTowerSwitch.GetComponent<Animation> ().Play ("Open");
		theDoorSwitch.GetComponent<Animation> ()["Open"].normalizedTime = 1;
		theDoorSwitch.GetComponent<Animation> ()["Open"].speed = -1;
		theDoorSwitch.GetComponent<Animation> ().Play ("Open");
		theDoorSwitch.GetComponent<DoorSound> ().closingdoorsound ();
	}
		
		
		
		}
