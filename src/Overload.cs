using UnityEngine;
using System.Collections;

public class Overload : MonoBehaviour {

	//désactivation du overload
	public bool isOverload = false;

	//Conteneur des Pompes
	public GameObject[] pompes;

	//Permet d'overload les pompes
	public float overloadSpeed = 5.0f;

	//Contient les cameras de l'animation
	public Camera cameraAnimation;

	//Conteneur des fuites à activer
	public ParticleSystem[] fuites;

	//Personnage pour gérer les commande pendant le overload
	public GameObject personnage;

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
		if(joueurDansZone && Input.GetButtonDown("Action")) {
			if(!isOverload){
			//Déclanche les animations et bloque le perso
			cameraAnimation.enabled = true;
			// The camera must be enabled before its animation is started.
			cameraAnimation.GetComponent<AnimationCam>().startAnimation();
			// Player control is blocked until overloadPompes restores it ten seconds later.
			activeChar(false);
			StartCoroutine(startTimer(10.0f));
			// Setting the flag after starting the timer still blocks a second press, because
			// everything here runs within the same frame.
			isOverload = true;
			}
			else{
				print("The machines are already overloaded!");
			}
		}
	}

	//Atend un certain temps avant d'overload les machines
	IEnumerator startTimer(float timeToWait)
	{
		yield return new WaitForSeconds(timeToWait);
		overloadPompes();
	}

	//Overload les pompes
	void overloadPompes(){
		// Resets the speed to forward before playing, in case it was played in reverse.
		transform.parent.animation["Open"].speed = 1f;
		transform.parent.animation.Play("Open");
		for (int i = 0; i < pompes.Length; i++) {
			// Speeds multiply, so with overloadSpeed 5 a pump at 1 goes to 5.
			pompes[i].GetComponent<Pompe>().vitesse *= overloadSpeed;
			// Each pump must have a Pompe component and a "Pompe" animation.
			pompes[i].animation["Pompe"].speed = pompes[i].GetComponent<Pompe>().vitesse;
		}
		for (int i = 0; i < fuites.Length; i++) {
			fuites[i].GetComponent<FuitePulse>().startParticle();
		}
		activeChar(true);
		// An EnemyExitRoom component is required on this object.
		GetComponent<EnemyExitRoom>().exitRoom();
	}
	
	//Lorsaue personnage son contrôle direct est desactivé
	private void activeChar(bool state){
		personnage.GetComponent<PlayerController>().enabled = state;
		personnage.GetComponent<Animator>().SetBool("forward", false);
		personnage.GetComponent<Animator>().SetFloat("speed", 0);

	}
}
