using UnityEngine;
using System.Collections;

/// <summary>
/// Death and fall of the player: raises OnDead or OnFall, then after delaiRevive puts the player back
/// where it stood at Start and raises OnRevive.
/// </summary>
public class DetectCollision : MonoBehaviour {

	public delegate void Evenement ();
	public static event Evenement OnDead;
	public static event Evenement OnRevive;
	public static event Evenement OnFall;

	public float delaiRevive = 2f;

	private Vector3 positionDepart;
	private bool estMort;
	private bool estRevive;

	void Start () {
		positionDepart = transform.position;
	}

	//frappe d'un ennemi
	public void hit () {
		PersonnageMeurt();
	}

	public void PersonnageMeurt () {
		Arreter(OnDead);
	}

	public void PersonnageTombe () {
		Arreter(OnFall);
	}

	// Acts once until the next revive.
	void Arreter (Evenement evenement) {
		if (estMort) {
			return;
		}
		estMort = true;
		estRevive = false;
		if (evenement != null) {
			evenement();
		}
		StartCoroutine(Revivre());
	}

	IEnumerator Revivre () {
		yield return new WaitForSeconds(delaiRevive);
		transform.position = positionDepart;
		GetComponent<PlayerController>().ResetFallTimer();
		estMort = false;
		estRevive = true;
		if (OnRevive != null) {
			OnRevive();
		}
	}

	public bool isHeDead () {
		return estMort;
	}

	public bool isHeRevive () {
		return estRevive;
	}

	//le dernier revive ne compte plus
	public void ExceptionBoolean () {
		estRevive = false;
	}
}
