/*
 * Moves an enemy between the Passif and Aggressif states. SwitchState checks once per frame
 * whether the player is alive and visible. Update then either walks the target waypoints in a loop
 * or sends the agent toward the player. No trigger zone takes part: only sight and the player's
 * death decide the state.
 */
using UnityEngine;
using System.Collections;

public class Igogor : MonoBehaviour
{
	
	private Animator anim;	
	
	private EnemySight vision;
	private GameObject player;
	private NavMeshAgent agent;
	private DetectCollision detectCollision;
	
	public Transform[] target;
	private int iterator;
	
	public State currentState;
	bool frapper = false;
	
	public float marcheSpeed = 2.5f;
	public float courSpeed = 6.0f;
	public float distanceBeforeSwitchingPatrol = 0.5f;
	
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		agent = GetComponent<NavMeshAgent>();
		vision = GetComponent<EnemySight>();
		anim = GetComponent<Animator>();
		detectCollision = player.GetComponent<DetectCollision>();
		StartCoroutine("SwitchState");
		agent.speed = marcheSpeed;
	}
	
	void Update ()
	{
		switch (currentState)
		{
			case State.Passif :
				// The destination is set again every frame. The index advances once the enemy is
				// within distanceBeforeSwitchingPatrol (0.5 m by default) of the waypoint.
				agent.SetDestination(target[iterator].position);
				if(Vector3.Distance(this.transform.position, target[iterator].position) < distanceBeforeSwitchingPatrol)
				{
					iterator++;
					if(iterator > target.Length-1)
					{
						iterator = 0;
					}
				}
				break;
			
			case State.Aggressif :
				// Position updates are switched back on during every frame of the chase.
				agent.updatePosition = true;
				agent.SetDestination(player.transform.position);
				break;
		}
	}
	
	IEnumerator SwitchState()
	{
		while(true)
		{
			if(!detectCollision.isHeDead())
			{
				if(vision.joueurVisible)
				{
					this.SwitchAggressif();
				}
				else
				{
					this.SwitchPassif();
				}
			}
			else
			{
				this.SwitchPassif();	
			}
			
			// The check runs once per frame, at the end of the frame after Update.
			yield return new WaitForEndOfFrame();
		}
	}
	
	void SwitchAggressif()
	{
		if(currentState != State.Aggressif)
		{
			currentState = State.Aggressif;
			agent.speed = courSpeed;
			
		}
	}
	
	void SwitchPassif()
	{
		if(currentState != State.Passif)
		{
			currentState = State.Passif;
			this.agent.speed = marcheSpeed;
			this.frapper = false;
			agent.updatePosition = true;
			
			
			// On returning to the patrol, it starts from the nearest waypoint: for distances 4, 9
			// and 2 it picks index 2.
			float minimum =  Mathf.Infinity;
			
			for(int i = 0; i < target.Length; i++)
			{
				if(Vector3.Distance(target[i].position, this.transform.position) < minimum)
				{
					iterator = i;
					minimum = Vector3.Distance(target[i].position, this.transform.position);
				}
				
			}
		}
	}
		
	
	public enum State
	{
		Passif,
		Aggressif,
		
	}
}
