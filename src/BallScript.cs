/*
 * Moves a projectile along a parabola from its spawn point to Target in 1/Speed seconds, with
 * Curve acting as vertical acceleration. A ball flagged IsTarget only traces the path and is
 * destroyed when the flight time ends. Any other ball, on entering a trigger, is destroyed, spawns
 * the Explosion prefab and starts StartEngomme on enemies within SplashRadius, chosen by their
 * EnemyController type.
 */
using UnityEngine;


public class BallScript : MonoBehaviour {
	// variables
	GameObject explosion;
	Vector3 target;
	float splashRadius;
	float speed;
	float curve;
	bool isTarget;
	bool alreadyCollide;
	// variables curve
	Vector3 startPosition;
	Vector3 targetPosition;
	float vx;
	float v0y;
	float vy;	
	float vz;	
	Vector3 currentPosition;	
	float deltaTime;	
	float timeMovement;
	
	// Accesseur
	public GameObject Explosion
	{
		get {return explosion;}
		set {explosion = value;}
	}
	public Vector3 Target
	{
		get {return target;}
		set {target = value;}
	}
	public float SplashRadius
	{
		get {return splashRadius;}
		set {splashRadius = value;}
	}
	public float Speed
	{
		get {return speed;}
		set {speed = value;}
	}
	public float Curve
	{
		get {return curve;}
		set {curve = value;}
	}
	public bool IsTarget
	{
		get {return isTarget;}
		set {isTarget = value;}
	}
	
	void Start () {
		deltaTime = 0.000F;
		// Negated so that a positive Curve pulls the ball downward, like gravity.
		curve *= -1;
		
		startPosition = this.transform.position;
		targetPosition = target;
		
		timeMovement = 1/speed;
		vx = (targetPosition.x - startPosition.x)/timeMovement;
		vz = (targetPosition.z - startPosition.z)/timeMovement;
		// Solves y = y0 + v0y·t + ½·curve·t² for the target height at timeMovement; Speed 0.5
		// gives t = 2 s, and a level target with curve -10 gives v0y = 10.
		v0y = (targetPosition.y - startPosition.y - 0.5F * curve * (timeMovement * timeMovement)) / timeMovement;
		
	}
	void FixedUpdate(){
		deltaTime += Time.deltaTime;
		
		// Velocity is taken at the elapsed time and applied per step, so the path follows the
		// parabola only approximately.
		vy = v0y + curve*deltaTime;
		
		this.transform.position = new Vector3(this.transform.position.x + (vx*Time.deltaTime), this.transform.position.y + (vy*Time.deltaTime), this.transform.position.z + (vz*Time.deltaTime));
		
		
		if(deltaTime > timeMovement && isTarget == true)
		{
			Destroy(this.gameObject);
		}
	}
	
	void OnTriggerEnter(Collider c)
	{
		if(isTarget == true) return;
		Destroy(this.gameObject);
		GameObject instancedExplosion = Instantiate(explosion) as GameObject;
		instancedExplosion.transform.position = transform.position;
		
		// Only colliders on the enemy layer are hit by the splash.
		int layerMask = 1 << (int)GlobalEnum.LayerEnum.Ennemy;
		
		// mettre les colliders dans un tableaux
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, splashRadius, layerMask);
		
		
		foreach(Collider co in hitColliders)
		{
			GameObject enemyObject = co.gameObject.transform.parent.gameObject;
			Debug.Log(enemyObject.name);
			// on va checker différent type d'enemi ici
			EnemyController.TypeEnnemi ennemi = enemyObject.GetComponent<EnemyController>().type;
			switch(ennemi)
			{
			
			case EnemyController.TypeEnnemi.Bouncer:
				break;
				
			case EnemyController.TypeEnnemi.Patrouilleur:
				enemyObject.GetComponent<EnnemiPatrouilleur>().StartCoroutine("StartEngomme");
				break;
				
			case EnemyController.TypeEnnemi.Tourelle:
				enemyObject.GetComponent<EnnemiTireur>().StartCoroutine("StartEngomme");
				break;				
			}
			
		}
		

	}
	
}
