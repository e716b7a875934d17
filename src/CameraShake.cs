/*
 * Shake records the current pose, turns off the Animator and starts a jolt of intensity 0.5. Each
 * frame Update jitters position and rotation around that pose and lowers the intensity,
 * re-enabling the Animator once it reaches zero.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	
	private Vector3 originPosition;
	private Quaternion originRotation;
	public float shake_decay;
	public float shake_intensity;
	    
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (shake_intensity > 0){
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(
				originRotation.x + Random.Range (-shake_intensity,shake_intensity)*.02f,
				originRotation.y + Random.Range (-shake_intensity,shake_intensity)*.02f,
				originRotation.z + Random.Range (-shake_intensity,shake_intensity)*.02f,
				originRotation.w + Random.Range (-shake_intensity,shake_intensity)*.02f);
			// Linear decay: 0.5 falling by 0.001 per frame lasts 500 frames.
			shake_intensity -= shake_decay;
		}
		else{
			GetComponent<Animator>().enabled = true;
		}
	}

	void Shake()
	{
		GetComponent<Animator>().enabled = false;
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = .5f;
		shake_decay = 0.001f;
	}
}
