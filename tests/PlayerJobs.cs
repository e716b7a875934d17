/*
 * Drives the player on the level that RigScene builds, holding buttons and axes over Engine time.
 * It asserts position, facing, controller state read through Level.Controller, resources and
 * camera placement. Hold presses a button for a span, Peak records the highest y over stepped
 * frames, and SpringThenOpen chains a spring jump with a parachute opening in the air. These tests
 * start with five resources, as the asserted counts of four and three show.
 */
using UnityEngine;
using Xunit;

public class PlayerJobs : RigScene {

	/// <summary>
	/// A span of 0.02 s serves as a single-frame press in this file.
	/// </summary>
	void Hold (string button, float seconds) {
		Input.SetButton(button, true);
		Engine.RunSeconds(seconds);
		Input.SetButton(button, false);
	}

	/// <summary>
	/// Steps seconds / 0.02 frames and keeps the largest y seen, starting from the current height;
	/// a player standing on the ground gives 0.
	/// </summary>
	float Peak (float seconds) {
		float top = At.y;
		for (int i = 0; i < seconds / 0.02f; i++) { Engine.Frame(); top = System.Math.Max(top, At.y); }
		return top;
	}

	/// <summary>
	/// Presses the spring, rises for 0.6 s, then a one-frame DeltaPlane press opens the parachute
	/// mid-air.
	/// </summary>
	void SpringThenOpen () {
		Hold("Ressort", 0.02f);
		Engine.RunSeconds(0.6f);
		Hold("DeltaPlane", 0.02f);
	}

	[Fact]
	public void J1_WalkFollowsTheCameraAndFacesTheMove () {
		Input.SetAxis("Vertical", -1);
		Engine.RunSeconds(0.5f);
		// Walking back for 0.5 s reaches z -4, which is 8 units per second, and turns the player
		// to 180 degrees.
		Assert.Equal(-4f, At.z, 1);
		Assert.Equal(180f, player.transform.eulerAngles.y, 1);
		// A wall on the Ennemy layer, spanning z -6 to -5, is placed ahead. The player is expected
		// to stay at z -4.
		GameObject wall = Level.Make("Mur", new Vector3(0, 1, -5.5f));
		wall.layer = (int)GlobalEnum.LayerEnum.Ennemy;
		Level.Box(wall, new Vector3(4, 2, 1));
		wall.SetActive(true);
		Engine.RunSeconds(0.5f);
		Assert.Equal(-4f, At.z, 1);
	}

	[Fact]
	public void J2_JumpOncePerPress () {
		Input.SetButton("Jump", true);
		// Holding Jump gives one jump peaking between 0.8 and 1.2. Kept held, the player stays
		// grounded, so a new jump needs a release first.
		Assert.InRange(Peak(0.8f), 0.8f, 1.2f);
		Assert.Equal(0f, Peak(0.8f), 2);
		Input.SetButton("Jump", false);
		Engine.Frame();
		Hold("Jump", 0.1f);
		Assert.InRange(Peak(0.5f), 0.8f, 1.2f);
	}

	[Fact]
	public void J3_SpringSpendsAResourceAndJumpsHigh () {
		Tutoriel tutorial = GameObject.Find("Tutoriel").GetComponent<Tutoriel>();
		// The spring tutorial is opened first so the test can see that the spring closes it,
		// leaving Type empty.
		tutorial.OuvrirTutoriel("Ressort");
		PlayerController controller = player.GetComponent<PlayerController>();
		Hold("Ressort", 0.1f);
		// The spring spends one resource (five to four) and shows and animates both spring
		// objects. The jump peaks between 7.5 and 8.5.
		Assert.Equal(4, resources.nombreRessources);
		Assert.True(controller.springObject.activeSelf && controller.springObject2.activeSelf);
		Assert.True(controller.springObject.GetComponent<Animation>().isPlaying && controller.springObject2.GetComponent<Animation>().isPlaying);
		Assert.Equal("", tutorial.Type);
		Assert.InRange(Peak(1), 7.5f, 8.5f);
	}

