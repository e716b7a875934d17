using UnityEngine;

public class triggertrappe : MonoBehaviour {
	
	public GameObject trappe;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider col){
		// Any collider triggers the trapdoor, not only the player.
		trappe.animation.Play();
	}
}
