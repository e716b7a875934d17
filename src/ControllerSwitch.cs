/*
 * Decides which player control mode is active and switches the matching controller, camera and
 * movement components on or off. Each frame, Update reads the Target axis and the DeltaPlane
 * toggle, with Target taking priority. It passes the chosen mode to ChangeController, which acts
 * only when the mode differs from currentController. DetectCollision's dead, fall and revive
 * events also call ChangeController. While the mode is Dead or Fall, Update ignores input until a
 * revive restores Normal.
 */
using UnityEngine;

public class ControllerSwitch : MonoBehaviour {

	/// <summary>
	/// Start sets this to Normal without calling ChangeController. So the first Normal request is
	/// ignored, and components keep their scene state until another mode is chosen.
	/// </summary>
	private GlobalEnum.ControllerType currentController;

	private PlayerController normalController;
	private CameraScript normalCamera;

	private DeltaPlaneController deltaPlaneController;

	private TargetingController targetingController;
	private TargetingCameraScript targetingCamera;

	private FallingCamera fallingCamera;

	/// <summary>
	/// This is the deltaplane toggle read by Update. The Normal branch of ChangeController clears
	/// it, so a glide ended by DeltaPlaneController is not reopened on the next frame.
	/// </summary>
	private bool deltaPlaneActive;
	private AbilityLocker abilityLocker;

	[HideInInspector]public Tutoriel objetTutoriel;
	[HideInInspector]public RessourceController GestionRessources;
	// Use this for initialization
	void Start () {
		objetTutoriel = GameObject.Find("Tutoriel").GetComponent <Tutoriel>();
		currentController = GlobalEnum.ControllerType.Normal;
		normalController = GetComponent<PlayerController>();
		normalCamera = Camera.main.GetComponent<CameraScript>();

		targetingController = GetComponent<TargetingController>();
		targetingCamera = Camera.main.GetComponent<TargetingCameraScript>();

		deltaPlaneController = GetComponent<DeltaPlaneController>();
        GestionRessources = GameObject.FindGameObjectWithTag("GestionRessources").GetComponent<RessourceController>();

		abilityLocker = GetComponent<AbilityLocker>();

		fallingCamera = Camera.main.GetComponent<FallingCamera>();
	}

    void OnEnable()
    {
        // The events are reached through the type. Removing the handlers in OnDisable stops them
        // calling into a disabled or destroyed switch.
        DetectCollision.OnDead += playerDead;
        DetectCollision.OnRevive += playerRevive;
        DetectCollision.OnFall += playerFall;
    }
    void OnDisable()
    {
        DetectCollision.OnDead -= playerDead;
        DetectCollision.OnRevive -= playerRevive;
        DetectCollision.OnFall -= playerFall;
    }

    void playerDead()
    {
        ChangeController(GlobalEnum.ControllerType.Dead);
    }

    void playerFall()
    {
        ChangeController(GlobalEnum.ControllerType.Fall);
    }

    void playerRevive()
    {
        ChangeController(GlobalEnum.ControllerType.Normal);
    }

	//change controller selon la detection des inputs
	void Update(){

        if (currentController == GlobalEnum.ControllerType.Dead || currentController == GlobalEnum.ControllerType.Fall)
            return;

		// The toggle reacts only if the ability is unlocked and floatTimer is under
		// floatDeltaplaneTimerLimit. With the default 5, after 5 s airborne the deltaplane can no
		// longer be opened.
		if( Input.GetButtonDown("DeltaPlane") && abilityLocker.deltaplane && normalController.floatTimer < normalController.floatDeltaplaneTimerLimit){
			if(!deltaPlaneActive){

				// Opening costs a resource, and the flag stays false when UtiliserRessource
				// refuses. Closing in the else branch is free.
				if (GestionRessources.UtiliserRessource())
				{
				    if(objetTutoriel.Type == "Parachute")
				    {
				        objetTutoriel.FermerTutoriel();
				    }
				    deltaPlaneActive = true;
				}
				

			}else{
				deltaPlaneActive = false;
			}
		}
		
		// This runs every frame, and repeats of the current mode do nothing in ChangeController.
		// Targeting does not clear deltaPlaneActive, so releasing the Target axis mid-glide
		// returns to DeltaPlane.
		if(Input.GetAxis("Target") != 0 && abilityLocker.balleAdhesif ){
			ChangeController(GlobalEnum.ControllerType.Targeting);
		}else if(deltaPlaneActive){
			ChangeController(GlobalEnum.ControllerType.DeltaPlane);
		}else{
			ChangeController(GlobalEnum.ControllerType.Normal);
		}
	}
	//activer et desactiver les controllers utiliser
	public void ChangeController(GlobalEnum.ControllerType type){
		if(type != currentController){
			// DeltaPlane and Dead disable CharacterController and CharacterMotor, and the other
			// modes re-enable them. Targeting and Fall swap normalCamera for their own camera.
			switch (type){
			case GlobalEnum.ControllerType.Normal:
				normalController.enabled = true;
				normalCamera.enabled = true;

				targetingController.enabled = false;
				targetingCamera.enabled = false;

				deltaPlaneController.enabled = false;
				normalCamera.deltaPlaneActive = false;

				GetComponent<CharacterController>().enabled = true;
				GetComponent<CharacterMotor>().enabled = true;

				deltaPlaneActive =false;

				fallingCamera.enabled = false;

				break;

			case GlobalEnum.ControllerType.DeltaPlane:
				normalController.enabled = false;
				normalCamera.enabled = true;

				targetingController.enabled = false;
				targetingCamera.enabled = false;

				deltaPlaneController.enabled = true;
				normalCamera.deltaPlaneActive = true;

				GetComponent<CharacterController>().enabled = false;
				GetComponent<CharacterMotor>().enabled = false;

				fallingCamera.enabled = false;

				break;

			case GlobalEnum.ControllerType.Targeting:
				normalController.enabled = false;
				normalCamera.enabled = false;

				targetingController.enabled = true;
				targetingCamera.enabled = true;

				deltaPlaneController.enabled = false;

				GetComponent<CharacterController>().enabled = true;
				GetComponent<CharacterMotor>().enabled = true;

				fallingCamera.enabled = false;

				break;

			case GlobalEnum.ControllerType.Dead:
				normalController.enabled = false;
				normalCamera.enabled = true;

				targetingController.enabled = false;
				targetingCamera.enabled = false;

				deltaPlaneController.enabled = false;

				GetComponent<CharacterController>().enabled = false;
				GetComponent<CharacterMotor>().enabled = false;

				fallingCamera.enabled = false;

				break;

			case GlobalEnum.ControllerType.Fall:
				normalController.enabled = false;
				normalCamera.enabled = false;

				targetingController.enabled = false;
				targetingCamera.enabled = false;

				deltaPlaneController.enabled = false;

				GetComponent<CharacterController>().enabled = true;
				GetComponent<CharacterMotor>().enabled = true;


				fallingCamera.enabled = true;
				break;
			}
			currentController = type;
		}			
		
	}

}
