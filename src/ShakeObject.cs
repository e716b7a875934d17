using UnityEngine;

public class ShakeObject : MonoBehaviour {
	
	//Position origine camera pour shake transform
	private Vector3 originPosition;
	private Quaternion originRotation;
	public float shake_decay;
	public float shake_intensity;
	
	//Camera anim
	bool activeShake = false;
	public bool isCamera = true;
	float amountShake = 1f;

	void Update () {

		// For a camera, the Animator is turned back on once the intensity reaches zero or below;
		// another object stops shaking there.
		if(isCamera){
			if (shake_intensity > 0){
				ShakeIt();
			}
			else{
				GetComponent<Animator>().enabled = true;
			}
		}
		else{
			if(activeShake && shake_intensity > 0){
				ShakeIt();
			}
		}

	}
	
	void ShakeIt(){
		
		// Offsets are taken from the position stored in Shake, not from the current one.
		transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
		// Raw quaternion components are jittered without normalizing.
		transform.rotation = new Quaternion(
			originRotation.x + Random.Range(-shake_intensity,shake_intensity)*.02f,
			originRotation.y + Random.Range(-shake_intensity,shake_intensity)*.02f,
			originRotation.z + Random.Range(-shake_intensity,shake_intensity)*.02f,
			originRotation.w + Random.Range(-shake_intensity,shake_intensity)*.02f);
		// Decay is per frame, so 0.5 at 0.001 lasts about 500 frames.
		shake_intensity -= shake_decay;
	}



	public void Shake(){
		
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = .5f;
		shake_decay = 0.001f;
		if(isCamera){
			GetComponent<Animator>().enabled = false;
		}
		else{
			activeShake = true;
			// Non-camera objects use a very small intensity.
			shake_intensity = .00005f;
		}
		
	}
}
