/*
 * Plays the character's event sounds on one audio source; all calls but Zack_vol turn looping off
 * and restart playback with a new clip, cutting off the previous one, and the paper calls pick
 * randomly.
 */
using UnityEngine;

public class ZackEventSound : MonoBehaviour {
public AudioClip death;
public AudioClip idle;
public AudioClip vol;
public AudioClip jump;
public AudioClip landing;
public AudioClip[] ramassage_papier;
public AudioClip[] utiliser_papier;
	
	// Use this for initialization
	void Start () 
	{
		audio.loop = false;
	}
	
	
	public void Zack_idle()
	{
		audio.loop = false;
		audio.clip = idle;
		audio.Play();
	}	

	public void Zack_vol()
	{
		// Starts the flight clip only when the source is idle, so repeated calls never cut into a
		// playing sound.
		if (!audio.isPlaying)
		{
		audio.clip = vol;
		audio.Play();
		}
	}
	public void Zack_jump()
	{
		audio.loop = false;
		audio.clip = jump;
		audio.Play();
	}
	public void Zack_landing()
	{
		audio.loop = false;
		audio.clip = landing;
		audio.Play();
	}
	public void Zack_ramassage_papier()
	{
		audio.loop = false;
		audio.clip = ramassage_papier[Random.Range(0,ramassage_papier.Length)];
		audio.Play();
	}
	public void Zack_utiliser_papier()
	{
		audio.loop = false;
		audio.clip = utiliser_papier[Random.Range(0,utiliser_papier.Length)];
		audio.Play();
	}
	public void Zack_death()
	{
		audio.loop = false;
		audio.clip = death;
		audio.Play();
	}
}
