/*
 * Drives the aiming mode. An invisible satellite object is steered by the camera axes and by the
 * player's movement, and each FixedUpdate a downward ray from it onto the Ground layer places the
 * target marker. While enabled, launchTarget spawns a courbePrefab projectile flagged IsTarget
 * every 0.2 s. Fire spends a resource and starts launchTimer, which throws the real ball after 0.2
 * s and allows the next throw after 1 s.
 */
using UnityEngine;
using System.Collections;

public class TargetingController : MonoBehaviour {
	
	public float runSpeed=3.0f;
	public float targetMinDistance =5.0f;
	public float targetHeight=2.0f;
	public Transform targetPrefab;
	public float sensitivityTargetH = 2.0f;
	public float sensitivityTargetV = 2.0f;
	public float stepSeekTarget = 0.1f;
	public float maxStepSeekTarget = 100f;
	public GameObject courbePrefab;
	
	Vector3 verticalVector;
	Vector3 horizontalVector;
	Vector3 movementVector;
	
	CharacterController controller;
	BallProperty ballProperty;
	
	Animator anim;
	bool isForward;
	bool isBackward;
	bool isThrowing;
	bool isDrafting;
	
	AnimatorStateInfo upperBodyCurrentState;
	
	/// <summary>
	/// This is compared with layer 1's current state to clear isThrowing once the throw animation
	/// is playing.
	/// </summary>
	int throwState = Animator.StringToHash("upperBody.throw");
	
	
	Transform cameraTransform;
	GameObject satellite;
	Transform target;
	RaycastHit hit;
	
	Vector3 addMousePosition;
	Vector3 addMovementPosition;

	bool foundGround;
	Vector3 directionTarget;
	float stepTaken;
	bool haveRelease = true;

	private RessourceController GestionRessources;
	private bool canThrow = true;
	private float timer;
	AbilityLocker abilityLocker;
	
	void Awake () {
		abilityLocker = GetComponent<AbilityLocker>();
		GestionRessources = GameObject.FindGameObjectWithTag("GestionRessources").GetComponent<RessourceController>();
		controller = GetComponent<CharacterController>();
		ballProperty = GetComponent<BallProperty>();
		anim = GetComponent<Animator>();
		cameraTransform = Camera.main.transform;
		satellite = new GameObject("satellite");
		target = (Transform)Instantiate(targetPrefab, Vector3.zero, Quaternion.identity);
		target.renderer.enabled = false;
	}
	
