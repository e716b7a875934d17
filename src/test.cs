using UnityEngine;

/// <summary>
/// Moves the object forward by the vertical axis at one unit per second, relative to its facing.
/// </summary>
public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		GetComponent<CharacterController>().Move(Time.deltaTime*transform.forward*Input.GetAxis("Vertical"));
	}
}
