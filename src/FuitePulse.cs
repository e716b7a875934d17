using UnityEngine;
using System.Collections;

public class FuitePulse : MonoBehaviour {

	//Variable pour bruitage d'ambiance randomisé
	private Sound_randomizer soundRandomizer;

	private bool isActive = false;

	// Use this for initialization
	public void Start () {
		// Leaks start silent and without particles until the overload calls startParticle.
		particleSystem.enableEmission = false;
		if(GetComponent<AudioSource>() != null){
			audio.volume = 0;
		}
	}
	//Function appelé par l'overload
	 public void startParticle(){

		//Double activation-désactivation à cause du overload qui est appelé 2 fois
		isActive = !isActive;
		// Each call flips emission, so two calls return it to its previous state.
		particleSystem.enableEmission = isActive;
		if(GetComponent<AudioSource>() != null){
			audio.volume = isActive ? 1 : 0;
			if(GetComponent<Sound_randomizer>() != null){
				soundRandomizer = GetComponent<Sound_randomizer>();
				// One sound loop at most, and only while the leak is on.
				StopCoroutine("soundLoop");
				if(isActive)
					StartCoroutine("soundLoop");
			}
		}

	}
	IEnumerator startTimer(float timeToWait)
	{
		yield return new WaitForSeconds(timeToWait);

		//Double activation-désactivation à cause du overload qui est appelé 2 fois
		particleSystem.enableEmission = isActive;
		startParticle();
	}
	
	IEnumerator soundLoop(){
		while(true){
			
			// Waits for the playing sound to end before the next pick.
			while(audio.isPlaying)
				yield return new WaitForEndOfFrame();
			
			
			soundRandomizer.playsounds();
			yield return new WaitForEndOfFrame();
		}	
	}

}