	[Fact]
	public void SpringAndParachuteNeedAResource () {
		// With zero resources the spring neither lifts the player nor shows, and the parachute
		// after a jump stays Normal.
		resources.nombreRessources = 0;
		Hold("Ressort", 0.1f);
		Assert.Equal(0f, Peak(0.5f), 2);
		Assert.False(player.GetComponent<PlayerController>().springObject.activeSelf);
		Hold("Jump", 0.3f);
		Hold("DeltaPlane", 0.02f);
		Engine.Frame();
		Assert.Equal("Normal", Level.Controller(player));
	}

	[Fact]
	public void J4_LongFallKillsThenRevivesAtTheStart () {
		// A fall from 50 ends Dead within 2.4 s, and input cannot move the player while dead. 1.2
		// s later it is Normal again at the origin, with floatTimer reset to 0.
		player.transform.position = new Vector3(0, 50, 0);
		Engine.RunSeconds(2.4f);
		Assert.Equal("Dead", Level.Controller(player));
		Input.SetAxis("Vertical", 1);
		Engine.RunSeconds(1);
		Assert.Equal(0f, At.z, 2);
		Input.SetAxis("Vertical", 0);
		Engine.RunSeconds(1.2f);
		Assert.Equal("Normal", Level.Controller(player));
		Assert.Equal(0f, player.GetComponent<PlayerController>().floatTimer);
		Assert.True(At == Vector3.zero);
	}

	[Fact]
	public void J4_FallingOverThreeSecondsFallsThenRevives () {
		// From 500, 3.2 s of falling gives the Fall state, with the camera looking at the player;
		// 2.2 s later it is Normal on the ground.
		player.transform.position = new Vector3(0, 500, 0);
		Engine.RunSeconds(3.2f);
		Assert.Equal("Fall", Level.Controller(player));
		Vector3 look = (At - Camera.main.transform.position).normalized;
		Assert.True(Vector3.Distance(look, Camera.main.transform.forward) < 0.05f);
		Engine.RunSeconds(2.2f);
		Assert.Equal("Normal", Level.Controller(player));
		Assert.Equal(0f, At.y, 2);
	}

	[Fact]
	public void LandingKillsOnlyAboveFloatTimerLimit () {
		// The landing from 30 after 2 s leaves the player Normal and not dead.
		player.transform.position = new Vector3(0, 30, 0);
		Engine.RunSeconds(2);
		Assert.Equal("Normal", Level.Controller(player));
		Assert.False(player.GetComponent<DetectCollision>().isHeDead());
	}

	[Fact]
	public void J5_FollowCameraOrbitsComesBackAndAvoidsWalls () {
		Transform camera = Camera.main.transform;
		Input.SetAxis("Vertical", 1);
		Engine.RunSeconds(1);
		Input.SetAxis("Vertical", 0);
		Engine.RunSeconds(3);
		// After walking and settling, the camera sits 2 up and 10 behind the player.
		Assert.True(Vector3.Distance(camera.position, At + new Vector3(0, 2, -10)) < 0.5f);
		Input.SetAxis("Camera X", 1);
		Input.SetAxis("Camera Y", 1);
		Engine.RunSeconds(1.5f);
		Input.SetAxis("Camera X", 0);
		Engine.RunSeconds(1.5f);
		Input.SetAxis("Camera Y", 0);
		// The orbit inputs swing the camera to x below -5 at height 0, and CameraBack returns it
		// behind the player within 5 s.
		Assert.True(camera.position.x < -5);
		Assert.Equal(0f, camera.position.y, 2);
		Hold("CameraBack", 0.1f);
		Engine.RunSeconds(5);
		Assert.True(Vector3.Distance(camera.position, At + new Vector3(0, 2, -10)) < 0.5f);
		// A wall between the player and the camera, 5 units behind the player, pulls the camera in
		// to 3 to 4 units behind.
		GameObject wall = Level.Make("Mur", At + new Vector3(0, 2, -5));
		Level.Box(wall, new Vector3(6, 6, 0.5f));
		wall.SetActive(true);
		Engine.RunSeconds(5);
		Assert.InRange(camera.position.z - At.z, -4, -3);
	}

