/*
 * Sends a group of enemies to exit points and switches each one off once it arrives. Calling
 * exitRoom sets goExit and at once gives each bouncer or patrol enemy its exit order:
 * EnnemiBouncer enemies head for areaToGo and EnnemiPatrouilleur2 enemies for areaToGo2, at speed
 * 10. From then on, Update repeats those orders every frame and deactivates any enemy that has
 * arrived. Each entry's first child holds the enemy script, Animator and NavMeshAgent that the
 * orders use, so every entry needs at least one child.
 */
using UnityEngine;

public class EnemyExitRoom : MonoBehaviour {

	public GameObject [] listeEnemy;
	public Transform areaToGo;
	public Transform areaToGo2;
	public GameObject [] zoneToGo;

	public bool goExit = false;

	private bool[] isAnimated;
	// Use this for initialization
	void Start () {
		isAnimated = new bool[listeEnemy.Length];
		
		for(int i = 0; i<listeEnemy.Length;i++)
		{
			isAnimated[i] = false;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// goExit is public, so setting it true in the Inspector starts this loop without the
		// immediate orders from exitRoom.
		if(goExit)
		{
			for(int ij = 0; ij<listeEnemy.Length;ij++)
			{
				// An enemy whose first child (the one its agent walks) is within 5 units of its area
				// (areaToGo2 for patrol enemies) is deactivated. It stays in the list, so the loop
				// below still sets its agent's destination every frame.
				Transform area = listeEnemy[ij].transform.GetChild(0).GetComponent<EnnemiPatrouilleur2>() != null ? areaToGo2 : areaToGo;
				// The distance check is strictly under 5: a child 4.9 units away is switched off,
				// and one exactly 5 away keeps walking. Entries with neither script are measured
				// against areaToGo.
				if(Vector3.Distance(listeEnemy[ij].transform.GetChild(0).position, area.position) <5)
				{
					listeEnemy[ij].SetActive(false);
				}
			}
			for(int a = 0; a <listeEnemy.Length;a++)
			{
				if(listeEnemy[a].transform.GetChild(0).GetComponent<EnnemiBouncer>()!= null)
				{
					listeEnemy[a].transform.GetChild(0).GetComponent<EnnemiBouncer>().enabled = false;
					listeEnemy[a].transform.GetChild(0).GetComponent<Animator>().SetBool("Marche", true);
					listeEnemy[a].transform.GetChild(0).GetComponent<Animator>().SetBool("Idle", false);
					listeEnemy[a].transform.GetChild(0).GetComponent<NavMeshAgent>().SetDestination(areaToGo.position);
					listeEnemy[a].transform.GetChild(0).GetComponent<NavMeshAgent>().speed = 10;	
				}
				// This check is separate from the bouncer case, so a child with both scripts gets
				// both orders and ends with areaToGo2, the later destination.
				if(listeEnemy[a].transform.GetChild(0).GetComponent<EnnemiPatrouilleur2>()!= null)
				{
					listeEnemy[a].transform.GetChild(0).GetComponent<EnnemiPatrouilleur2>().enabled = false;
					listeEnemy[a].transform.GetChild(0).GetComponent<Animator>().SetFloat("speed", 10f);
					listeEnemy[a].transform.GetChild(0).GetComponent<NavMeshAgent>().SetDestination(areaToGo2.position);
					listeEnemy[a].transform.GetChild(0).GetComponent<NavMeshAgent>().speed = 10;
				}
			}
		}
	}
	
	/// <summary>
	/// Issues the same orders once straight away, so agents start moving this frame instead of
	/// waiting for the next Update.
	/// </summary>
	public void exitRoom()
	{
		goExit = true;
		for(int a = 0; a <listeEnemy.Length;a++)
		{
			Debug.Log(a);
			if(listeEnemy[a].transform.GetChild(0).GetComponent<EnnemiBouncer>()!= null)
			{
				listeEnemy[a].transform.GetChild(0).GetComponent<EnnemiBouncer>().enabled = false;
				listeEnemy[a].transform.GetChild(0).GetComponent<Animator>().SetBool("Marche", true);
				listeEnemy[a].transform.GetChild(0).GetComponent<Animator>().SetBool("Idle", false);
				listeEnemy[a].transform.GetChild(0).GetComponent<NavMeshAgent>().SetDestination(areaToGo.position);
				listeEnemy[a].transform.GetChild(0).GetComponent<NavMeshAgent>().speed = 10;	
			}
			if(listeEnemy[a].transform.GetChild(0).GetComponent<EnnemiPatrouilleur2>()!= null)
			{
				listeEnemy[a].transform.GetChild(0).GetComponent<EnnemiPatrouilleur2>().enabled = false;
				listeEnemy[a].transform.GetChild(0).GetComponent<Animator>().SetFloat("speed", 10f);
				listeEnemy[a].transform.GetChild(0).GetComponent<NavMeshAgent>().SetDestination(areaToGo2.position);
				listeEnemy[a].transform.GetChild(0).GetComponent<NavMeshAgent>().speed = 10;
			}
		}
	}
}
