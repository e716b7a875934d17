using UnityEngine;

//import des composents
[RequireComponent (typeof(CharacterController))]
[RequireComponent (typeof(Animator))]
[RequireComponent (typeof(CharacterMotor))]

public class PlayerController : MonoBehaviour {

	/// <summary>
	/// Third-person walking, jumping and spring jump relative to the camera, plus airborne timers
	/// that trigger death or falling.
	/// </summary>
	public float runSpeed = 8f;
	public float SuperJump = 8f;
	public float floatTimerLimit = 2f;
	public float floatDeltaplaneTimerLimit = 5f;

	public GameObject springObject;
	public GameObject springObject2;

	Animation springAnimation;

	Animation springAnimation2;

	/// <summary>
	/// The enemy layer blocks walking in the Linecast below.
	/// </summary>
	int layerMask = 1 << (int)GlobalEnum.LayerEnum.Ennemy;

	private Animator anim;
	private CharacterController controller;
    private CharacterMotor motor;

	private bool isJumping;
	private bool isThrowing;
	private bool isFloating;

	private float speed;
	private float startJumpHeight;
	
	private float fallingTimerLimit = 3f;

	private Vector3 verticalVector;
    private Vector3 horizontalVector;
	private Vector3 movementVector;

	private Transform cameraTransform;
	private CameraScript cameraScript;

	private PlaneProperty planeProperty;
	
	private RessourceController GestionRessources;

	private bool haveReleaseRessort = true;
	private bool haveReleaseJump = true;
	private bool haveReleaseFire = true;

	private bool isForward;
	private bool canMove = true;

	private AbilityLocker abilityLocker;

	private DetectCollision detectCollision;

	[HideInInspector]public float fallingTimer;
	[HideInInspector]public float floatTimer;
	
	private RaycastHit hit;

	[HideInInspector]public Tutoriel objetTutoriel;

