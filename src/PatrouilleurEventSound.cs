/*
 * Plays a random walk or attack clip as a one-shot, so steps can overlap; each array must hold at
 * least one clip.
 */
using UnityEngine;

public class PatrouilleurEventSound : MonoBehaviour {
public AudioClip[] marche;
public AudioClip[] attack;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	
	public void PatrouilleurMarchePied()
	{
	audio.clip = marche[Random.Range(0,marche.Length)];
	audio.PlayOneShot(audio.clip);
	}
	
	public void PatrouilleurAttack()
	{
	audio.clip = attack[Random.Range(0,attack.Length)];
	audio.PlayOneShot(audio.clip);
	}
}
