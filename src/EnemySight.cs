/*
 * Tracks whether the player is inside this object's trigger and, while they are, whether a clear
 * line of sight reaches them. Trigger events set joueurDansZone. The CheckForPlayer coroutine,
 * started in Start, raycasts every intervalRayCast seconds and writes joueurVisible from the
 * result. The DetectCollision.OnDead event clears joueurDansZone, so the next check also clears
 * visibility.
 */
using UnityEngine;
using System.Collections;

public class EnemySight : MonoBehaviour {
	
	public bool joueurVisible;
	public bool joueurDansZone;
	[HideInInspector]public GameObject player;
	[HideInInspector]public Transform playerSightPosition;
	public Transform ennemyEyesPosition;
	public float intervalRayCast = 0.4f;
	RaycastHit hit;
	Vector3 direction;
	
	int layerMask = (1 << (int)GlobalEnum.LayerEnum.Ennemy) | (1 << (int)GlobalEnum.LayerEnum.Delimitation);
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		playerSightPosition = GameObject.FindGameObjectWithTag("playerSightPosition").transform;
		StartCoroutine("CheckForPlayer");
		// The initializer lists the Ennemy and Delimitation layers; inverting the mask makes the
		// ray ignore those two and hit every other layer.
		layerMask = ~layerMask;
		DetectCollision.OnDead+=playerDead;
	}
	
	void OnDestroy () {
		DetectCollision.OnDead-=playerDead;
	}
	
	void playerDead(){
		joueurDansZone = false;
	}
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject == player)
		{				
			joueurDansZone = true;
		}
	}
	void OnTriggerExit(Collider other){
		if(other.gameObject == player)
		{			
			joueurVisible = false;
			joueurDansZone = false;
		}
	}
	
	IEnumerator CheckForPlayer(){
		while(true)
		{
			if(joueurDansZone)
			{
					Debug.DrawRay(ennemyEyesPosition.position, playerSightPosition.position - ennemyEyesPosition.position);
					direction = playerSightPosition.position - ennemyEyesPosition.position;
					// The ray stops at the distance to playerSightPosition; if it hits nothing,
					// joueurVisible keeps its last value.
					if(Physics.Raycast(ennemyEyesPosition.position, Vector3.Normalize(direction), out hit, direction.magnitude, layerMask))
					{
						
						if(hit.collider.gameObject == player)
						{
							joueurVisible = true;
						}
						else
						{
							joueurVisible = false;
						}
					}
			}
			else
			{
				joueurVisible = false;
			}
			yield return new WaitForSeconds(intervalRayCast);
		}
	}
}
