using UnityEngine;

public class TimerText : MonoBehaviour {
	
	//Trigger Transition 3-3 -> DoorSwitch Script
	public GameObject triggerTransition;
	
	void OnGUI(){
		
		//Seulement qd la porte chenil les cages est trigger un timer (tour)
		if(triggerTransition.GetComponent<openSwitchDoor>().isOpen){
			
			// The cast truncates, so 2.9 shows as 2.
			int iTimer = (int)triggerTransition.GetComponent<openSwitchDoor>().timer;
			string sTimer = iTimer.ToString();
			
			if(triggerTransition.GetComponent<openSwitchDoor>().SequenceOuverture){
				
			}
			else{
				// At zero the text is left as it was last set.
				if(iTimer != 0){
					
					if(triggerTransition.GetComponent<openSwitchDoor>().isTimerOn){
						GetComponent<TextMesh>().text = sTimer;
					}
					else{
						GetComponent<TextMesh>().text = string.Empty;
					}
					
				}
				else{
				}
			}
		}
		else{
			GetComponent<TextMesh>().text = string.Empty;
		}
	}
}
