/*
 * Switches a melee patroller between Passif and Aggressif. The SwitchState coroutine decides once
 * per frame from the detection zone, sight and whether the player is dead, and Update acts on the
 * current state. Passif walks the target waypoints in a loop. Aggressif chases the player; inside
 * the stop zone it freezes the agent, turns toward the player and calls Hit. The Animator
 * parameters speed and frapper are set each frame from the agent's velocity and the strike flag.
 */
using UnityEngine;
using System.Collections;

public class EnnemiPatrouilleur2 : MonoBehaviour
{
	
	private Animator anim;	
	
	private EnemySight vision;
	private GameObject player;
	private NavMeshAgent agent;
	private DetectCollision detectCollision;
	
	public ZoneDetection zone;
	public ZoneDetection zoneStop;
	public ZoneDetection hitBox;
	
	public Transform[] target;
	/// <summary>
	/// Current waypoint. SwitchPassif resets it to the nearest one.
	/// </summary>
	private int iterator;
	
	public State currentState;
	bool frapper = false;
	
	public float marcheSpeed = 2.5f;
	public float courSpeed = 6.0f;
	public float rotationAttackSpeed = 6.0f;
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
				agent.SetDestination(target[iterator].position);
				// With target.Length 4, reaching waypoint 3 sets iterator back to 0.
				if(Vector3.Distance(this.transform.position, target[iterator].position) < distanceBeforeSwitchingPatrol)
				{
					iterator++;
					if(iterator > target.Length-1)
					{
						iterator = 0;
					}
				}
				break;
			
			case State.Aggressif :	if(zoneStop.joueurDansZone)
			                    		{
											
			                    			// The agent keeps planning but no longer drives
			                    			// position or rotation, so the manual turn below is
			                    			// not overridden.
			                    			agent.updatePosition = false;
											agent.updateRotation = false;
											
			                    			// RotateTowards turns at most step radians per frame:
			                    			// at 6 rad/s with 0.02 s frames, that is 0.12 rad.
			                    			float step = rotationAttackSpeed * Time.deltaTime;
											Vector3 nouvelleDirection = Vector3.RotateTowards(transform.forward, player.transform.position - transform.position, step, 0.0f);
											transform.rotation = Quaternion.LookRotation(nouvelleDirection);
											// Clears the x tilt so the enemy stays upright when
											// the player is higher or lower.
											transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, transform.eulerAngles.z);
											this.frapper=true;
											// Hit is called on every frame spent in the stop zone,
											// and it damages only while the player is in the hit
											// box.
											this.Hit();
											
										}
										else
										{
											frapper=false;
											agent.updatePosition = true;
											agent.updateRotation = true;
											
											agent.SetDestination(player.transform.position);
										}
				
				
				
				break;
		}
		
		
		anim.SetFloat("speed", agent.velocity.magnitude);		
		anim.SetBool("frapper",frapper);
	}
	
	public void Hit()
	{
		if(hitBox.joueurDansZone)
		{
			detectCollision.hit();
		}
		
	}
	
	IEnumerator SwitchState()
	{
		while(true)
		{
			if(zone.joueurDansZone && !detectCollision.isHeDead())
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
			
			// The state is checked again at the end of every frame.
			yield return new WaitForEndOfFrame();
		}
	}
	
	void SwitchAggressif()
	{
		// The guard limits the speed change to the moment of switching.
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
			agent.updateRotation = true;
			
			
			// Picks the waypoint nearest to the enemy, so the patrol resumes from there instead of
			// the old index. For example, distances 8, 3 and 5 select index 1.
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
	
	public void PatrouilleurMarchePied()
	{
		
	}
	
	public enum State
	{
		Passif,
		Aggressif,
		
	}
}
