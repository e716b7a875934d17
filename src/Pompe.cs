using UnityEngine;
using System.Collections;

public class Pompe : MonoBehaviour
{
	/// <summary>
	/// Start offset of the pump animation, as a normalized time.
	/// </summary>
	public float decal_0et0_5;

	//Vitesse de la pompe
	public float vitesse = 1;

	//Référence à l'object sonoreSR
	private Sound_randomizer soundRandomizer;

    void Start ()
    {

		//Position de depart de l'animation de la pompe)
        animation["Pompe"].normalizedTime = decal_0et0_5;

        //Lance l'animation de la pompe
        animation.Play("Pompe");

		//Permet de gérer la vitesse de la pompe
		animation["Pompe"].speed = vitesse;

		//Bruitage vitesse normale
		if(GetComponent<Sound_randomizer>() != null){
			soundRandomizer = GetComponent<Sound_randomizer>();
			StartCoroutine("soundLoop");
		}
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
