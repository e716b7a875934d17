/*
 * Controls a turret enemy with the states Idle, Pivoter, Distrait and Engomme. When sight reports
 * the player, the turret aims at the player each frame and shooting starts through EnemyShooting.
 * When sight is lost, StartIdle stops shooting, resets the rotation and starts the Idle sweep
 * coroutine. Distrait and Engomme are timed coroutines; while they run Update does nothing, and
 * they end in Idle. Animator booleans follow the current state.
 */
using UnityEngine;
using System.Collections;

public class EnnemiTireur : MonoBehaviour {
	
	public float angleRotation;
	private Animator anim;
	public GameObject tourelle;
	public EnemySight vision;
	public GameObject player;
	public GameObject grenade;
	private State currentState;
	
	private EnemyShooting tirer;
	
	public float secondesDistrait = 2f;
	
	public float secondesEngomme = 3f;	
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		grenade = GameObject.FindGameObjectWithTag("Grenade");
		vision = tourelle.GetComponent<EnemySight>();
		tirer = GetComponent<EnemyShooting>();
		anim = tourelle.GetComponent<Animator>();
		StartIdle();
	}
	
	void Update () {
		
		
		if(currentState != State.Engomme && currentState != State.Distrait)
		{
			if(vision.joueurVisible)
			{
				Pivoter();
				
				if(currentState != State.Pivoter)
				{
					StartPivoter();
				}
			}
			else
			{
				if(currentState != State.Idle)
				{
					StartIdle();
				}
				
			}
		}
	}
	
	void StartPivoter()
	{
		StopIdle();
		
		currentState = State.Pivoter;
		anim.SetBool("Pivoter", true);
		tirer.StartShooting();
	}
	
	void StopPivoter()
	{
		tirer.StopShooting();
		anim.SetBool("Pivoter", false);
	}
	
	IEnumerator StartDistrait()
	{
		StopIdle();
		StopPivoter();
		currentState = State.Distrait;
		anim.SetBool("Distrait", true);
		
		// Lasts twice as long when the player isn't visible: 2 s by default, 4 s out of sight.
		float secondes = secondesDistrait;
		if(!vision.joueurVisible)
		{
			secondes = secondesDistrait*2;
		}
		
		yield return new WaitForSeconds(secondes);
		StartIdle();
	}
	
	void StopDistrait()
	{
		anim.SetBool("Distrait", false);
	}
	
	public IEnumerator StartEngomme()
	{
		StopPivoter();
		StopIdle();
		currentState = State.Engomme;
		anim.SetBool("Engomme", true);
		// Shooting goes on during Engomme; StopEngomme, called from StartIdle, ends it.
		tirer.StartShooting();
		
		yield return new WaitForSeconds(secondesEngomme);
		StartIdle();
	}
	
	void StopEngomme()
	{
		tirer.StopShooting();
		anim.SetBool("Engomme", false);
	}
	
	void StartIdle()
	{
		this.StopEngomme();
		this.StopPivoter();
		this.StopDistrait();
		currentState = State.Idle;
		// Resets the turret to the identity rotation before the sweep starts.
		tourelle.transform.rotation = Quaternion.identity;
		StartCoroutine("Idle");
		anim.SetBool("Idle", true);
	}
	
	void StopIdle()
	{
		anim.SetBool("Idle", false);
		StopCoroutine("Idle");
	}
	
	IEnumerator Idle()
	{
		// The sweep turns 1 degree per frame until angleRotation is reached, then reverses. With
		// angleRotation at 90, it turns 90 degrees one way over 90 frames and then 90 back.
		float angleParcouru = 0;
		float direction = 1;

		while(true)
		{
			if(vision.joueurVisible)
			{
				// Sight ends the sweep from inside the loop; Update then moves the turret into
				// Pivoter.
				this.StopIdle();
				yield break;
			}
			
			while(angleParcouru < angleRotation)
			{
				tourelle.transform.Rotate(new Vector3(0, direction, 0));
				angleParcouru++;
				yield return null;
	    	}
			angleParcouru = 0;
			direction = -direction;
		}
	}
	
	void Pivoter()
	{
		tourelle.transform.LookAt(player.transform.position, Vector3.up);
	}
	
	
	enum State
	{
		Idle,
		Pivoter,
		Distrait,
		Engomme,
		
	}
}
