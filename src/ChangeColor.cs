/*
 * Colours a plane from a door's openSwitchDoor state each frame. A red plane shows red when
 * closed, green when open and yellow near closing. Other planes use material 0 when closed, 2
 * while the door clip plays and 1 otherwise.
 */
using UnityEngine;

public class ChangeColor : MonoBehaviour {

	public GameObject triggerDoor;
	bool isOpen;
	bool isAlmostClose;
	public bool isRedPlane = true;
	public Material[] readyCloseMat;

	// Update is called once per frame
	void Update () {
		isOpen = triggerDoor.GetComponent<openSwitchDoor>().isOpen;
		isAlmostClose = triggerDoor.GetComponent<openSwitchDoor>().almostClose;
		if(isOpen)
		{
			if(isRedPlane)
			{
				if(isAlmostClose)
				{	
					renderer.material.color = new Color(1f,1f,0f,0.5f);
				}
				else
				{
					renderer.material.color = new Color(0f,1f,0f,0.5f);
				}
			}
			else
			{
				// During closing, isOpen is already false, so material 0 is used.
				if(triggerDoor.GetComponent<openSwitchDoor>().theDoorSwitch.GetComponent<Animation>().isPlaying)
				{
					renderer.material = readyCloseMat[2];	
				}
				else
				{
					renderer.material = readyCloseMat[1];	
				}
					
			}
		}
		else
		{
			if(isRedPlane)
			{
				renderer.material.color = new Color(1f,0f,0f,0.5f);
			}
			else
			{
				renderer.material = readyCloseMat[0];
			}
		}
	}
}
