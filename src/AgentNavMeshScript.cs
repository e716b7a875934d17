using UnityEngine;

public class AgentNavMeshScript : MonoBehaviour {

    public Transform[] target; //Creating an array named target containing the waypoints
    private NavMeshAgent agent; //Creating a NavMeshAgent called agent
    private int iterator; //A number iterating through the waypoint array
    public float distanceBeforeSwitchingPatrol = .5f; //The closest distance between waypoint that the agent have to be before going for the next one
	public float radiusVision= 10; // Radius Vision of Agent !! on ScaleVision you also need to : SphereCollider/Scale

    private bool inPursuit; //Am I in pursuit or not 
    private Transform player; //The player

	// Use this for initialization
	void Start () {

        agent = GetComponent<NavMeshAgent>();

	}

    

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            inPursuit = true;
            player = other.transform;
            agent.speed = 6;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            agent.speed = 2.5f;
            inPursuit = false;
        }
    }



	// Update is called once per frame
	void Update () {

        if (!inPursuit)
        {
            // Patrol needs at least one waypoint in target; with an empty array this index fails.
            if (Vector3.Distance(transform.position, target[iterator].position) < distanceBeforeSwitchingPatrol)
            {
                iterator++;

                // Wraps to loop the route: with 3 waypoints, index 2 advances to 3 and resets to
                // 0.
                if (iterator > target.Length - 1)
                {
                    iterator = 0;
                }
            }

            agent.SetDestination(target[iterator].position);
        }
        else
        {
            // player is set on trigger entry and kept after exit, so this runs only while
            // inPursuit holds.
            agent.SetDestination(player.position);
        }

	}
}
