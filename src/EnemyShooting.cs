/*
 * Runs a repeating aim-and-fire loop on the tourelle's Animator. Each pass waits reloadTime while
 * Vise is set, fires one bullet, then waits shootTime, so one shot comes about every 4 seconds
 * with the defaults. Start must run before StartShooting, because it fetches the Animator.
 */
using UnityEngine;
using System.Collections;

public class EnemyShooting : MonoBehaviour {

	
	public GameObject bulletPrefab;
	public GameObject bulletSpawnPoint;
	public GameObject tourelle;
	public float speed = 1000;
	public float reloadTime = 2;
	public float bulletLife = 2;
	public float shootTime = 2;
	private Animator anim;
	
	void Start () 
	{
		anim = tourelle.GetComponent<Animator>();
	}
	
	public void StartShooting()
	{
		StartCoroutine("Vise");
	}
	
	public void StopShooting()
	{
		StopCoroutine("Vise");
	}
	
	IEnumerator Vise()
	{
		while(true)
		{
			anim.SetBool("ContreCoup", false);
			anim.SetBool("Vise", true);
			yield return new WaitForSeconds(reloadTime);
			anim.SetBool("Vise", false);
			yield return StartCoroutine("Shoot");
		}
	}
	
	IEnumerator Shoot()
	{
		anim.SetBool("ContreCoup", true);
		GameObject bullet = Instantiate(bulletPrefab, bulletSpawnPoint.transform.position, bulletPrefab.transform.rotation) as GameObject;
		// The push follows the spawn point's forward axis, while the bullet keeps the prefab's own
		// rotation.
		bullet.rigidbody.AddForce(bulletSpawnPoint.transform.forward * speed);
		Destroy(bullet, bulletLife);
		yield return new WaitForSeconds(shootTime);
	}
}
