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
		      // While a sound plays this waits one extra frame, then a new pick is played anyway.
		      if(audio.isPlaying)
				{
				yield return new WaitForEndOfFrame();
				}
		      soundRandomizer.playsounds();
		      yield return new WaitForEndOfFrame();
		    }
	}
}
