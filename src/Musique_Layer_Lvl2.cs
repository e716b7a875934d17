using UnityEngine;

public class Musique_Layer_Lvl2 : MonoBehaviour {
	public AudioSource[] sounds;
	public AudioSource Layer1;
	public AudioSource Layer2;
	public AudioSource Layer3;
	public AudioSource Layer4;
	public AudioSource Layer5;
	public AudioSource Layer6;
public float volumemusic;
	// Use this for initialization
	void Start () {
		
// These volumes go to the inspector-assigned sources, before the fields are overwritten below.
Layer1.volume = volumemusic;
Layer2.volume = 0;
Layer3.volume = 0;
Layer4.volume = 0;
Layer5.volume = 0;
Layer6.volume = 0;
		//sources assignation
		sounds = GetComponents<AudioSource>();
		// Layers map to AudioSources in component order, so this object needs at least six.
		Layer1 = sounds[0];
		Layer2 = sounds[1];
		Layer3 = sounds[2];
		Layer4 = sounds[3];
		Layer5 = sounds[4];
		Layer6 = sounds[5];
		
		
		// All layers start together; the ones not yet wanted play at volume zero.
		Layer1.Play();
		Layer2.Play();
		Layer3.Play();
		Layer4.Play();
		Layer5.Play();
		Layer6.Play();
	}
	
	
	public void MusiquePlay(string nomTrigger)
	{
		// Trigger names are matched exactly, and any other name changes nothing. A layer that
		// still plays is not restarted, so it stays in step with the others.
		if (nomTrigger == "Arbre")
		{
			if(!Layer2.isPlaying) Layer2.Play();
			if(!Layer3.isPlaying) Layer3.Play();
			Layer2.volume = volumemusic;
			Layer3.volume = volumemusic;
			Layer1.volume = 0;
		}
		if (nomTrigger == "Ground")
		{
			if(!Layer4.isPlaying) Layer4.Play();
			Layer4.volume = volumemusic;
			if(!Layer5.isPlaying) Layer5.Play();
			Layer5.volume = volumemusic;
		}
		if (nomTrigger == "Interior")
		{
			if(!Layer6.isPlaying) Layer6.Play();
			Layer2.volume = 0;
			Layer3.volume = 0;
			Layer6.volume = volumemusic;
		}
	}
	
}
