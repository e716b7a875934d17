/*
 * Starts the intro at the set volume, then after 25 seconds mutes it and starts the second layer
 * at that volume.
 */
using UnityEngine;
using System.Collections;

public class Lvl1_ennemy : MonoBehaviour {
	public AudioSource Intro;
	public AudioSource Layer2;
	public float volume;
	// Use this for initialization
	void Start () {
		// Both stay muted until the coroutine sets levels.
		Intro.volume = 0;
		Layer2.volume = 0;
		StartCoroutine(Musique_cycle());
		
	}
	
	IEnumerator Musique_cycle()
	{
		Intro.volume = volume;
		Layer2.volume = 0;
		Intro.Play();
		yield return new WaitForSeconds(25);
		Layer2.volume = volume;
		Intro.volume = 0;
		Layer2.Play();
	}
}
