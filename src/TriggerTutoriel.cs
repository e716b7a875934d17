/*
 * Opens the tutorial named NomTuto the first time anything enters the trigger, never again.
 */
using UnityEngine;

public class TriggerTutoriel : MonoBehaviour {

	public Tutoriel ObjetTutoriel;
	public string NomTuto;
	public PlayerController Player;

	private bool wasTriggered;
		
	void OnTriggerEnter()
	{
        if (!wasTriggered)
        {
            ObjetTutoriel.OuvrirTutoriel(NomTuto);
            
            wasTriggered = true;
        }
	}


}
