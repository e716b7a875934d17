using UnityEngine;

/// <summary>
/// Holds a window and its buttons; it has no behaviour of its own.
/// </summary>
public class BoutonFenetre : MonoBehaviour {
	public GameObject FenetreBouton;
	public UIButton[] boutons;
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
