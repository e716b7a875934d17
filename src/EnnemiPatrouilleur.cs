/*
 * Runs a patrolling enemy as a state machine over a NavMeshAgent. The Idle coroutine walks it
 * through the target waypoints. Sight of the player inside the detection zone switches it to
 * Poursuite, and reaching the hit zone starts an anticipation delay before Frapper. The timed
 * states (Distrait, Engomme, Anticipation and the lost-player wait) are coroutines that end by
 * calling StartIdle or Frapper. While in Engomme, Update does nothing; while in Distrait, it only
 * turns the body toward the plane.
 */
using UnityEngine;
using System.Collections;

public class EnnemiPatrouilleur : MonoBehaviour {
	
	private Animator anim;	
	
	public GameObject patrouilleur;
	public EnemySight vision;
	public GameObject player;
	public GameObject avion;
	public GameObject grenade;
	public Transform[] target;
	/// <summary>
	/// Index into target of the waypoint being walked to. It wraps to 0 after the last one.
	/// </summary>
	public int iterator;
	
	NavMeshAgent agent;
	public ZoneDetection zone;
	public ZoneDetection zoneHit;
	EnemyShooting tirer;
	
	public State currentState;
	
	
	
	public float secondesDistrait = 2.5f;
	
	public float secondesAnticipation = 0.5f;
	
	public float tempsArret = 3.0f;
	
	public float tempsAttente = 5f;
	
	public float secondesEngomme = 3f;	
	public float idleSpeed = 2.5f;
	public float distanceBeforeSwitchingPatrol = 0.5f;
	/// <summary>
	/// True during PerduJoueur's wait and cleared when the wait ends.
	/// </summary>
	bool joueurPerdu;
	
	
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		grenade = GameObject.FindGameObjectWithTag("Grenade");
		agent = patrouilleur.GetComponent<NavMeshAgent>();
		vision = patrouilleur.GetComponent<EnemySight>();
		StartIdle();
	}
	
	void Update ()
	{
		if(currentState != State.Engomme)
		{
		
			if(currentState == State.Distrait)
			{
				Distrait();
			}
			
			
			
			if(currentState != State.Distrait)
			{
				if(zone.joueurDansZone)
				{
					if(vision.joueurVisible && currentState != State.Poursuite)
					{
						StartPoursuite();
					}
					
					if(currentState == State.Poursuite)
					{
						Poursuite();
							
					}
				}
				else
				{
					// Leaving the zone ends only a pursuit; Anticipation and Frapper keep their
					// state.
					if(currentState != State.Idle)
					{
						if(currentState == State.Poursuite)
						{
							StartIdle();
						}
					}
				}
			}
		}
	}
	
	void StartPoursuite()
	{
		StopIdle();
		agent.speed=6f;
		currentState = State.Poursuite;
	}
	
	void StopPoursuite()
	{
		
	}
	
	/// <summary>
	/// Has to be run through StartCoroutine. The state lasts secondesDistrait seconds (2.5 by
	/// default), then the patrol resumes.
	/// </summary>
	IEnumerator StartDistrait()
	{
		StopIdle();
		currentState = State.Distrait;
		
		yield return new WaitForSeconds(secondesDistrait);
		StartIdle();
	}
	
	void StopDistrait()
	{
		
	}
	  
	void StartIdle()
	{
		agent.speed=idleSpeed;
		StopPoursuite();
		StopDistrait();
		StopFrapper();
		// Started by name so that StopIdle can stop it; the running loop is stopped first.
		StopIdle();
		StartCoroutine("Idle");
		currentState = State.Idle;
	}
	
	void StopIdle()
	{
		StopCoroutine("Idle");
	}
	
	IEnumerator Idle()
	{
		// Each pass waits tempsArret seconds before setting the destination and testing the
		// distance. With 3 s and 0.5 m, the patrol advances at most one waypoint per 3 s, even if
		// the enemy arrives earlier.
		while(true)
		{
			yield return new WaitForSeconds(tempsArret);
			agent.SetDestination(target[iterator].position);
			if(Vector3.Distance(patrouilleur.transform.position, target[iterator].position) < distanceBeforeSwitchingPatrol)
			{
				iterator++;
				// With 3 targets, iterator goes 0, 1, 2, then back to 0.
				if(iterator > target.Length-1)
				{
					iterator = 0;
				}
			}
			
			yield return null;
		}
		
		
	}
	
	IEnumerator StartAnticipation()
	{
		StopPoursuite();
		currentState = State.Anticipation;
		
		yield return new WaitForSeconds(secondesAnticipation);
		Frapper();
	}
	
	void StopAnticipation()
	{
		
	}
	
	void Frapper()
	{
		StopAnticipation();
		currentState = State.Frapper;
		// In the hit zone the agent is stopped by setting its speed to 0. Otherwise Frapper hands
		// off to pursuit or to the patrol.
		if(zoneHit.joueurDansZone)
			agent.speed = 0;
		else if(zone.joueurDansZone)
			StartPoursuite();
		else
			StartIdle();
	}
	
	void StopFrapper()
	{
		
	}
	
	void Poursuite()
	{
		if(zoneHit.joueurDansZone)
		{
			StartCoroutine("StartAnticipation");
		}
		else
		{
			if(vision.joueurVisible)
			{
				agent.SetDestination(player.transform.position);
			}
			else if(!joueurPerdu)
			{
				// One wait at a time, not one a frame.
				StartCoroutine("PerduJoueur");
			}
			
		}				
	}
	
	IEnumerator PerduJoueur()
	{
		joueurPerdu = true;
		StopPoursuite();
		
		yield return new WaitForSeconds(tempsAttente);
		
		joueurPerdu = false;
		if(!vision.joueurVisible)
		{
			StartIdle();
		}
		
		
	}
	
	void Distrait()
	{
		// The look target keeps the plane's x and z but takes this object's own y, so the look
		// direction stays level.
		Vector3 avionADistraire = new Vector3(avion.transform.position.x, gameObject.transform.position.y, avion.transform.position.z);
		patrouilleur.transform.LookAt(avionADistraire, Vector3.up);
	}
	
	/// <summary>
	/// Public coroutine for outside callers. While in Engomme, Update skips all logic until
	/// secondesEngomme seconds (3 by default) have passed.
	/// </summary>
	public IEnumerator StartEngomme()
	{
		StopPoursuite();
		StopIdle();
		currentState = State.Engomme;
		
		yield return new WaitForSeconds(secondesEngomme);
		StartIdle();
	}
	
	void StopEngomme()
	{
		
	}
	
	
	
	
	public enum State
	{
		Idle,
		Surpris,
		Poursuite,
		Distrait,
		Engomme,
		Anticipation,
		Frapper,
		
		
	}
}
