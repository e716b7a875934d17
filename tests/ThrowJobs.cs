/*
 * Checks aiming, sticky-ball throws, splashes on enemies and the paper plane, driven by the Target
 * and Fire axes on the rig level. Marker looks up the marker clone that aiming places, and Fire
 * holds the axis for a span. Enemy builds a typed enemy with the body, sensors and behaviour that
 * the splash test inspects.
 */
using UnityEngine;
using Xunit;

public class ThrowJobs : RigScene {
	/// <summary>
	/// Looked up by name on each access; with no marker in the scene, Find returns null and the
	/// property throws.
	/// </summary>
	Transform Marker { get { return GameObject.Find("Cible(Clone)").transform; } }

	void Fire (float seconds) {
		Input.SetAxis("Fire", 1);
		Engine.RunSeconds(seconds);
		Input.SetAxis("Fire", 0);
	}

	void FaceRight () {
		player.transform.eulerAngles = new Vector3(0, 90, 0);
	}

	[Fact]
	public void J11_AimingPlacesTheMarkerAndFliesPreviewArcs () {
		// Aiming turns the player from yaw 90 back to 0 and places the marker 2 up and 5 ahead.
		FaceRight();
		Input.SetAxis("Target", 1);
		Engine.RunSeconds(0.1f);
		Assert.Equal(0f, player.transform.eulerAngles.y, 1);
		Assert.True(Marker.position == At + new Vector3(0, 2, 5));
		Input.SetAxis("Camera X", 1);
		Engine.RunSeconds(0.5f);
		Input.SetAxis("Camera X", 0);
		// Half a second of Camera X shifts the marker about one unit right, and walking keeps that
		// offset, so the marker follows the player.
		Assert.InRange(Marker.position.x - At.x, 0.9f, 1.1f);
		Input.SetAxis("Horizontal", 1);
		Engine.RunSeconds(1);
		Input.SetAxis("Horizontal", 0);
		Assert.Equal(3f, At.x, 1);
		Assert.InRange(Marker.position.x - At.x, 0.9f, 1.1f);
		// The preview arc is replaced within about a second, and every arc is gone 1.1 s after
		// aiming stops.
		GameObject arc = GameObject.Find("Courbe(Clone)");
		Assert.NotNull(arc);
		Engine.RunSeconds(1.1f);
		Assert.True(arc == null);
		Assert.NotNull(GameObject.Find("Courbe(Clone)"));
		Transform point = Camera.main.GetComponent<TargetingCameraScript>().targetingPoint;
		Assert.True(Vector3.Distance(Camera.main.transform.position, point.position) < 0.5f);
		Input.SetAxis("Target", 0);
		Engine.RunSeconds(1.1f);
		Assert.Null(GameObject.Find("Courbe(Clone)"));
	}

	[Fact]
	public void J12_StickyBallFliesToTheMarkerOncePerSecond () {
		Input.SetAxis("Target", 1);
		Engine.RunSeconds(0.1f);
		// The throw spends one resource, and the ball appears 0.1 to 0.3 s later. A throw within
		// the following second spends nothing, and the explosion lands about 2 below the marker.
		Fire(0.1f);
		Assert.Equal(4, resources.nombreRessources);
		Assert.Null(GameObject.Find("Balle(Clone)"));
		Engine.RunSeconds(0.2f);
		Assert.NotNull(GameObject.Find("Balle(Clone)"));
		Fire(0.1f);
		Assert.Equal(4, resources.nombreRessources);
		Engine.RunSeconds(1);
		GameObject explosion = GameObject.Find("Explosion(Clone)");
		Assert.True(Vector3.Distance(explosion.transform.position, Marker.position - new Vector3(0, 2, 0)) < 0.6f);
		Fire(0.1f);
		Assert.Equal(3, resources.nombreRessources);
		resources.nombreRessources = 0;
		Engine.RunSeconds(1);
		Fire(0.5f);
		Assert.Equal(0, resources.nombreRessources);
		Assert.Null(GameObject.Find("Balle(Clone)"));
	}

	/// <summary>
	/// Builds a body child on the Ennemy layer with a box, sight, an Animator and a NavMeshAgent.
	/// The turret fires Balle prefabs and turns 45 degrees, the guard targets only itself, and the
	/// bouncer uses one ZoneDetection for all three zones.
	/// </summary>
	GameObject Enemy (EnemyController.TypeEnnemi type, Vector3 position) {
		GameObject enemy = Level.Make(type.ToString(), position);
		enemy.AddComponent<EnemyController>().type = type;
		GameObject body = Level.Child(enemy, "Corps", Vector3.zero);
		body.layer = (int)GlobalEnum.LayerEnum.Ennemy;
		Level.Box(body, Vector3.one);
		body.AddComponent<EnemySight>().ennemyEyesPosition = body.transform;
		body.AddComponent<Animator>();
		body.AddComponent<NavMeshAgent>();
		if (type == EnemyController.TypeEnnemi.Tourelle) {
			EnemyShooting shooting = enemy.AddComponent<EnemyShooting>();
			shooting.tourelle = shooting.bulletSpawnPoint = body;
			shooting.bulletPrefab = Engine.Prefab("Balle");
			shooting.bulletPrefab.AddComponent<Rigidbody>();
			enemy.AddComponent<EnnemiTireur>().tourelle = body;
			enemy.GetComponent<EnnemiTireur>().angleRotation = 45;
		} else if (type == EnemyController.TypeEnnemi.Patrouilleur) {
			EnnemiPatrouilleur guard = enemy.AddComponent<EnnemiPatrouilleur>();
			guard.patrouilleur = body;
			guard.zone = guard.zoneHit = enemy.AddComponent<ZoneDetection>();
			guard.target = new[] { enemy.transform };
		} else {
			EnnemiBouncer bouncer = body.AddComponent<EnnemiBouncer>();
			bouncer.bouncer = body;
			bouncer.zone = bouncer.zoneStop = bouncer.hitBox = body.AddComponent<ZoneDetection>();
		}
		enemy.SetActive(true);
		return enemy;
	}

