/*
 * Once startMoving is called, FixedUpdate eases this object toward ToGo and turns child particle
 * emission on and off at set distances. Close to ToGo, it adds a Rigidbody so the object falls,
 * and it destroys the object below y -20.
 */
using UnityEngine;

public class IgogorEnding : MonoBehaviour {

	public Transform ToGo;
	public GameObject CFX;
	bool falling=false;
	float twice=0;
	bool startMove = false;

	void FixedUpdate () {
		if(startMove)
		{
			float dist = Vector3.Distance(transform.position, ToGo.position);

			// The checks overlap and the last true one wins. At 12 emission is on, at 11 off, at 9
			// on with the downward step, and below 8.5 off.
			if(dist<14.5f)
			{
				StopPlayPS(false, false);
			}
			if(dist<13f)
			{
				StopPlayPS(true, false);
			}
			if(dist<11.5f)
			{
				StopPlayPS(false, false);
			}
			if(dist<10f)
			{
				StopPlayPS(true, true);
			}
			if(dist<8.5f)
			{
				StopPlayPS(false, false);
			}
			if (dist>7)
			{				
				if (!falling)
				{
					// Each step moves a fixed fraction of the remaining distance, about 0.4% at
					// 0.02 s, so the movement slows near the target.
					transform.position = Vector3.Lerp(transform.position, ToGo.position, Time.deltaTime * 0.2f);
				}
			}
			else
			{
				if (!falling)
				{
					gameObject.AddComponent<Rigidbody>();
					falling = true;
				}
			}
			if(transform.position.y < -20)
			{
				Destroy(gameObject);
			}
		}
	}

	void StopPlayPS(bool isEmitting, bool fall)
	{
		ParticleSystem[] particules = this.GetComponentsInChildren<ParticleSystem>();
		
		foreach(ParticleSystem particule in particules)
		{
			particule.enableEmission = isEmitting;
		}
		if (fall)
		{
			// twice limits the downward nudge to two steps.
			if(twice!=2)
			{
				transform.Translate(Vector3.up * -5 * Time.deltaTime);
				twice++;
			}
		}
	}

	public void startMoving()
	{
		startMove = true;
	}
}
