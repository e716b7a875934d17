/*
 * Cycles two trap platforms between a "Fall" and a "Recover" animation, both at speed fSpeed.
 * timeToFall waits, switches the animation and restarts itself. soundLoop plays a random sound
 * while the left trap's current animation runs and no other sound is playing.
 */
using UnityEngine;
using System.Collections;

public class PlateformeTombante : MonoBehaviour {
	
	public float fTime;
	public float fSpeed;
	string sAnim;
	bool bTrap = true;
	
	GameObject TrapL;
	GameObject TrapR;
	
	//Référence à l'object sonoreSR
	private Sound_randomizer soundRandomizer;
	
	void Start () {
		
		//  Recuperation object Left + Right
		TrapL = transform.GetChild(1).GetChild(0).gameObject;
		TrapR = transform.GetChild(0).GetChild(0).gameObject;
		
		//  On met le jeu en mode "Can recover"
		TrapL.animation.Play("Recover");
		TrapR.animation.Play("Recover");
		//  On lance la coroutine de chute
		StartCoroutine (timeToFall());

		//Bruitage vitesse normale
		if(GetComponent<Sound_randomizer>() != null){
			soundRandomizer = GetComponent<Sound_randomizer>();
			StartCoroutine("soundLoop");
		}

	}

	IEnumerator timeToFall () {
		
		// With fTime = 4, the traps fall at 4 s, recover at 6 s and fall again at 10 s. The waits
		// count from when each animation starts.
		if(bTrap)
			yield return new WaitForSeconds (fTime);
		else
			yield return new WaitForSeconds (fTime/2.0f);

		bTrap = !bTrap;
		
		if(!bTrap)
		{
			sAnim = "Fall";
		}
		else
		{
			sAnim = "Recover";
		}

		TrapL.animation[sAnim].speed = fSpeed;
		TrapR.animation[sAnim].speed = fSpeed;
		
		TrapL.animation.Play(sAnim);
		TrapR.animation.Play(sAnim);
		
		StartCoroutine (timeToFall());

	}

	IEnumerator soundLoop(){
		while(true){
			
			while(audio.isPlaying)
				yield return new WaitForEndOfFrame();
			
			if (!TrapL.animation.IsPlaying(sAnim))
				yield return new WaitForEndOfFrame();

			else{				
				soundRandomizer.playsounds();
				yield return new WaitForEndOfFrame();
			}
		}	
	}
}
