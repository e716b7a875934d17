/*
 * Marks an enemy object with one of three kinds, set per object.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {

	public enum TypeEnnemi
	{
		Tourelle,
		Patrouilleur,
		Bouncer,
	}
	public TypeEnnemi type;
}
