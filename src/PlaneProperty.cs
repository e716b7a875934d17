using UnityEngine;

/// <summary>
/// Tuning values of the paper plane that PlayerController throws; no behaviour of its own.
/// </summary>
public class PlaneProperty : MonoBehaviour {

	public GameObject plane;
	public Transform LaunchPosition;
	public float speed = 2f;
	public float speedRotation = 2f;
	public float radiusFloat = 5f;
	public float speedReduceRadius = 1f;
	public float collisionForce = 100f;
	public float distanceFrontCollision = 1f;
	public float distanceGroundCollision = 0.1f;
	public float timeBeforeFloat = 3f;
	public float gravity = 1f;

}
