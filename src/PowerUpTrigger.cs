/*
 * When the player enters, sets the AreaAttempt animator flag and plays the sound. Effects then
 * fire 0.2 s apart: firework and light first, then sparkles and the light wall.
 */
using UnityEngine;
using System.Collections;

public class PowerUpTrigger : MonoBehaviour {

	public GameObject PowUpObject;
	public ParticleEmitter FireWork;
	public GameObject SparkleRising;
	public GameObject LightWall;
	public GameObject Light;


	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") {			
			PowUpObject.GetComponent<Animator>().SetBool("AreaAttempt", true);
			audio.Play();
			StartCoroutine("StartParticle");
		}
	}

	IEnumerator StartParticle(){
		yield return new WaitForSeconds(0.2f);
		FireWork.Emit();
		Light.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		SparkleRising.SetActive(true);
		LightWall.particleSystem.Play();
	}
}
