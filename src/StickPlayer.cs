/*
 * Holds any collider tagged Player at height hauteur above this object while it stays in the
 * trigger, leaving x and z free. A yellow gizmo shows that height.
 */
using UnityEngine;

public class StickPlayer : MonoBehaviour {
	
	public float hauteur;
	
	void OnTriggerStay(Collider col){
		if(col.tag == "Player"){
			col.transform.position = new Vector3(col.transform.position.x, transform.position.y + hauteur, col.transform.position.z);
		}
	}
	
	void OnDrawGizmos() {
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireCube(new Vector3(transform.position.x, transform.position.y + hauteur, transform.position.z), 
		                    new Vector3(1, .1f, 1));
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
