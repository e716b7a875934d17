using UnityEngine;

public class RotationPlanete : MonoBehaviour {

	public GameObject Planete;
	public float Vitesse = 3;

	private void OnEnable()
	{
		// Starts aligned with the planet each time this is enabled, then spins independently at
		// Vitesse degrees per second.
		transform.rotation = Planete.transform.rotation;
	}

	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.forward * Time.deltaTime * Vitesse);
	}
}
