using UnityEngine;

public class TuyauxCentreColor : MonoBehaviour {

	//si tableau est vide
	public bool isEmpty;

	// Use this for initialization
	void Start () {
		//Change la couleur au début du jeu si vide
		if(isEmpty){
			// Shifts the texture horizontally to show the empty-pipe color.
			renderer.material.SetTextureOffset("_MainTex", new Vector2(.475f,0));
		}
	}
}
