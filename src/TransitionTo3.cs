using UnityEngine;

public class TransitionTo3 : MonoBehaviour {
	
	//Camera de changement pour l'anim
	public Camera cameraAnimation;
	
	public GameObject IgogorNormal;
	
	public GameObject player;
	
	bool isActivated;
	bool joueurDansZone;
	
	void OnTriggerStay(Collider col){
		if(col.tag == "Player")
			joueurDansZone = true;
	}
	
	void OnTriggerExit(Collider col){
		if(col.tag == "Player")
			joueurDansZone = false;
	}
	
	// The press is read in Update: a frame without a physics step would miss it in OnTriggerStay.
	void Update () {
		
		//Permet au joueur de trigger des
		if(joueurDansZone && Input.GetButtonDown("Action") && !isActivated) {
			
			//Empêche une double activation
			isActivated = true;
			
			//Déclanche les animations et bloque le perso
			cameraAnimation.enabled = true;
			cameraAnimation.GetComponent<AnimationCam>().startAnimation();
			// Hides the normal follower before the transition.
			IgogorNormal.SetActive(false);
			activeChar(false);
			
		}
	}
	
	//Lorsaue personnage son contrôle direct est desactivé
	private void activeChar(bool state){
		// Control is never given back here.
		player.GetComponent<PlayerController>().enabled = state;
		player.GetComponent<Animator>().SetBool("forward", false);
		player.GetComponent<Animator>().SetFloat("speed", 0);
		
	}
}
