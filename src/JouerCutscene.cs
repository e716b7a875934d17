using UnityEngine;
using System.Collections;

/// <summary>
/// Jouer and Update both use audio, so this object needs an AudioSource.
/// </summary>
[RequireComponent (typeof (AudioSource))]
public class JouerCutscene : MonoBehaviour
{
	public MovieTexture Cutscene;
	private MovieTexture Movie;
	public int NiveauALoader;
	public AudioSource shine;
	
	void Start()
	{
		StartCoroutine("Jouer");
	}

	IEnumerator Jouer() 
	{
		print("yolo");
		// The movie comes from this object's material texture, not from the Cutscene field.
		Movie = renderer.material.mainTexture as MovieTexture;
		
		// Play Movie and Audio together to sync 
		audio.Play();
		Movie.Play();
		print(Movie.isPlaying);
		// The audio clip's length decides when the next level loads.
		yield return new WaitForSeconds(audio.clip.length);
		print("yolo");
		Movie.Stop();
		audio.Stop();
		Application.LoadLevel(NiveauALoader);// to exit 

		yield return null;
	}
	
	//to skip the cutscene
	void Update()
	{
		if (Input.GetButtonDown("Retour") || Input.GetKeyDown("joystick button 1"))
		{
			// Stopping by name works only because Start launched the coroutine with the same
			// string.
			StopCoroutine("Jouer"); // to stop the coroutine which plays the video

			Movie = renderer.material.mainTexture as MovieTexture;
			Movie.Stop();
			audio.Stop();
			Application.LoadLevel(NiveauALoader);// to exit
		}
	}
	
	IEnumerator shinetimer() 
	{
		yield return new WaitForSeconds(21);
		shine.Play();
		yield return null;
	}
}
