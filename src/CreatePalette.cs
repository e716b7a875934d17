/*
 * Exposes one inspector integer, MixedColorCount, and defines no behaviour.
 */
using UnityEngine;

public class CreatePalette : MonoBehaviour {

    public int MixedColorCount;
}
