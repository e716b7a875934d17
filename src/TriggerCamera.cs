using UnityEngine;
using System.Collections;

public class TriggerCamera : MonoBehaviour {

	//Contient les camera de l'animation
	public Camera cameraAnimation;
	

	void OnTriggerEnter(Collider col){
		
		//Permet au joueur de trigger des
		if(col.tag == "Player") {
			cameraAnimation.enabled = true;
			cameraAnimation.GetComponent<AnimationCam>().startAnimation();
		}
	}

	/// <summary>
	/// Waits and then does nothing.
	/// </summary>
	IEnumerator startTimer(float timeToWait)
	{
		yield return new WaitForSeconds(timeToWait);
	}
}
