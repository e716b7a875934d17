/*
 * Drives a melee enemy with a NavMeshAgent through the Idle, Marche and Frapper states, using
 * three trigger zones and its sight of the player. Update picks the state each frame. Walking
 * starts when the player is in the outer zone and visible, and striking starts in the stop zone.
 * Idle sends the agent back to its spawn point. Animator booleans come from the agent's speed and
 * the strike state. Hit damages the player only while they are inside the hit box.
 */
using UnityEngine;

public class EnnemiBouncer : MonoBehaviour
{
	
	private Animator anim;	
	
	public GameObject bouncer;
	private GameObject player;
	private EnemySight vision;
	private Vector3 target;
	
	private NavMeshAgent agent;
	public ZoneDetection zone;
	public ZoneDetection zoneStop;
	public ZoneDetection hitBox;
	
	private DetectCollision detectCollision;
	private int frapperState = Animator.StringToHash ("baseLayer.Frapper");
	AnimatorStateInfo baseLayerCurrentState;
	
	public State currentState;
	bool isIdle = true;
	bool marche = true;
	bool frapper = true;
	
	public float speed = 6f;
	bool frappe = false;
	
	void Start ()
	{
		// The spawn position is where StartIdle sends the agent back.
		target = this.transform.position;
		player = GameObject.FindGameObjectWithTag("Player");
		agent = bouncer.GetComponent<NavMeshAgent>();
		vision = bouncer.GetComponent<EnemySight>();
		anim = bouncer.GetComponent<Animator>();
		detectCollision = player.GetComponent<DetectCollision>();
		StartIdle();
	}
	
	
	void Update ()
	{
		
		if(zone.joueurDansZone && !detectCollision.isHeDead())
		{
			if(vision.joueurVisible && currentState != State.Marche)
			{
				StartMarcher();
			}
			
			if(currentState == State.Marche)
			{
				Marche();
				
			}
			// A strike is checked again each frame, also while the player is out of sight.
			else if(currentState == State.Frapper)
			{
				Frapper();
			}
		}
		else
		{
			StartIdle();
		}
		
		// While striking, the agent keeps planning but no longer moves the transform.
		agent.updatePosition = (currentState == State.Marche || currentState == State.Idle);
			
		// At this point frapper still holds last frame's value, so Idle and Marche follow the
		// strike state one frame late. Speeds under 2 count as standing: at 1.5 Idle is true, and
		// at 2.5 Marche is true.
		isIdle = ( agent.velocity.magnitude < 2f && !frapper);		
		marche = ( agent.velocity.magnitude >= 2f && !frapper);
		frapper = (currentState == State.Frapper);
		
		anim.SetBool("Idle", isIdle);
		anim.SetBool("Marche", marche);
		anim.SetBool("Frapper", frapper);
	}
	
	void StartMarcher()
	{
		agent.speed = this.speed;
		currentState = State.Marche;
	}
	  
	void StartIdle()
	{
		agent.speed = this.speed;
		currentState = State.Idle;
		agent.SetDestination(target);
	}
	
	
	/// <summary>
	/// Stays in Frapper while the player is in the stop zone. Once the player is out of it, the
	/// enemy walks if the player is still in the outer zone and goes idle otherwise.
	/// </summary>
	void Frapper()
	{
		currentState = State.Frapper;
		if(!zoneStop.joueurDansZone)
		{
			if(zone.joueurDansZone)
				StartMarcher();
			else
				StartIdle();
		}
		
	}
	
	void Marche()
	{
		if(zoneStop.joueurDansZone)
			Frapper ();
		else
			agent.SetDestination(player.transform.position);
	}
	
	public void BouncerIdlescratching()
	{
		
	}
	
	public void BouncerHandwalk()
	{
		
	}
	
	public void BouncerFeetwalk()
	{
		
	}
	
	
	
	
	public void Hit()
	{
		if(hitBox.joueurDansZone)
		{
			detectCollision.hit();
		}
		
		
	}
	
	public enum State
	{
		Idle,
		Surpris,
		Marche,
		Distrait,
		Engomme,
		Anticipation,
		Frapper,
		
		
	}
}
