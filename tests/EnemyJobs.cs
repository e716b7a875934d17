using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyJobs : Scene {

	GameObject player;

	/// <summary>
	/// Only x and z are given; height is always set to 0.
	/// </summary>
	void Put (float x, float z) { player.transform.position = new Vector3(x, 0, z); }
	bool Dead () { return player.GetComponent<DetectCollision>().isHeDead(); }

	// An enemy's first child, on the enemy layer, under a parent with EnemyController: agent, animator, sight in a trigger.
	static GameObject Body (Vector3 at, float sight = 16) {
		// The sight box is a trigger cube of side sight, centred on the body, so its reach is
		// sight / 2 on each axis: with the default 16, a player at z 14 is 6 from an enemy at z 20
		// and counts as in the zone, while one at z 0 is 20 away and does not.
		GameObject parent = Level.Make("Ennemi", at);
		parent.AddComponent<EnemyController>();
		GameObject body = Level.Child(parent, "Corps", Vector3.zero);
		body.layer = (int)GlobalEnum.LayerEnum.Ennemy;
		Level.Box(body, Vector3.one * sight, true);
		body.AddComponent<NavMeshAgent>();
		body.AddComponent<Animator>();
		body.AddComponent<EnemySight>().ennemyEyesPosition = Level.Child(body, "Yeux", new Vector3(0, 1.5f, 0)).transform;
		return body;
	}

	static ZoneDetection Zone (GameObject body, Vector3 at, float side) {
		GameObject z = Level.Child(body, "Zone", at);
		z.layer = (int)GlobalEnum.LayerEnum.Ennemy;
		Level.Box(z, Vector3.one * side, true);
		return z.AddComponent<ZoneDetection>();
	}

	// zone (the sight's trigger), zoneStop, hitBox.
	static ZoneDetection[] Zones (GameObject body) {
		// The first zone shares the body's sight trigger. zoneStop is a cube of side 3 on the
		// body. hitBox is a cube of side 2 centred one unit up and one unit forward, so it reaches
		// from 0 to 2 ahead of the body.
		return new[] { body.AddComponent<ZoneDetection>(), Zone(body, Vector3.zero, 3), Zone(body, new Vector3(0, 1, 1), 2) };
	}

	/// <summary>
	/// Each waypoint is the child of its own Point root, offset by -4 or +4 in x from at, so a
	/// guard made at the origin patrols between x -4 and x 4.
	/// </summary>
	static Transform[] Points (Vector3 at) {
		return new[] { -4, 4 }.Select(x => Level.Child(Level.Make("Point", at), "P", new Vector3(x, 0, 0)).transform).ToArray();
	}

	/// <summary>
	/// The parent is activated when there is one, so for the enemies it is the Ennemi root, and
	/// that also activates the body and zones under it; a component with no parent activates its
	/// own object.
	/// </summary>
	static T On<T> (T c) where T : Component {
		(c.transform.parent ?? c.transform).gameObject.SetActive(true);
		return c;
	}

	static EnnemiPatrouilleur2 Guard2 (Vector3 at) {
		GameObject body = Body(at);
		EnnemiPatrouilleur2 g = body.AddComponent<EnnemiPatrouilleur2>();
		ZoneDetection[] z = Zones(body);
		g.zone = z[0]; g.zoneStop = z[1]; g.hitBox = z[2];
		g.target = Points(at);
		return On(g);
	}

	static EnnemiBouncer Bouncer (Vector3 at) {
		GameObject body = Body(at);
		EnnemiBouncer b = body.AddComponent<EnnemiBouncer>();
		ZoneDetection[] z = Zones(body);
		b.bouncer = body; b.zone = z[0]; b.zoneStop = z[1]; b.hitBox = z[2];
		return On(b);
	}

	static Igogor Igor (Vector3 at) {
		Igogor i = Body(at).AddComponent<Igogor>();
		i.target = Points(at);
		return On(i);
	}

	static EnnemiPatrouilleur Guard1 (Vector3 at, float sight = 16) {
		GameObject body = Body(at, sight);
		// This guard's script sits on the parent rather than the body, so tests read its agent and
		// sight through patrouilleur.
		EnnemiPatrouilleur g = body.transform.parent.gameObject.AddComponent<EnnemiPatrouilleur>();
		g.patrouilleur = body;
		g.zone = body.AddComponent<ZoneDetection>();
		g.zoneHit = Zone(body, Vector3.zero, 3);
		g.target = Points(at);
		return On(g);
	}

	static EnnemiTireur Turret (Vector3 at) {
		GameObject body = Body(at);
		// Both turret scripts sit on the parent and share the body as tourelle; the bullet prefab
		// gets a Rigidbody so a fired clone has a velocity to check.
		EnnemiTireur t = body.transform.parent.gameObject.AddComponent<EnnemiTireur>();
		EnemyShooting s = t.gameObject.AddComponent<EnemyShooting>();
		t.tourelle = s.tourelle = body;
		t.angleRotation = 30;
		s.bulletSpawnPoint = Level.Child(body, "Canon", new Vector3(0, 1.5f, 1));
		s.bulletPrefab = Engine.Prefab("Balle");
		s.bulletPrefab.AddComponent<Rigidbody>();
		return On(t);
	}

	/// <summary>
	/// The player at z 14 is 6 inside the sight's reach of 8; moving to z 0 leaves it within one
	/// frame. Killing the player clears joueurDansZone at once, but joueurVisible only after half a
	/// second.
	/// </summary>
	[Fact]
	public void J16_SightSeesThePlayerInItsZoneUntilItLeavesOrDies () {
		player = Level.Build();
		EnemySight sight = Body(new Vector3(0, 0, 20)).GetComponent<EnemySight>();
		On(sight);
		Put(0, 14);
		Engine.RunSeconds(0.5f);
		Assert.True(sight.joueurDansZone && sight.joueurVisible);
		Put(0, 0);
		Engine.Frame();
		Assert.False(sight.joueurDansZone || sight.joueurVisible);
		Put(0, 14);
		Engine.RunSeconds(0.5f);
		Assert.True(sight.joueurVisible);
		player.GetComponent<DetectCollision>().hit();
		Assert.False(sight.joueurDansZone);
		Engine.RunSeconds(0.5f);
		Assert.False(sight.joueurVisible);
	}

	/// <summary>
	/// The zone is a 2-unit trigger cube spanning z 4 to 6. The asserts expect a player walking
	/// under a Vertical axis of 1 to be inside it after 0.5 s and past it after 1 s.
	/// </summary>
	[Fact]
	public void J17_ZoneDetectionHoldsThePlayerWhileInside () {
		GameObject player = Level.Build();
		GameObject zone = Level.Make("Zone", new Vector3(0, 1, 5));
		Level.Box(zone, new Vector3(2, 2, 2), true);
		ZoneDetection detection = zone.AddComponent<ZoneDetection>();
		zone.SetActive(true);
		Input.SetAxis("Vertical", 1);
		Engine.RunSeconds(0.5f);
		Assert.True(detection.joueurDansZone);
		Engine.RunSeconds(0.5f);
		Assert.False(detection.joueurDansZone);
	}

	/// <summary>
	/// After 1 s the guard is at x -2.45, on its way to the waypoint at -4, with an animator speed
	/// of 2.5. The player at (-3, 13) is about 7 away, inside the sight, so the guard chases at
	/// speed 6 toward lower z. A player 1.8 to its right is beyond the hitBox's half width of 1 for
	/// one frame, and is hit only after the guard has had time to turn.
	/// </summary>
	[Fact]
	public void J18_Guard2PatrolsChasesTurnsAndHitsThePlayer () {
		player = Level.Build();
		EnnemiPatrouilleur2 g = Guard2(new Vector3(0, 0, 20));
		NavMeshAgent agent = g.GetComponent<NavMeshAgent>();
		Engine.RunSeconds(1);
		Assert.Equal(-2.45f, g.transform.position.x, 2);
		Assert.Equal(2.5f, g.GetComponent<Animator>().GetFloat("speed"), 3);
		Put(-3, 13);
		Engine.RunSeconds(0.5f);
		Assert.Equal(EnnemiPatrouilleur2.State.Aggressif, g.currentState);
		Assert.True(agent.speed == 6 && agent.velocity.z < -5);
		player.transform.position = g.transform.position + g.transform.right * 1.8f;
		Engine.Frame();
		Assert.False(Dead());
		Engine.RunSeconds(0.5f);
		Assert.True(Dead());
		Assert.Equal(EnnemiPatrouilleur2.State.Passif, g.currentState);
		Assert.Equal(2.5f, agent.speed);
	}

	/// <summary>
	/// The guard stays at its spawn for the first 2.9 s and then heads toward the waypoint at -x.
	/// It chases at speed 6 and stands at speed 0 while striking. StartEngomme keeps it Engomme for
	/// at least 2.9 s and gives it back Idle by 3.1 s.
	/// </summary>
	[Fact]
	public void J19_Guard1WaitsChasesAnticipatesStopsAndIsGummed () {
		player = Level.Build();
		EnnemiPatrouilleur g = Guard1(new Vector3(0, 0, 20));
		NavMeshAgent agent = g.patrouilleur.GetComponent<NavMeshAgent>();
		Engine.RunSeconds(2.9f);
		Assert.Equal(new Vector3(0, 0, 20), agent.transform.position);
		Engine.RunSeconds(0.5f);
		Assert.True(agent.velocity.x < 0);
		Put(0, 14);
		Engine.RunSeconds(0.5f);
		Assert.Equal(EnnemiPatrouilleur.State.Poursuite, g.currentState);
		Assert.Equal(6f, agent.speed);
		Engine.RunSeconds(1.5f);
		Assert.Equal(EnnemiPatrouilleur.State.Frapper, g.currentState);
		Assert.Equal(0f, agent.speed);
		Put(0, 0);
		Engine.RunSeconds(1);
		Assert.Equal(EnnemiPatrouilleur.State.Idle, g.currentState);
		g.StartCoroutine(g.StartEngomme());
		Engine.RunSeconds(2.9f);
		Assert.Equal(EnnemiPatrouilleur.State.Engomme, g.currentState);
		Engine.RunSeconds(0.2f);
		Assert.Equal(EnnemiPatrouilleur.State.Idle, g.currentState);
	}

	/// <summary>
	/// At z 12 the player is 8 from the bouncer, at the edge of its sight. The bouncer walks,
	/// strikes, kills the player through Hit, and is back exactly at its spawn 1.5 s later.
	/// </summary>
	[Fact]
	public void J20_BouncerWalksToThePlayerStrikesAndGoesBackToItsSpawn () {
		player = Level.Build();
		EnnemiBouncer b = Bouncer(new Vector3(0, 0, 20));
		Animator anim = b.GetComponent<Animator>();
		Engine.RunSeconds(0.5f);
		Assert.True(anim.GetBool("Idle") && !anim.GetBool("Marche"));
		Put(0, 12);
		Engine.RunSeconds(0.6f);
		Assert.Equal(EnnemiBouncer.State.Marche, b.currentState);
		Assert.True(anim.GetBool("Marche") && !anim.GetBool("Idle"));
		Engine.RunSeconds(1);
		Assert.Equal(EnnemiBouncer.State.Frapper, b.currentState);
		Assert.True(anim.GetBool("Frapper") && !anim.GetBool("Marche") && !anim.GetBool("Idle"));
		b.SendMessage("Hit");
		Assert.True(Dead());
		Engine.RunSeconds(1.5f);
		Assert.Equal(new Vector3(0, 0, 20), b.transform.position);
		Assert.True(anim.GetBool("Idle") && !anim.GetBool("Frapper"));
	}

	/// <summary>
	/// The turret faces the player within half a second, with forward.z below -0.9, and fires no
	/// bullet yet. A clone named Balle(Clone) flies toward lower z within 2 s and is destroyed 2 s
	/// later; destroyed objects compare equal to null.
	/// </summary>
	[Fact]
	public void J21_TurretTurnsToThePlayerShootsAndIsGummed () {
		player = Level.Build();
		EnnemiTireur t = Turret(new Vector3(0, 0, 20));
		Animator anim = t.tourelle.GetComponent<Animator>();
		Put(0, 14);
		Engine.RunSeconds(0.5f);
		Assert.True(anim.GetBool("Pivoter") && anim.GetBool("Vise") && !anim.GetBool("Idle"));
		Assert.True(t.tourelle.transform.forward.z < -0.9f);
		Assert.Null(GameObject.Find("Balle(Clone)"));
		Engine.RunSeconds(2);
		GameObject bullet = GameObject.Find("Balle(Clone)");
		Assert.True(anim.GetBool("ContreCoup") && bullet.rigidbody.velocity.z < -15);
		Engine.RunSeconds(2);
		Assert.True(bullet == null && anim.GetBool("Vise"));
		t.StartCoroutine(t.StartEngomme());
		Assert.True(anim.GetBool("Engomme") && !anim.GetBool("Pivoter"));
		Engine.RunSeconds(3.1f);
		Assert.False(anim.GetBool("Engomme"));
	}

	/// <summary>
	/// The patrol runs at 2.5 toward the -x waypoint, and the chase on sight runs at 6 toward the
	/// player.
	/// </summary>
	[Fact]
	public void J22_IgogorPatrolsAndChasesOnSight () {
		player = Level.Build();
		Igogor i = Igor(new Vector3(0, 0, 20));
		NavMeshAgent agent = i.GetComponent<NavMeshAgent>();
		Engine.RunSeconds(1);
		Assert.True(agent.velocity.x < 0 && agent.speed == 2.5f);
		Put(0, 14);
		Engine.RunSeconds(0.5f);
		Assert.Equal(Igogor.State.Aggressif, i.currentState);
		Assert.True(agent.velocity.z < 0 && agent.speed == 6);
	}

	/// <summary>
	/// The sphere trigger of radius 8 holds a player 6 away at z 14 but not one 20 away at z 0.
	/// Once the player is gone, the agent, which had moved toward lower z, heads back up toward its
	/// waypoints at z 20 at speed 2.5.
	/// </summary>
	[Fact]
	public void J23_AgentPatrolsAndChasesThePlayerInItsSphere () {
		player = Level.Build();
		GameObject g = Level.Make("Agent", new Vector3(0, 0, 20));
		g.AddComponent<SphereCollider>().isTrigger = true;
		g.GetComponent<SphereCollider>().radius = 8;
		NavMeshAgent agent = g.AddComponent<NavMeshAgent>();
		g.AddComponent<AgentNavMeshScript>().target = Points(g.transform.position);
		g.SetActive(true);
		Engine.RunSeconds(0.5f);
		Assert.True(agent.velocity.x < 0);
		Put(0, 14);
		Engine.RunSeconds(0.2f);
		Assert.True(agent.velocity.z < 0 && agent.speed == 6);
		Put(0, 0);
		Engine.RunSeconds(0.2f);
		Assert.True(agent.velocity.z > 0 && agent.speed == 2.5f);
	}

	/// <summary>
	/// listeEnemy holds the Ennemi roots, and GetChild(0) on each is the body, the first child that
	/// Body creates. The asserts expect the scripts to be disabled and the walk to run at speed 10.
	/// Guard2 should head toward Dehors2 at x 8, and both roots should be inactive after 2 s.
	/// </summary>
	[Fact]
	public void J24_ExitRoomWalksTheGuardsOutAndHidesThem () {
		player = Level.Build();
		EnnemiBouncer b = Bouncer(new Vector3(0, 0, 20));
		EnnemiPatrouilleur2 g = Guard2(new Vector3(5, 0, 20));
		EnemyExitRoom exit = Level.Make("Sortie", Vector3.zero).AddComponent<EnemyExitRoom>();
		exit.listeEnemy = new[] { b.transform.parent.gameObject, g.transform.parent.gameObject };
		exit.areaToGo = Level.Make("Dehors", new Vector3(0, 0, 40)).transform;
		exit.areaToGo2 = Level.Make("Dehors2", new Vector3(8, 0, 40)).transform;
		exit.gameObject.SetActive(true);
		Engine.Frame();
		exit.exitRoom();
		Assert.False(b.enabled || g.enabled);
		Assert.True(b.GetComponent<Animator>().GetBool("Marche") && g.GetComponent<Animator>().GetFloat("speed") == 10);
		Engine.RunSeconds(1);
		Assert.True(exit.listeEnemy.All(e => e.activeSelf && e.transform.GetChild(0).GetComponent<NavMeshAgent>().speed == 10));
		Assert.True(g.transform.position.x > 5);
		Engine.RunSeconds(1);
		Assert.True(exit.listeEnemy.All(e => !e.activeSelf));
	}

	/// <summary>
	/// A sight of 40 reaches 20, so the player stays in the zone while the 4 by 4 wall at (10, 1,
	/// 28) is expected to block the ray. With tempsAttente 1, the guard still chases at 1.3 s and
	/// is Idle by 1.5 s.
	/// </summary>
	[Fact]
	public void SightBlockedByAWallAndGuard1GivesUpAfterTempsAttente () {
		player = Level.Build();
		EnnemiPatrouilleur g = Guard1(new Vector3(0, 0, 20), 40);
		g.tempsAttente = 1;
		EnemySight sight = g.patrouilleur.GetComponent<EnemySight>();
		Level.Box(Level.Make("Mur", new Vector3(10, 1, 28)), new Vector3(4, 4, 1)).gameObject.SetActive(true);
		Put(0, 10);
		Engine.RunSeconds(0.5f);
		Assert.Equal(EnnemiPatrouilleur.State.Poursuite, g.currentState);
		Put(10, 30);
		Engine.RunSeconds(1.3f);
		Assert.True(sight.joueurDansZone && !sight.joueurVisible);
		Assert.Equal(EnnemiPatrouilleur.State.Poursuite, g.currentState);
		Engine.RunSeconds(0.2f);
		Assert.Equal(EnnemiPatrouilleur.State.Idle, g.currentState);
		// After the give-up it still stands tempsArret at its next waypoint.
		Put(0, -50);
		g.tempsArret = 1.2f;
		Vector3 point = g.target[0].position;
		// Frames are capped at 1000 so a guard that never reaches the waypoint fails the assert
		// instead of looping forever.
		for (int i = 0; i < 1000 && Vector3.Distance(g.patrouilleur.transform.position, point) >= 0.5f; i++) Engine.Frame();
		Engine.RunSeconds(1.1f);
		Assert.True(Vector3.Distance(g.patrouilleur.transform.position, point) < 0.5f);
	}

	[Fact]
	public void Guard1LostAgainAfterASightingWaitsTempsAttenteOnceMore () {
		player = Level.Build();
		EnnemiPatrouilleur g = Guard1(new Vector3(0, 0, 20), 40);
		g.tempsAttente = 1;
		EnemySight sight = g.patrouilleur.GetComponent<EnemySight>();
		// The sight is set to raycast only every 100 units, so the loop below alone drives
		// joueurVisible.
		sight.intervalRayCast = 100;
		Put(0, 2);
		Engine.Frame();
		// The guard is seen for 0.2 s, lost for 0.3 s, seen for 0.9 s and lost for 0.3 s. If the
		// give-up timer ran on from the first loss, it would reach 1.5 s, past tempsAttente 1, and
		// the guard would be Idle. The assert expects the timer to restart, so the guard counts
		// only 0.3 s.
		foreach (float seen in new[] { 0.2f, -0.3f, 0.9f, -0.3f }) {
			sight.joueurVisible = seen > 0;
			Engine.RunSeconds(System.Math.Abs(seen));
		}
		Assert.Equal(EnnemiPatrouilleur.State.Poursuite, g.currentState);
	}

	[Fact]
	public void BouncerStepsOutOfItsStrikeWhenThePlayerMovesAwayUnseen () {
		player = Level.Build();
		EnnemiBouncer b = Bouncer(new Vector3(0, 0, 20));
		Put(0, 12);
		Engine.RunSeconds(1.6f);
		Assert.Equal(EnnemiBouncer.State.Frapper, b.currentState);
		// The wall stands 1 unit in front of the bouncer, 12 wide, so the player who then moves to
		// x 5 is out of sight, and the bouncer is still expected to follow past x 2.
		Level.Box(Level.Make("Mur", b.transform.position + new Vector3(0, 1, -1)), new Vector3(12, 4, 0.2f)).gameObject.SetActive(true);
		Engine.RunSeconds(0.5f);
		Put(5, 12);
		Engine.RunSeconds(1);
		Assert.True(b.transform.position.x > 2);
	}

	[Fact]
	public void GuardsGoBackToTheNearestWaypoint () {
		player = Level.Build();
		EnnemiPatrouilleur2 g = Guard2(new Vector3(0, 0, 20));
		Igogor i = Igor(new Vector3(0, 0, 20));
		Put(6, 14);
		Engine.RunSeconds(1);
		Assert.True(g.transform.position.x > 0 && i.transform.position.x > 0);
		Put(0, 0);
		Engine.RunSeconds(0.1f);
		Assert.True(g.GetComponent<NavMeshAgent>().velocity.x > 0 && i.GetComponent<NavMeshAgent>().velocity.x > 0);
	}

	[Fact]
	public void HitOutsideTheHitBoxDoesNothing () {
		// At z 13 the player is 7 from the enemies, far outside their 2-unit hit boxes, so Hit
		// kills no one.
		player = Level.Build();
		EnnemiBouncer b = Bouncer(new Vector3(0, 0, 20));
		EnnemiPatrouilleur2 g = Guard2(new Vector3(0, 0, 20));
		Put(0, 13);
		Engine.RunSeconds(0.3f);
		b.SendMessage("Hit");
		g.SendMessage("Hit");
		Assert.False(Dead());
	}

	[Fact]
	public void TurretSweepReverses () {
		player = Level.Build();
		Transform t = Turret(new Vector3(0, 0, 20)).tourelle.transform;
		Engine.Run(30);
		Assert.Equal(30f, t.eulerAngles.y, 2);
		Engine.Run(10);
		Assert.Equal(20f, t.eulerAngles.y, 2);
	}

	[Fact]
	public void NoChaseWhileThePlayerIsDead () {
		// The player is killed before coming into view, so Igogor still sees the player but stays
		// Passif, like the other two, which stay in their resting states.
		player = Level.Build();
		EnnemiPatrouilleur2 g = Guard2(new Vector3(0, 0, 20));
		EnnemiBouncer b = Bouncer(new Vector3(0, 0, 20));
		Igogor i = Igor(new Vector3(0, 0, 20));
		player.GetComponent<DetectCollision>().hit();
		Put(0, 14);
		Engine.RunSeconds(1);
		Assert.True(i.GetComponent<EnemySight>().joueurVisible);
		Assert.Equal(EnnemiPatrouilleur2.State.Passif, g.currentState);
		Assert.Equal(EnnemiBouncer.State.Idle, b.currentState);
		Assert.Equal(Igogor.State.Passif, i.currentState);
	}
}
