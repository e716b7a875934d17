/*
 * Copies the Igogor object's position, but not its rotation, onto this object every frame.
 */
using UnityEngine;

public class FollowIgogor : MonoBehaviour {

	//Détection du joueur.
	public GameObject Igogor;
	
	void Update () {

		transform.position = Igogor.transform.position;
	}
}
