/*
 * Per-player flags marking which abilities are unlocked; each starts out true.
 */
using UnityEngine;

public class AbilityLocker : MonoBehaviour
{
    //Abilité privée
    public bool spring = true;
    public bool deltaplane = true;
    public bool balleAdhesif = true;

}
