/*
 * Plays the opening or closing clip on this object's audio source, replacing and restarting the
 * current clip.
 */
using UnityEngine;

public class DoorSound : MonoBehaviour 
{
public AudioClip opendoor;
public AudioClip closingdoor;

// Use this for initialization
void Start () 
{
}

	public void opendoorsound()
	{
	audio.clip = opendoor;
	audio.Play ();
	}
	public void closingdoorsound()
	{
	audio.clip = closingdoor;
	audio.Play ();
	}

}
