/*
 * Plays the first layer at the set volume; once the trigger object's Overload reports isOverload,
 * raises the second layer to that volume after waitforoverload seconds.
 */
using UnityEngine;
using System.Collections;

public class Musique_lvl3_1 : MonoBehaviour {
	public AudioSource Layer1;
	public AudioSource Layer2;
	public float volume;
	public GameObject trigger;
	public float waitforoverload = 5f;
	// Use this for initialization
	void Start () {
		Layer1.volume = volume;
		Layer2.volume = 0;
		StartCoroutine("checktrigger");
	}
	
	IEnumerator checktrigger () {
		
		// Polls every frame.
		while(true)
		{
			if(trigger.GetComponent<Overload>().isOverload)
			{
				yield return new WaitForSeconds(waitforoverload);
				Layer2.volume = volume;
				yield return null;
			}
			yield return null;
		}
	}
}