	[Fact]
	public void J13_SplashGumsTurretsAndGuardsNotBouncers () {
		GameObject turret = Enemy(EnemyController.TypeEnnemi.Tourelle, new Vector3(1.5f, 0.5f, 5));
		GameObject guard = Enemy(EnemyController.TypeEnnemi.Patrouilleur, new Vector3(-1.5f, 0.5f, 5));
		GameObject bouncer = Enemy(EnemyController.TypeEnnemi.Bouncer, new Vector3(0, 0.5f, 7));
		// With the marker 5 ahead, the turret and the guard sit 1.5 to its sides, the bouncer 2
		// beyond it and the far guard 7 beyond it.
		GameObject far = Enemy(EnemyController.TypeEnnemi.Patrouilleur, new Vector3(0, 0.5f, 12));
		Input.SetAxis("Target", 1);
		Engine.RunSeconds(0.1f);
		Fire(0.1f);
		Engine.RunSeconds(1.2f);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		// Engomme is expected on the turret's Animator and the near guard, while the bouncer and
		// the far guard stay Idle.
		Assert.True(turret.transform.GetChild(0).GetComponent<Animator>().GetBool("Engomme"));
		Assert.Equal(EnnemiPatrouilleur.State.Engomme, guard.GetComponent<EnnemiPatrouilleur>().currentState);
		Assert.Equal(EnnemiBouncer.State.Idle, bouncer.transform.GetChild(0).GetComponent<EnnemiBouncer>().currentState);
		Assert.Equal(EnnemiPatrouilleur.State.Idle, far.GetComponent<EnnemiPatrouilleur>().currentState);
	}

	[Fact]
	public void J14_PlaneThrownAlongTheFacingOncePerPress () {
		FaceRight();
		Fire(0.02f);
		// isThrowing is true for one frame only. The plane starts at LaunchPosition heading +x,
		// the facing, with radiusFloat as its radius.
		Assert.True(player.GetComponent<Animator>().GetBool("isThrowing"));
		Assert.Equal(4, resources.nombreRessources);
		AvionScript plane = GameObject.Find("Avion(Clone)").GetComponent<AvionScript>();
		Assert.True(plane.transform.position == player.GetComponent<PlaneProperty>().LaunchPosition.position);
		Assert.True(plane.Direction == Vector3.right);
		Assert.Equal(player.GetComponent<PlaneProperty>().radiusFloat, plane.Radius);
		Engine.Frame();
		Assert.False(player.GetComponent<Animator>().GetBool("isThrowing"));
		// Half a second of Fire throws once more for one resource; with zero resources nothing is
		// spent.
		Fire(0.5f);
		Assert.Equal(3, resources.nombreRessources);
		resources.nombreRessources = 0;
		Fire(0.1f);
		Assert.Equal(0, resources.nombreRessources);
	}

	[Fact]
	public void J15_PlaneFliesStraightCirclesSinksAndFallsOnAHit () {
		FaceRight();
		Vector3 launch = player.GetComponent<PlaneProperty>().LaunchPosition.position;
		Fire(0.02f);
		Transform plane = GameObject.Find("Avion(Clone)").transform;
		// In 2.9 s the plane flies 5.8 units straight, which is 2 per second. The circle's centre
		// is 11 ahead with radius 5, so its near edge at 6 lies just past that straight flight.
		Engine.RunSeconds(2.9f);
		Assert.True(Vector3.Distance(plane.position, launch + new Vector3(5.8f, 0, 0)) < 0.1f);
		Vector3 centre = launch + new Vector3(11, 0, 0);
		Engine.RunSeconds(2);
		Assert.Equal(5f, Vector3.Distance(plane.position, centre), 1);
		Engine.RunSeconds(2);
		// Two seconds on, the plane is within 4.5 of the centre's vertical line and has sunk more
		// than 0.5.
		Assert.True(Vector3.Distance(plane.position, centre - new Vector3(0, plane.position.y - launch.y, 0)) < 4.5f);
		Assert.True(plane.position.y < launch.y - 0.5f);
		// Waits up to 100 frames for a Rigidbody to appear, then expects its velocity to point
		// upward.
		for (int i = 0; i < 100 && plane.GetComponent<Rigidbody>() == null; i++) Engine.Frame();
		Assert.True(plane.GetComponent<Rigidbody>().velocity.y > 0);
	}
}
