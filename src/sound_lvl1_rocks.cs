using UnityEngine;
using System.Collections;

public class sound_lvl1_rocks : MonoBehaviour
{
	private Sound_randomizer soundRandomizer;

	// Use this for initialization
	void Start ()
	{
		// Without a Sound_randomizer on this object the loop never starts.
		if (GetComponent<Sound_randomizer>() != null)
		{
			soundRandomizer = GetComponent<Sound_randomizer>();
			StartCoroutine("soundLoop");
		}
	}
	
	IEnumerator soundLoop()
  	{
		    while (true)
		    {
		      // Waits for the playing sound to end before the next pick.
		      while(audio.isPlaying)
				{
				yield return new WaitForEndOfFrame();
				}
		      soundRandomizer.playsounds();
		      yield return new WaitForEndOfFrame();
		    }
	}
}
