using UnityEngine;

/// <summary>
/// Carries the level this button loads through InterfaceController.ChargerNiveau.
/// </summary>
public class BoutonNiveau : MonoBehaviour {
	public LevelController.Niveau NiveauBouton;

	// Use this for initialization
	void Start () {	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
