using UnityEngine;

/// <summary>
/// Settings for a thrown ball, with no behaviour of its own.
/// </summary>
public class BallProperty : MonoBehaviour {

    //Attend la position du dart, la force du lancé, le niveau de courbe, le radius d'éclaboussement, la position du lancé, la position enfant du dart lors du lancé,
    public GameObject ball;

    public GameObject Explosion;

    public Transform LaunchPosition;

    public float SplashRadius;

    public float Speed;

    public float Curve;
}
