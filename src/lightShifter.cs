/*
 * When any collider enters the trigger, fades the allume lights up from zero to their stored
 * intensities. It also fades the ferme lights to zero and then disables them. Start records each
 * light's intensity before disabling the allume lights.
 */
using UnityEngine;
using System.Collections;

public class lightShifter : MonoBehaviour {
	
	public Light[] allume;
	public Light[] ferme;
	
	private float[] allumeIntensity;
	private float[] fermeIntensity;
	public float speedFade = 0.2f;
	
	// Use this for initialization
	void Start () {
		// Each stored intensity shares its index with its light, so the arrays stay in step only
		// if the light arrays are not resized after Start.
		allumeIntensity = new float[allume.Length];
		fermeIntensity = new float[ferme.Length];
		
		for(int i=0 ; i<allume.Length ; i++){
			allumeIntensity[i] = allume[i].intensity;
			allume[i].enabled = false;
		}
		
		for(int i=0 ; i<ferme.Length ; i++){
			fermeIntensity[i] = ferme[i].intensity;
		}
	}
	
	void OnTriggerEnter(Collider col){
		

			for(int i=0 ; i<allume.Length ; i++){
				allume[i].enabled = true;
				StartCoroutine(allumeLumiere(allume[i], allumeIntensity[i]));
			}	
			
			for(int i=0 ; i<ferme.Length ; i++){
				StartCoroutine(fermeLumiere(ferme[i], fermeIntensity[i]));
			}
	
		}
	
	IEnumerator allumeLumiere(Light light, float startIntensity){
		float currentPercent = 0;
		
		while(currentPercent < 1){
			// speedFade is the fraction gained per second: at 0.2, a full fade takes about 5
			// seconds.
			currentPercent += speedFade * Time.deltaTime;
			
			if(currentPercent<1){
				light.intensity = currentPercent*startIntensity;
			}
			
			yield return new WaitForFixedUpdate();
		}
		
		// The loop skips the step that would reach 1, so this line sets the exact original
		// intensity.
		light.intensity = startIntensity;
		
		
	}
	
	IEnumerator fermeLumiere(Light light, float startIntensity){
		float currentPercent = 1;
		
		while(currentPercent > 0){
			currentPercent -= speedFade * Time.deltaTime;
			
			if(currentPercent>0){
				light.intensity = currentPercent*startIntensity;
			}
			
			yield return new WaitForFixedUpdate();
		}
		
		// The fade ends at exactly zero before the light is switched off.
		light.intensity = 0;
		
		light.enabled = false;
		
		
	}
	
}
