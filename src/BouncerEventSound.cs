/*
 * Plays one clip per animation event on this object's single audio source; each call swaps the
 * clip and restarts playback, which cuts off whatever was playing.
 */
using UnityEngine;

public class BouncerEventSound : MonoBehaviour {
public AudioClip frappesol;
public AudioClip frappechest;
public AudioClip marchepoings;
public AudioClip marchepied;
public AudioClip scratching;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	public void BouncerIdlescratching()
	{
	audio.clip = scratching;
	audio.Play ();
	}
	
	public void Hit()
	{
	audio.clip = frappesol;
	audio.Play ();
	}
	public void BouncerSurprisedChesthit()
	{
	audio.clip = frappechest;
	audio.Play ();
	}
	public void BouncerSurprisedground()
	{
	audio.clip = marchepoings;
	audio.Play ();
	}
	/// <summary>
	/// Uses the same clip as BouncerSurprisedground.
	/// </summary>
	public void BouncerHandwalk()
	{
	audio.clip = marchepoings;
	audio.Play ();
	}
	public void BouncerFeetwalk()
	{
	audio.clip = marchepied;
	audio.Play ();
	}
}
