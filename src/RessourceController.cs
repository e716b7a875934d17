using UnityEngine;

/// <summary>
/// Resources spent by the spring, the parachute and the throws; pickups give them back.
/// </summary>
public class RessourceController : MonoBehaviour {

	public int nombreRessources;

	public void AjouterRessource () {
		nombreRessources++;
	}

	//retourne faux quand il ne reste plus de ressource
	public bool UtiliserRessource () {
		if (nombreRessources <= 0) {
			return false;
		}
		nombreRessources--;
		return true;
	}
}
