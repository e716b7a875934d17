/*
 * Flies the player as a glider while enabled. Each frame it turns with the Horizontal axis and
 * moves the transform forward and down. It hands control back by requesting Normal from
 * ControllerSwitch when a ground linecast hits, when timer passes timeLimit, or when a periodic
 * overlap check finds a solid collider. OnEnable starts that check and the glide animations, and
 * OnDisable stops them.
 */
using UnityEngine;
using System.Collections;

public class DeltaPlaneController : MonoBehaviour {

	public float gravity = 1f;
	public float speed = 1f;
	public float speedRotation = 2f;

	public float distanceFrontCollision = 1f;
	public float distanceGroundCollision = 1f;

	public float deltaPlaneHeightCamera = 0.5f;

	public float radiusCollider = 2f;
	public float heightRadiusCollider = 1f;
	public float intervalCollider = 0.4f;

	public bool showSphereCollider = true;

	public float timeLimit = 5f;

	[HideInInspector]public float timer;
	
	public GameObject deltaplaneAnim;
	public GameObject deltaplane;

	Vector3 direction;
	float currentSpeed;

	/// <summary>
	/// Inverted in Awake, so the casts hit every layer except the delimitation layer.
	/// </summary>
	int layerMask = 1 << (int)GlobalEnum.LayerEnum.Delimitation;

	bool grounded;

	Animator anim;
	Animation animParachute;
	PlayerController playerController;

	[HideInInspector]public ControllerSwitch controllerSwitch;


	// Use this for initialization

	void Awake () {
		timer = 0.0f;
		anim = GetComponent<Animator>();
		animParachute = deltaplaneAnim.GetComponent<Animation>();
		playerController = GetComponent<PlayerController>();
		layerMask = ~layerMask;
	}
	/* ParachuteON :
	 * Animation du delta plane
	 * Test des collisions avec le sol
	 */
	void OnEnable(){
		grounded = false;
		anim.SetBool("isFloating",true);
		anim.SetBool("deltaPlane",true);
		animParachute.Play();
		deltaplane.renderer.enabled = true;
		// The coroutine is started by name so that OnDisable can stop it with the same string.
		StartCoroutine("collisionCheck",intervalCollider);
		// PlayerController is disabled during the glide. Resetting here means airborne time from
		// before opening is not counted once normal control resumes.
		playerController.floatTimer = 0;
	}
	//ParachuteOFF
	void OnDisable(){
		timer = 0.0f;
		anim.SetBool("deltaPlane",false);
		deltaplane.renderer.enabled = false;
		StopCoroutine("collisionCheck");
	}
	// Update is called once per frame
	void Update () {
		Debug.DrawLine(transform.position, transform.position + Vector3.down * distanceGroundCollision, Color.red);
		RaycastHit hit = new RaycastHit();

		// The cast runs from one unit above down to distanceGroundCollision below. On a hit, the
		// player is placed that distance above the hit point: ground at y 0 with the default 1
		// gives y 1. The rest of Update still runs this frame after the switch.
		if(Physics.Linecast(transform.position + Vector3.up,transform.position + Vector3.down * distanceGroundCollision, out hit, layerMask))
		{
			transform.position = hit.point + Vector3.up*distanceGroundCollision;
			anim.SetBool("deltaPlane",false);
			controllerSwitch.ChangeController(GlobalEnum.ControllerType.Normal);

		}
		
		//Gestion de la rotation du parachute
		transform.Rotate(transform.up * speedRotation * Input.GetAxis("Horizontal") * Time.deltaTime, Space.World);
		
		Debug.DrawLine(transform.position, transform.position + transform.forward * distanceFrontCollision, Color.cyan);
		if (!Physics.Raycast(transform.position, transform.forward, distanceFrontCollision,layerMask) && grounded == false){

			// With the defaults speed 1 and gravity 1, the glider advances one unit and sinks one
			// unit per second.
			direction = (transform.forward * speed + Vector3.down * gravity) * Time.deltaTime;
			transform.Translate(direction, Space.World);
		}

		timer += Time.deltaTime;
		if(timer > timeLimit){
			deactivateDeltaPlane();
		}
	}
	void OnDrawGizmos(){
		if (showSphereCollider)
		{
			Gizmos.DrawSphere(transform.position + Vector3.up * heightRadiusCollider, radiusCollider);
		}
	}
	
	//Utiliser une coroutine au lieu du Update permet d'avoir une detection de colision uniquement à un interval spécifique et non à chaque Update => optimisation
	IEnumerator collisionCheck(float interval){
		while(true){
			Collider[] cols = Physics.OverlapSphere(transform.position + Vector3.up * heightRadiusCollider, radiusCollider, layerMask);
			foreach(Collider hit in cols){
				if(!(hit.isTrigger) && hit.tag != "Player" && hit.tag != "DeltaPlane"){
					deactivateDeltaPlane();
				}
			}
			yield return new WaitForSeconds(interval);
		}
		
	}

	void deactivateDeltaPlane(){
		anim.SetBool("deltaPlane",false);
		timer = 0.0f;
		controllerSwitch.ChangeController(GlobalEnum.ControllerType.Normal);
	}
	
}