	void Start () {

		fallingTimer = 0;

		objetTutoriel = GameObject.Find("Tutoriel").GetComponent <Tutoriel>();
		GestionRessources = GameObject.FindGameObjectWithTag("GestionRessources").GetComponent<RessourceController>();
		GetComponent<DeltaPlaneController>().controllerSwitch = gameObject.AddComponent<ControllerSwitch>();

		planeProperty = GetComponent<PlaneProperty>();
		anim = GetComponent<Animator>();
		controller= GetComponent<CharacterController>();
        motor = GetComponent<CharacterMotor>();

		cameraTransform = Camera.main.transform;
		cameraScript = cameraTransform.GetComponent<CameraScript>();
		// Default jump height kept so a normal jump can restore it after a spring jump raised it
		// to SuperJump.
		startJumpHeight = motor.jumping.baseHeight;
		abilityLocker = GetComponent<AbilityLocker>();
		detectCollision = GetComponent<DetectCollision>();

		springObject.SetActive(false);
		springObject2.SetActive(false);
		springAnimation = springObject.GetComponent<Animation>();
		springAnimation2 = springObject2.GetComponent<Animation>();
	}
	//gestion du saut
	void FixedUpdate()
	{
		//si le personnage touche le sol
		if(motor.IsGrounded()){
			isJumping = false; //arrete l'animation du saut
			motor.inputJump = false;	//arrete l'animation du saut
			isFloating = false;	//arrete l'animatino du vol plané

			//le personnage reste trop longtemps dans les airs, il meurt
			if(floatTimer > floatTimerLimit){
				detectCollision.PersonnageMeurt();
			}
			
			floatTimer = 0;
			fallingTimer = 0;
			//desactive le ressort
			springObject.SetActive(false);
			springObject2.SetActive(false);
			
		}else{//le personnage n'est pas au sol (dans les air ou en chute libre)
			isFloating = true;
			floatTimer += Time.deltaTime;
			fallingTimer += Time.deltaTime;
			
			//le personnage met trop de temps avant de toucher la route, il meurt
			if (fallingTimer > fallingTimerLimit){
				detectCollision.PersonnageTombe();
			}
				
		}
		//gestion du saut
		if(Input.GetButton("Jump")){
			// Jump fires once per press; holding the button does not rejump until released.
			if(haveReleaseJump){
				isJumping = true;
				motor.jumping.baseHeight = startJumpHeight;
				motor.inputJump = true;
			}
			haveReleaseJump = false;
		}else {
			haveReleaseJump = true;
		}
		//gestion du ressort
		if (Input.GetButton("Ressort") && abilityLocker.spring){
		    // The resource is spent only when not already jumping and after a release, so holding
		    // the button costs at most one resource.
		    if (!isJumping && haveReleaseRessort && GestionRessources.UtiliserRessource())
		    {
		        isJumping = true;
		        motor.jumping.baseHeight = SuperJump;
		        motor.inputJump = true;

		        //active le ressort
		        springObject.SetActive(true);
		        springObject2.SetActive(true);

		        //joue les animation du ressort
		        springAnimation.Play();
		        springAnimation2.Play();
		        if (objetTutoriel.Type == "Ressort")
		        {
		            objetTutoriel.FermerTutoriel();
		        }
		    }
		    haveReleaseRessort = false;
		}else {
			haveReleaseRessort = true;
		}
		//lancer de l'avion en papier, un par pression comme la balle adhesive
		isThrowing = false;
		if (Input.GetAxis("Fire") != 0){
			if (haveReleaseFire && GestionRessources.UtiliserRessource()){
				isThrowing = true;
				GameObject avion = (GameObject)Instantiate(planeProperty.plane, planeProperty.LaunchPosition.position, Quaternion.identity);
				AvionScript avionScript = avion.AddComponent<AvionScript>();
				avionScript.Direction = transform.forward;
				avionScript.Speed = planeProperty.speed;
				avionScript.SpeedRotation = planeProperty.speedRotation;
				avionScript.Radius = planeProperty.radiusFloat;
				avionScript.SpeedReduceRadius = planeProperty.speedReduceRadius;
				avionScript.CollisionForce = planeProperty.collisionForce;
				avionScript.DistanceFrontCollision = planeProperty.distanceFrontCollision;
				avionScript.DistanceGroundCollision = planeProperty.distanceGroundCollision;
				avionScript.TimeBeforeFloat = planeProperty.timeBeforeFloat;
				avionScript.Gravity = planeProperty.gravity;
			}
			haveReleaseFire = false;
		}else {
			haveReleaseFire = true;
		}
		/****************************************************/
		//		Code permettant de gerer le deplacement du personnage par rapport a la direction de la cammera
		/****************************************************/
		Vector3 normVector = cameraScript.ForwardPlayer;
		normVector.y = 0;
		// Perpendicular on the ground plane, right of the camera forward: forward (0,0,1) gives
		// (1,0,0).
		Vector3 perpenVector = new Vector3 (normVector.z, 0, -normVector.x);
		
		verticalVector= normVector * Input.GetAxis("Vertical");
		horizontalVector = perpenVector * Input.GetAxis("Horizontal");
		
		
		movementVector = verticalVector + horizontalVector;
		
		Debug.DrawLine(transform.position + controller.center, transform.position + controller.center +movementVector*2, Color.red);
		// Movement is blocked if anything on the enemy layer lies within twice the movement vector
		// from the controller centre.
		canMove = !Physics.Linecast (transform.position + controller.center, transform.position + controller.center +movementVector*2, out hit, layerMask);
		
		if(canMove){
			controller.Move(movementVector*runSpeed*Time.deltaTime);
		}
		
		if( Input.GetAxis("Vertical")!=0 || Input.GetAxis("Horizontal")!=0){
			// Rotation only changes with input, since LookRotation of a zero vector is not usable.
			transform.rotation = Quaternion.LookRotation(movementVector);
			isForward = true;
		}else{
			isForward = false;
		}
		
		//Gestion des variables de l'animator
		anim.SetBool("isJumping", isJumping);
		anim.SetBool("isFloating", isFloating);
		anim.SetBool("isThrowing",isThrowing);
		anim.SetBool("isDrafting",false);
		anim.SetBool("forward",isForward);
		anim.SetBool("backward",false);
		anim.SetFloat("speed",(movementVector*runSpeed).magnitude);
		
	}

	public void ResetFallTimer()
	{
		floatTimer = 0;
		fallingTimer = 0;
	}
	
	

}
