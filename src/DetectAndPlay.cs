/*
 * Component with two Inspector GameObject fields and an empty trigger callback.
 */
using UnityEngine;

public class DetectAndPlay : MonoBehaviour {
	public GameObject Porte;
	public GameObject LNL;

	void OnTriggerEnter(Collider col)
	{

	}

}
