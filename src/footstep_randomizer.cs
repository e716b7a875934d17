/*
 * Remembers the surface from the tag of the last trigger entered among Rock, Wood and Metal, and
 * footstep plays a random one-shot clip from that surface's array.
 */
using UnityEngine;

public class footstep_randomizer : MonoBehaviour {
	public AudioClip[] RockSounds;
	public AudioClip[] WoodSounds;
	public AudioClip[] MetalSounds;
	public bool rockground;
	public bool woodground;
	public bool metalground;
 	
	/// <summary>
	/// Each matching tag sets its flag and clears the other two, so after a match just one is true;
	/// other tags leave the current surface unchanged.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{

		if (collider.gameObject.tag == "Rock")
		{
			rockground = true;
			woodground = false;
			metalground = false;
		}
		
		if (collider.gameObject.tag == "Wood")
		{
			woodground = true;
			metalground = false;
			rockground = false;
		}
		
		if (collider.gameObject.tag == "Metal")
		{
			metalground = true;
			rockground = false;
			woodground = false;
		}

	}
	
	/// <summary>
	/// With no flag set, nothing plays.
	/// </summary>
	public void footstep()
	{
	if (rockground)
	{
	playsoundsRock();
	}
	else if (woodground)
	{
	playsoundsWood();
	}
	else if (metalground)
	{
	playsoundsMetal();
	}
	else
	{
	return;
	}
	}

	public void playsoundsRock()
	{
		audio.clip = RockSounds[Random.Range(0, RockSounds.Length)];
		audio.PlayOneShot(audio.clip);
		print(audio.clip.name);
	}
	
	public void playsoundsWood()
	{
		audio.clip = WoodSounds[Random.Range(0, WoodSounds.Length)];
		audio.PlayOneShot(audio.clip);
		print(audio.clip.name);
	}
	
		public void playsoundsMetal()
	{
		audio.clip = MetalSounds[Random.Range(0, MetalSounds.Length)];
		audio.PlayOneShot(audio.clip);
		print(audio.clip.name);
	}
	
}
