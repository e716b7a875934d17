/*
 * Once all linked doors report open, turns off their close timers one time so they stay open.
 */
using UnityEngine;

public class linkSwitchOpen : MonoBehaviour {
	public GameObject[] theTriggerDoors;
	bool isDoorsOpen;
	
	// Update is called once per frame
	void Update () {
	if(!isDoorsOpen)
		{
			for(int i=0;i<theTriggerDoors.Length;i++)
			{
				if(!theTriggerDoors[i].GetComponent<openSwitchDoor>().isOpen)
				{
					// Any closed door ends the check for this frame.
					return;
				}
			}
			isDoorsOpen=true;
			for(int i=0;i<theTriggerDoors.Length;i++)
			{
				theTriggerDoors[i].GetComponent<openSwitchDoor>().isTimerOn=false;
			}
		}
	}
}
