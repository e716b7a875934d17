/*
 * Flies a plane straight along Direction for TimeBeforeFloat seconds, then circles a point Radius
 * ahead of it. After three seconds of circling, the circle shrinks and its centre sinks by Gravity
 * per second. A third coroutine casts a ray forward along the facing direction and a line down
 * toward the ground every 0.1 s. The first hit sets haveCollided, which ends both flight loops,
 * and a Rigidbody is added and pushed up by CollisionForce. Direction must be set before Start,
 * which uses it to orient the plane.
 */
using UnityEngine;
using System.Collections;

public class AvionScript : MonoBehaviour {
	
	//variables
	Vector3 direction;
	float speed;
	float speedRotation;
	float radius;
	float speedReduceRadius;
	float collisionForce;
	float distanceFrontCollision;
	float distanceGroundCollision;
	float timeBeforeFloat;
	float gravity;
	Vector3 directionFacing;
	bool haveCollided; //verify the plane have collided one time
	
	//accesseur
	public Vector3 Direction
	{
		get {return direction;}
		set {direction = value;}
	}
	public float Speed
	{
		get {return speed;}
		set {speed = value;}
	}
	public float SpeedRotation
	{
		get {return speedRotation;}
		set {speedRotation = value;}
	}
	public float Radius
	{
		get {return radius;}
		set {radius = value;}
	}
	public float SpeedReduceRadius
	{
		get {return speedReduceRadius;}
		set {speedReduceRadius = value;}
	}
	public float CollisionForce
	{
		get {return collisionForce;}
		set {collisionForce = value;}
	}
	public float DistanceFrontCollision
	{
		get {return distanceFrontCollision;}
		set {distanceFrontCollision = value;}
	}
	public float DistanceGroundCollision
	{
		get {return distanceGroundCollision;}
		set {distanceGroundCollision = value;}
	}
	public float TimeBeforeFloat
	{
		get {return timeBeforeFloat;}
		set {timeBeforeFloat = value;}
	}
	public float Gravity
	{
		get {return gravity;}
		set {gravity = value;}
	}
	
	void Start () {
		transform.rotation = Quaternion.LookRotation(direction);
		StartCoroutine("fly");
		StartCoroutine("Collision");
		// Until circling begins, the collision rays follow the initial flight direction.
		directionFacing = direction;
	}
	
	IEnumerator fly()
	{
		float timer = 0;
		while(timer<timeBeforeFloat && haveCollided == false)
		{
			transform.Translate(direction*speed*Time.deltaTime, Space.World);
			timer += Time.deltaTime;
			yield return null;
		}
		if(haveCollided == false)
		{
			Vector3 centerPos = transform.position + transform.forward * radius;
			StartCoroutine("floatAround", centerPos);
		}
	}
	
	IEnumerator floatAround(Vector3 centerPos)
	{
		float timer = 0;
		// With sin for x and cos for z, π plus the heading points from the centre back to the
		// plane, so the circle starts where the plane is; heading 0° gives offset (0,0,-radius)
		// from a centre radius ahead.
		float radiant = Mathf.PI + transform.eulerAngles.y * Mathf.Deg2Rad; // Debute ou on doit tourner
		while(haveCollided == false)
		{
			radiant += speedRotation * Time.deltaTime;
			float posH_X = Mathf.Sin(radiant);
			float posH_Z = Mathf.Cos(radiant);			
			directionFacing = new Vector3(posH_X,0,posH_Z); //Permet de Savoir ou regarde l'avion
			Vector3 rotationVector = directionFacing * radius;
			
			timer+=Time.deltaTime;
			if(timer> 3)
			{
				// Once one more step would take the radius to 1 or below, it stays at 1.
				if(radius - speedReduceRadius * Time.deltaTime > 1)
				{
					radius -= speedReduceRadius * Time.deltaTime;
				}
				else
				{
					radius = 1;
				}
				centerPos -= new Vector3(0, gravity * Time.deltaTime, 0);
			}
			transform.position = centerPos + rotationVector;
			transform.rotation = Quaternion.LookRotation(rotationVector);
			// The look rotation faces outward from the centre; adding 90° of yaw turns the nose
			// along the circle.
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + 90, transform.eulerAngles.z);
			yield return null;
		}
	}
	
	IEnumerator Collision()
	{
		while(haveCollided == false)
		{
			Vector3 forceVector;
			Debug.DrawLine(transform.position, transform.position + directionFacing * distanceFrontCollision, Color.cyan);
			if(Physics.Raycast(transform.position, directionFacing, distanceFrontCollision))
			{
				haveCollided = true;
				forceVector = (directionFacing + Vector3.up) * -1;
			}
			
			Debug.DrawLine(transform.position, transform.position + Vector3.down * distanceGroundCollision, Color.red);
			if(Physics.Linecast(transform.position, transform.position + Vector3.down * distanceGroundCollision))
			{
				haveCollided = true;
				forceVector = (Vector3.up);
			}
				
			yield return new WaitForSeconds(0.1f);
		}
		// Reached only after a hit; the new Rigidbody hands the plane over to physics.
		Rigidbody r = gameObject.AddComponent<Rigidbody>();
		r.AddForce(Vector3.up * collisionForce);
	}
}
