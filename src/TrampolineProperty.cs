/*
 * Holds one public jump height, 10 by default, with no behaviour of its own.
 */
using UnityEngine;

public class TrampolineProperty : MonoBehaviour {

	public float jumpHeight = 10f;
}