	[Fact]
	public void J6_ParachuteOpensAndClosesTargetAimsWhileHeld () {
		Tutoriel tutorial = GameObject.Find("Tutoriel").GetComponent<Tutoriel>();
		tutorial.OuvrirTutoriel("Parachute");
		SpringThenOpen();
		Engine.Frame();
		Assert.Equal("DeltaPlane", Level.Controller(player));
		// The spring and the parachute each spend one resource (five to three); closing the
		// parachute spends none.
		Assert.Equal(3, resources.nombreRessources);
		Assert.Equal("", tutorial.Type);
		Hold("DeltaPlane", 0.02f);
		Engine.Frame();
		Assert.Equal("Normal", Level.Controller(player));
		Assert.Equal(3, resources.nombreRessources);
		// Holding Target switches the state to Targeting and enables TargetingCameraScript in
		// place of CameraScript; releasing it restores both.
		Input.SetAxis("Target", 1);
		Engine.Frame();
		Assert.Equal("Targeting", Level.Controller(player));
		Assert.True(Camera.main.GetComponent<TargetingCameraScript>().enabled);
		Assert.False(Camera.main.GetComponent<CameraScript>().enabled);
		Input.SetAxis("Target", 0);
		Engine.Frame();
		Assert.Equal("Normal", Level.Controller(player));
		Assert.True(Camera.main.GetComponent<CameraScript>().enabled);
	}

	[Fact]
	public void ParachuteRefusedAfterItsAirTimeLimit () {
		// With a 0.5 s air-time limit, the press at 0.6 s is refused, and only the spring's
		// resource is spent.
		player.GetComponent<PlayerController>().floatDeltaplaneTimerLimit = 0.5f;
		SpringThenOpen();
		Engine.Frame();
		Assert.Equal("Normal", Level.Controller(player));
		Assert.Equal(4, resources.nombreRessources);
	}

	[Fact]
	public void J7_ParachuteGlidesTurnsAndLands () {
		// timeLimit 10 keeps the glide from ending on time, so landing ends it.
		player.GetComponent<DeltaPlaneController>().timeLimit = 10;
		SpringThenOpen();
		Engine.Frame();
		Renderer glider = player.GetComponent<DeltaPlaneController>().deltaplane.renderer;
		Assert.True(glider.enabled);
		Vector3 start = At;
		Engine.RunSeconds(1);
		// The player glides about 1 forward and 1 down per second; a second of Horizontal turns
		// the yaw 1.5 to 2.5 degrees.
		Assert.Equal(1f, At.z - start.z, 1);
		Assert.Equal(-1f, At.y - start.y, 1);
		Input.SetAxis("Horizontal", 1);
		Engine.RunSeconds(1);
		Assert.InRange(player.transform.eulerAngles.y, 1.5f, 2.5f);
		Input.SetAxis("Horizontal", 0);
		Engine.RunSeconds(5);
		Assert.Equal("Normal", Level.Controller(player));
		Assert.False(glider.enabled);
		Engine.RunSeconds(0.5f);
		Assert.Equal(0f, At.y, 2);
	}

	[Fact]
	public void ParachuteClosesAfterTimeLimitAndOnContact () {
		// Opened from 40 without the spring, the parachute is open at 4.9 s and closed at 5.1 s;
		// the second glide closes on hitting the rock placed ahead.
		player.transform.position = new Vector3(0, 40, 0);
		Engine.Frame();
		Hold("DeltaPlane", 0.02f);
		Engine.RunSeconds(4.9f);
		Assert.Equal("DeltaPlane", Level.Controller(player));
		Engine.RunSeconds(0.2f);
		Assert.Equal("Normal", Level.Controller(player));
		player.transform.position = new Vector3(0, 40, 0);
		Hold("DeltaPlane", 0.02f);
		Engine.RunSeconds(0.5f);
		GameObject rock = Level.Make("Rocher", At + new Vector3(0, 1, 2.5f));
		Level.Box(rock, Vector3.one);
		rock.SetActive(true);
		Engine.RunSeconds(0.5f);
		Assert.Equal("Normal", Level.Controller(player));
	}

