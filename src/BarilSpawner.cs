/*
 * Spawns a barrel prefab every three seconds into a ring of twelve slots and slides each barrel
 * opposite the spawner's forward axis until its z drops below 0. The first barrel past that point
 * gets a Rigidbody on its first child, which drops it. Its second child, a claw, is detached,
 * tilts toward 90° on x and then rises. bHaveRigid and Pince are shared, so one barrel is dropped
 * at a time.
 */
using UnityEngine;
using System.Collections;

public class BarilSpawner : MonoBehaviour {

	public Transform spawnPos;
	public GameObject Baril;
	int n;
	GameObject BarilChild;
	GameObject Pince;
	public bool bHaveRigid;
	Vector3 myEuler;
	public bool bStartRotation;
	float speed = 4f;

	GameObject[] GoBaril = new GameObject[12];
	GameObject[] GoPince = new GameObject[12];
	
	// Use this for initialization
	void Start () {

		Spawn ();

	}

	void Spawn()
	{
		// Wraps the slot index so the thirteenth barrel takes slot 0.
		if (n == 12)
			n = 0;
		
		GameObject BarilSpawn = Instantiate (Baril, spawnPos.position, transform.rotation) as GameObject;
		BarilSpawn.transform.parent = transform;
		GoBaril[n] = BarilSpawn;
		StartCoroutine (TimeToSpawn ());
	}
	
	IEnumerator TimeToSpawn()
	{
		yield return new WaitForSeconds (3);
		n++;
		Spawn ();
	}
	
	void FixedUpdate () {
	
		// The shared claw turns once a step, however many barrels are alive.
		bool pinceTournee = false;
		for(int i = 0; i < GoBaril.Length; i++)
		{
			if (GoBaril[i] != null)
			{
				if (!bHaveRigid)
				{
					BarilChild = GoBaril[i].transform.GetChild(0).gameObject;
					Pince = GoBaril[i].transform.GetChild(1).gameObject;
				}
				if (GoBaril[i].transform.position.z >= 0)
				{
					GoBaril[i].transform.Translate(transform.forward * -1 * Time.deltaTime * speed);
				}
				else {
					if (!bHaveRigid)
					{
						BarilChild.AddComponent(typeof(Rigidbody));
						bHaveRigid = true;
						bStartRotation = true;
						Pince.transform.parent = null;
					}
					
				}
				// A barrel is removed once its first child falls to y = -7, which also allows the
				// next drop.
				if (GoBaril[i].transform.GetChild(0).position.y <= -7)
				{
					Destroy(GoBaril[i]);
					bHaveRigid = false;
				}
				if (bStartRotation && !pinceTournee)
				{
					pinceTournee = true;
					myEuler = new Vector3(90, 0, 0);
					// The claw tilts by 0.2 degrees each step until it stands within 0.1 degree of 90
					// on x; summed float steps never give exactly 90, 0, 0.
					if (Mathf.Abs(Pince.transform.eulerAngles.x - myEuler.x) > 0.1f)
					{
						Pince.transform.Translate(transform.up * 5 * Time.deltaTime / 10);
						Pince.transform.Rotate(new Vector3(0.2f, 0, 0));
					}
					else {
						bStartRotation = false;
						Pince.transform.Rotate(new Vector3(2, 0, 0));
						// Stored under the current spawn index and destroyed after 25 seconds; the
						// loop below keeps it rising until then.
						GoPince[n] = Pince;
						Destroy(GoPince[n], 25);
					}
				}
			}
		}
		for(int i = 0; i < GoPince.Length; i++)
		{
			if(GoPince[i] != null)
			{
				GoPince[i].transform.Translate(transform.up * Time.deltaTime * speed);
			}
		}
	}
}
