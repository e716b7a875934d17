/*
 * Switches the enabled camera for a cutscene: startAnimation moves from the player camera to the
 * animation camera and plays its clip, and returnToPlayer switches back.
 */
using UnityEngine;

public class AnimationCam : MonoBehaviour {
public Camera cameraJoueur;
public Camera cameraAnimation;
public Camera cameraQueue;
bool isPlaying;
public GameObject perso;


	public void startAnimation () {
		// Further calls are ignored until returnToPlayer clears isPlaying.
		if(!isPlaying){
		cameraJoueur.enabled=false;
		cameraAnimation.enabled=true;
		cameraAnimation.animation.Play();
		isPlaying=true;
		}
	}
	public void startQueueAnimation()
	{
		cameraAnimation.enabled=false;
		cameraQueue.enabled=true;
		cameraQueue.animation.Play();
	}

	public void returnToPlayer()
	{
		cameraAnimation.enabled=false;
		cameraJoueur.enabled=true;
		isPlaying=false;
	}
}
