/*
 * Plays the "Move" animation forward, waits timewait seconds, plays it backward, waits again, and
 * repeats without end. Start launches active, and the three coroutines then hand off to each other
 * by name.
 */
using UnityEngine;
using System.Collections;

public class MovingObstacle : MonoBehaviour {

	public float timewait;
	
	void Start () {
        //Permet au objet de se déclanche au debut du jeu
		StartCoroutine("active");
	}

	IEnumerator active () {
        //Démareage de l'animation
		animation["Move"].speed = 1;
		animation.Play("Move");

        while (animation.IsPlaying("Move"))
        {
            yield return new WaitForEndOfFrame();
        }

		StartCoroutine("attendre", "desactive");

	}
	IEnumerator desactive () {

		// Starting at the clip's end lets the negative speed run it back to the start.
		animation["Move"].normalizedTime = 1;
		animation["Move"].speed = -1;
		animation.Play("Move");

        while (animation.IsPlaying("Move")){
			yield return new WaitForEndOfFrame();
		}

		StartCoroutine("attendre", "active");
		
	}
	 
	IEnumerator attendre(string nextCoroutine) {

		yield return new WaitForSeconds(timewait);

		StartCoroutine(nextCoroutine);
	}
}