	void OnEnable () {
		transform.rotation = Quaternion.LookRotation(Camera.main.transform.forward);
		// Zeroes the pitch taken from the camera so the player stays upright.
		transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,transform.eulerAngles.z);
		addMousePosition = Vector3.zero;
		// For example, a player at the origin facing +z with the default 5 puts the satellite at
		// (0, 30, 5).
		satellite.transform.position = new Vector3(transform.position.x, transform.position.y + 30f, transform.position.z)+(transform.forward*targetMinDistance);
		target.renderer.enabled = true;
		StartCoroutine("launchTarget",0.2f);
		timer = 0;
	}
	
	void OnDisable () {
		target.renderer.enabled = false;
		StopCoroutine("launchTarget");
	}
	
	
	
	void FixedUpdate (){
		Vector3 normVector = cameraTransform.forward;
		normVector.y = 0;
		// This is the right of the flattened camera forward: (0,0,1) gives (1,0,0).
		Vector3 perpenVector = new Vector3 (normVector.z, 0, -normVector.x);
		
		addMousePosition = normVector * Input.GetAxis("Camera Y") * sensitivityTargetV * Time.deltaTime +
			perpenVector * Input.GetAxis("Camera X") * sensitivityTargetH * Time.deltaTime;
		// With no camera input this is the zero vector, so after a missed ray the satellite stays
		// still until the step cap ends the loop.
		directionTarget = Vector3.Normalize(addMousePosition);	
		
		foundGround = false;
		stepTaken = 0.0f;
		// Steps the satellite along the aim direction until a ray hits the ground layer; stepTaken
		// caps the loop at maxStepSeekTarget / stepSeekTarget iterations (1000 by default) so a
		// miss cannot hang the frame.
		while (!foundGround)
		{
			if (Physics.Raycast(satellite.transform.position,satellite.transform.up*-1,out hit,Mathf.Infinity,1 << (int)GlobalEnum.LayerEnum.Ground))
			{
				target.position = hit.point + Vector3.up * targetHeight;
				foundGround = true;
			}else
			{
				satellite.transform.Translate(directionTarget*stepSeekTarget);
			}
			stepTaken += stepSeekTarget;
			if (stepTaken > maxStepSeekTarget)
			{
				foundGround = true;
			}
		}
		satellite.transform.Translate(addMousePosition);
		
		if(Input.GetAxis("Fire") != 0){
			// Fire must be released between throws, and canThrow blocks until launchTimer ends.
			// The resource is spent only when both checks pass.
			if(haveRelease && canThrow && GestionRessources.UtiliserRessource() ){
				canThrow = false;
				isThrowing = true;
				StartCoroutine(launchTimer(0.2f,1f));
			}
			haveRelease = false;
		}else{
			haveRelease = true;
		}
		
		
		upperBodyCurrentState = anim.GetCurrentAnimatorStateInfo(1);
		
		if(upperBodyCurrentState.nameHash == throwState ){	isThrowing = false;}
		
		// Movement follows the player's facing rather than the camera. The satellite gets the same
		// offset below, so the aim keeps its place relative to the player.
		verticalVector= transform.forward * Input.GetAxis("Vertical");
		horizontalVector = transform.right * Input.GetAxis("Horizontal");
		movementVector = verticalVector + horizontalVector;
		

		controller.Move(movementVector*runSpeed*Time.deltaTime);
		satellite.transform.Translate(movementVector*runSpeed*Time.deltaTime);

		isForward = Input.GetAxis("Vertical")>0;
		isBackward = Input.GetAxis("Vertical")<0;
		isDrafting = Input.GetAxis("Horizontal")!=0;
		
		
		
		anim.SetBool("isJumping", false);
		anim.SetBool("isFloating", false);
		
		anim.SetBool("isThrowing",isThrowing);
		anim.SetBool("isDrafting",isDrafting);
		anim.SetBool("forward",isForward);
		anim.SetBool("backward",isBackward);
		
		anim.SetFloat("orientationH",Input.GetAxis("Horizontal")*runSpeed);
		anim.SetFloat("speed",(movementVector*runSpeed).magnitude);
	}
	
	void launchProjectile (bool isTarget){
		Vector3 normBallDirection = Vector3.Normalize(target.position - transform.position); 
		float distanceToTargetY = target.position.y - transform.position.y;
		
		GameObject ball;
		if(isTarget){
			ball = (GameObject)Instantiate(courbePrefab ,  ballProperty.LaunchPosition.transform.position , Quaternion.identity);
		}else{
			ball = (GameObject)Instantiate(ballProperty.ball ,  ballProperty.LaunchPosition.transform.position , Quaternion.identity);
		}
		
		BallScript ballScript  = ball.AddComponent<BallScript>();
		ballScript.SplashRadius = ballProperty.SplashRadius;
		ballScript.Speed = ballProperty.Speed;
		// Drops targetHeight back to the ground point and shifts it along the throw direction by
		// 0.275 times the height gap. For example, a gap of 4 moves it 1.1 units and adds 1.4 to
		// Curve.
		ballScript.Target = target.position - Vector3.up * targetHeight + normBallDirection*distanceToTargetY*0.275f;
		ballScript.Curve = ballProperty.Curve+distanceToTargetY*0.35f;
		ballScript.Explosion = ballProperty.Explosion;
		ballScript.IsTarget = isTarget;
	}
	
	IEnumerator launchTarget(float interval){
		while(true){
			launchProjectile(true);
			yield return new WaitForSeconds(interval);
		}
		
	}
	
	IEnumerator launchTimer(float waitLaunch,float finish){
		// This local shadows the timer field. Resumed after fixed steps, Time.deltaTime is the
		// fixed step, so at 0.02 s the ball launches after about 10 steps and canThrow returns
		// after about 50.
		float timer = 0;
		while(timer < waitLaunch){
			timer += Time.deltaTime;
			yield return new WaitForFixedUpdate();
		}
		launchProjectile(false);
		
		while(timer < finish){
			timer += Time.deltaTime;
			yield return new WaitForFixedUpdate();
		}
		canThrow = true;
		
	}
	
}
