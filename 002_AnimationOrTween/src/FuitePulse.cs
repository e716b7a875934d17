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
			audio.volume = 1;
			if(GetComponent<Sound_randomizer>() != null){
				soundRandomizer = GetComponent<Sound_randomizer>();
				// The sound loop starts on every call, so repeated calls can run several loops at
				// once.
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
			
			// This waits one frame only, then falls through to play again.
			if(audio.isPlaying)
				yield return new WaitForEndOfFrame();
			
			
			soundRandomizer.playsounds();
			yield return new WaitForEndOfFrame();
		}	
	}

}
