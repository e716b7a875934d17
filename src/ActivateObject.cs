/*
 * A pickup trigger: when the player enters, it switches on the chosen ability flags in the
 * player's AbilityLocker and adds resources. It then plays a particle burst and removes the
 * pickup. The RessourceController is cached once in Start, found by tag, and reused on every
 * entry.
 */
using UnityEngine;

public class ActivateObject : MonoBehaviour {
	
	public bool activateDeltaplane;
	public bool activateSpring;
	public bool activateAvionPapier;
	public bool activateBalleAdhesif;
	public GameObject CatchItParticule;
	public float giveRessources = 1f;

    private RessourceController GestionRessources;
    private AbilityLocker abilityLocker;
	// Use this for initialization
	void Start () {
        GestionRessources = GameObject.FindGameObjectWithTag("GestionRessources").GetComponent<RessourceController>();
	}
	
	void OnTriggerEnter (Collider col) {
	
		if(col.tag == "Player"){
            // Read from the entering collider each time, so whichever player touches the pickup
            // gets the flags.
            abilityLocker = col.GetComponent<AbilityLocker>();

            if (activateSpring)
            {
                abilityLocker.spring = true;
            }
            if (activateDeltaplane)
            {
                abilityLocker.deltaplane = true;
            }
			if(GestionRessources != null){
                // The float bound rounds up in effect: giveRessources 1.5 runs counter 0 and 1,
                // giving two resources, while 0 gives none.
                for (int counter = 0; counter < giveRessources; counter++)
                {
                    GestionRessources.AjouterRessource();
                }
			}

			CatchItParticule.particleSystem.Play();
			// The parent is removed, and the particle object is destroyed one second later, so the
			// burst has time to show.
			Destroy (transform.parent.gameObject);
			Destroy(CatchItParticule, 1);
		}
	}
}