	/// <summary>
	/// The trigger zone is a child of the pickup. Its ActivateObject unlocks the spring, gives 1.5
	/// resources and has particles to play on catch.
	/// </summary>
	ActivateObject Pickup (Vector3 position) {
		GameObject pickup = Level.Make("Objet", position);
		GameObject zone = Level.Child(pickup, "Zone", Vector3.zero);
		Level.Box(zone, new Vector3(2, 2, 2), true);
		ActivateObject activate = zone.AddComponent<ActivateObject>();
		activate.activateSpring = true;
		activate.giveRessources = 1.5f;
		activate.CatchItParticule = Level.Make("Particule", position);
		activate.CatchItParticule.AddComponent<ParticleSystem>();
		activate.CatchItParticule.SetActive(true);
		pickup.SetActive(true);
		return activate;
	}

	[Fact]
	public void J8_PickupUnlocksGivesResourcesAndGoes () {
		player.GetComponent<AbilityLocker>().spring = false;
		ActivateObject pickup = Pickup(new Vector3(0, 1, 3));
		Input.SetAxis("Vertical", 1);
		Engine.RunSeconds(0.3f);
		// The pickup 3 units ahead is reached within 0.3 s. It unlocks the spring, takes resources
		// from 5 to 7 and plays the particles, and its destroyed component compares equal to null.
		Assert.True(player.GetComponent<AbilityLocker>().spring);
		Assert.Equal(7, resources.nombreRessources);
		Assert.True(pickup.CatchItParticule.particleSystem.isPlaying);
		Assert.True(pickup == null);
	}

	[Fact]
	public void PickupIgnoresAnythingButThePlayer () {
		ActivateObject pickup = Pickup(new Vector3(10, 1, 0));
		// A crate overlapping the zone does not trigger it: resources stay at 5 and the component
		// remains.
		GameObject crate = Level.Make("Caisse", new Vector3(10, 1, 0));
		Level.Box(crate, Vector3.one);
		crate.SetActive(true);
		Engine.RunSeconds(0.2f);
		Assert.Equal(5, resources.nombreRessources);
		Assert.True(pickup != null);
	}

	[Fact]
	public void J9_DebugGliderFliesThenPutsThePlayerBack () {
		deltaplaneDebug debug = player.AddComponent<deltaplaneDebug>();
		debug.deltaplane = Engine.Prefab("Planeur");
		debug.speed = 5;
		debug.time = 1;
		// Tab hides the player and flies the glider at speed 5 for time 1. At 0.5 s the glider is
		// 2 to 3 ahead; by 1.1 s it is gone and the player is back at z 2.5 to 3.5.
		Input.SetKey(KeyCode.Tab, true);
		Engine.RunSeconds(0.5f);
		Assert.False(player.activeSelf);
		GameObject glider = GameObject.Find("Planeur(Clone)");
		Assert.InRange(glider.transform.position.z, 2, 3);
		Engine.RunSeconds(0.6f);
		Assert.True(player.activeSelf);
		Assert.True(glider == null);
		Assert.InRange(At.z, 2.5f, 3.5f);
		// With a wall face at z 6 ahead, a second flight, which needs Tab released for one frame
		// first, leaves the player at z 3.5 to 4.
		GameObject wall = Level.Make("Mur", new Vector3(0, 1, 6.5f));
		Level.Box(wall, new Vector3(4, 4, 1));
		wall.SetActive(true);
		Input.SetKey(KeyCode.Tab, false);
		Engine.Frame();
		Input.SetKey(KeyCode.Tab, true);
		Engine.RunSeconds(0.7f);
		Assert.True(player.activeSelf);
		Assert.InRange(At.z, 3.5f, 4);
	}

	[Fact]
	public void J10_TestMoverGoesForward () {
		GameObject mover = Level.Make("Test", new Vector3(0, 5, 0));
		mover.transform.eulerAngles = new Vector3(0, 90, 0);
		mover.AddComponent<CharacterController>();
		mover.AddComponent<test>();
		mover.SetActive(true);
		Input.SetAxis("Vertical", 1);
		Engine.RunSeconds(1);
		// At yaw 90 the mover goes along +x, one unit in one second of Vertical, and stays at y 5.
		Assert.True(mover.transform.position == new Vector3(1, 5, 0));
	}
}
