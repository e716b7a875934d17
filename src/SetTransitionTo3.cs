/*
 * Drives the level's ending. setTheTransition opens the switch door and starts pulling the player
 * toward AreaToGo2. startTheLevel stops the pull, gives control back, spawns a copy of
 * IgogorEnding and sets endingState. From then on, Update restarts the final gear animation and
 * replaces that copy each time DetectCollision reports a revive.
 */
using UnityEngine;

public class SetTransitionTo3 : MonoBehaviour {
	
	//Player
	public GameObject player;
	
	//Igogor
	public GameObject Igogor;
	
	//GearFinal
	public GameObject GearFinal;
	
	//Conteneur_final
	public GameObject Conteneur_final;
	
	//Object qui doivent disparaitre 3_3 -> Conteneur portes
	public GameObject ObjectsRemove3_3;
	
	//DoorSwitch
	public GameObject DoorSwitch;

	//La tour
	public GameObject TowerSwitch;
	
	bool moveToArea2 = false;
	bool STOPPLAYING = false;
	//Position finische de transition de start
	public Transform AreaToGo1;
	public Transform AreaToGo2;
	
	/// <summary>
	/// Once startTheLevel sets this to true, it stays true, so the pull toward AreaToGo2 cannot
	/// resume.
	/// </summary>
	bool closeUpdate = false;

	bool endingState = false;
	bool once = false;

	//Position de spawn de Igogor
	public Transform IgogorSpawnPoint;

	//Prefab Igogor normal
	public GameObject IgogorNormal;

	//Prefab Igogor qui suit le player
	public GameObject IgogorEnding;

	GameObject NewIgogor;

	void Update () {
		
		if(!closeUpdate && moveToArea2){
			// Each frame the player covers deltaTime of the remaining gap, about 1/60 at 60 fps.
			// The player closes in smoothly but never lands exactly on the point.
			player.transform.position = Vector3.Lerp(player.transform.position, AreaToGo2.position, Time.deltaTime * 1f);
		}
		
		if(endingState){
			
			
			if(player.GetComponent<DetectCollision>().isHeRevive()){
				// once lets a revive that lasts several frames spawn a single copy. It resets on
				// the first frame without a revive.
				if(!once){
					once = true;
					GearFinal.animation["GearFinal3-3"].normalizedTime = 0;
					GearFinal.animation.Play();

					// Destroying the previous copy leaves at most one following Igogor.
					if(NewIgogor != null){
						Destroy(NewIgogor);
					}

					NewIgogor = Instantiate(IgogorEnding, IgogorSpawnPoint.position, IgogorSpawnPoint.rotation) as GameObject;
					NewIgogor.SetActive(true);

					NewIgogor.GetComponent<IgogorEnding>().startMoving();
					
				}
			}
			else{
				once = false;
			}
		}
		
	}
	
	//Permet les transition d'arrivé dans la zone/masse
	void setTheTransition(){
		
		moveToArea2 = true;

		IgogorEnding.SetActive(true);
		ObjectsRemove3_3.SetActive(false);
		DoorSwitch.animation.Play("Open");
		TowerSwitch.GetComponent<openSwitchDoor>().isOpen = true;
		
		DoorSwitch.audio.Play();
		
	}
	
	void startTheLevel(){
		moveToArea2 = false;
		closeUpdate = true;
		GearFinal.animation.Play();
		GetComponent<AnimationCam>().returnToPlayer();
		activeChar(true);
		IgogorEnding.SetActive(false);
		// Each spawned copy starts at IgogorSpawnPoint and is activated before startMoving is
		// called on it.
		NewIgogor = Instantiate(IgogorEnding, IgogorSpawnPoint.position, IgogorSpawnPoint.rotation) as GameObject;
		NewIgogor.SetActive(true);
		NewIgogor.GetComponent<IgogorEnding>().startMoving();
		player.GetComponent<DetectCollision>().ExceptionBoolean();

		endingState = true;



	}
	
	//Lorsaue personnage son contrôle direct est desactivé
	private void activeChar(bool state){
		player.GetComponent<PlayerController>().enabled = state;
		player.GetComponent<Animator>().SetBool("forward", false);
		player.GetComponent<Animator>().SetFloat("speed", 0);

	}
}
