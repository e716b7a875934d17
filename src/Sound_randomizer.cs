/*
 * Plays one random entry of sounds as a one-shot; the integer Random.Range excludes its upper
 * bound.
 */
using UnityEngine;

public class Sound_randomizer : MonoBehaviour {
	public AudioClip[] sounds;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void playsounds()
	{
		audio.clip = sounds[Random.Range(0, sounds.Length)];
		audio.PlayOneShot(audio.clip);
	}
}
