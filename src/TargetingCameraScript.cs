/*
 * While enabled, eases the camera toward targetingPoint's position and turns it toward
 * targetingPoint's forward each frame. On enable, it first snaps only its height to the point's.
 */
using UnityEngine;

public class TargetingCameraScript : MonoBehaviour {

	public Transform targetingPoint;
	public float speedCamera;
	
	void OnEnable () {
		
		transform.position = new Vector3(transform.position.x, targetingPoint.position.y, transform.position.z);
			
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.position = Vector3.Lerp(transform.position,targetingPoint.position,Time.deltaTime*speedCamera);
		float step = speedCamera * Time.deltaTime;
		Vector3 orientation = Vector3.RotateTowards(transform.forward, targetingPoint.forward, step, 0.0f);
		transform.rotation = Quaternion.LookRotation(orientation);
				
	}
}
