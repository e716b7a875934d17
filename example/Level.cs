// The smallest level that sets the game going, built on the engine stand-in as the editor would have set it:
// ground, resources, tutorial, the main camera and the player rig.
using UnityEngine;

public static class Level {

	// Built inactive, so that its fields are set before Awake; SetActive(true) starts it.
	public static GameObject Make (string name, Vector3 position) {
		GameObject g = new GameObject(name);
		g.SetActive(false);
		g.transform.position = position;
		return g;
	}

	/// <summary>
	/// The child keeps its own active flag on. While the parent is still inactive from Make, the
	/// child stays dormant and wakes together with the parent.
	/// </summary>
	public static GameObject Child (GameObject parent, string name, Vector3 localPosition) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		g.transform.localPosition = localPosition;
		return g;
	}

	public static BoxCollider Box (GameObject g, Vector3 size, bool trigger = false) {
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// The ground, resources and tutorial go live first. The camera's scripts get the player's
	/// transform while the player is still inactive. The player is activated last, once every field
	/// its components need is set, and is returned.
	/// </summary>
	public static GameObject Build () {
		// A box one unit high centred at y -0.5 puts the ground's top at y 0, and it spans 200 by
		// 200.
		GameObject ground = Make("Sol", new Vector3(0, -0.5f, 0));
		ground.layer = (int)GlobalEnum.LayerEnum.Ground;
		Box(ground, new Vector3(200, 1, 200));
		ground.SetActive(true);

		GameObject resources = Make("GestionRessources", Vector3.zero);
		// Program finds the resource counter by this tag, and the 5 set below is the starting
		// count it prints.
		resources.tag = "GestionRessources";
		resources.AddComponent<RessourceController>().nombreRessources = 5;
		resources.SetActive(true);

		GameObject tutorial = Make("Tutoriel", Vector3.zero);
		tutorial.AddComponent<UISprite>();
		tutorial.AddComponent<TweenPosition>().enabled = false;
		tutorial.AddComponent<Tutoriel>();
		tutorial.SetActive(true);

		GameObject player = Make("Zack", Vector3.zero);
		player.tag = "Player";
		player.layer = (int)GlobalEnum.LayerEnum.Player;

		GameObject camera = Make("Main Camera", new Vector3(0, 2, -10));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		CameraScript follow = camera.AddComponent<CameraScript>();
		follow.player = player.transform;
		follow.playerTarget = player.transform;
		TargetingCameraScript aiming = camera.AddComponent<TargetingCameraScript>();
		// The aiming point is a child of the player, 0.8 to the right, 2.5 up and 3 behind, so it
		// moves with the player.
		aiming.targetingPoint = Child(player, "Visee", new Vector3(0.8f, 2.5f, -3)).transform;
		aiming.speedCamera = 5;
		// Only CameraScript runs at start, and the aiming and falling cameras stay off. Controller
		// reads FallingCamera.enabled to tell a fall from death.
		aiming.enabled = false;
		camera.AddComponent<FallingCamera>().playerTarget = player.transform;
		camera.GetComponent<FallingCamera>().enabled = false;
		camera.SetActive(true);

		PlayerController controller = player.AddComponent<PlayerController>();
		// This is read only after PlayerController is added, so a CharacterController must be on
		// the player by then.
		player.GetComponent<CharacterController>().center = new Vector3(0, 1, 0);
		controller.springObject = Child(player, "Ressort", Vector3.zero);
		controller.springObject.AddComponent<Animation>();
		controller.springObject2 = Child(player, "Ressort2", Vector3.zero);
		controller.springObject2.AddComponent<Animation>();
		player.AddComponent<AbilityLocker>();

		DeltaPlaneController glide = player.AddComponent<DeltaPlaneController>();
		glide.deltaplaneAnim = Child(player, "ParachuteAnim", Vector3.zero);
		glide.deltaplaneAnim.AddComponent<Animation>();
		glide.deltaplane = Child(player, "Parachute", new Vector3(0, 2.5f, 0));
		glide.deltaplane.AddComponent<Renderer>().enabled = false;
		glide.enabled = false;

		TargetingController targeting = player.AddComponent<TargetingController>();
		// Prefabs are templates for Instantiate, and the Renderer added here goes onto each copy.
		GameObject marker = Engine.Prefab("Cible");
		marker.AddComponent<Renderer>();
		targeting.targetPrefab = marker.transform;
		targeting.courbePrefab = Engine.Prefab("Courbe");
		targeting.enabled = false;

		BallProperty ball = player.AddComponent<BallProperty>();
		ball.ball = Engine.Prefab("Balle");
		ball.ball.AddComponent<SphereCollider>().isTrigger = true;
		ball.ball.GetComponent<SphereCollider>().radius = 0.25f;
		ball.Explosion = Engine.Prefab("Explosion");
		// Throws start 1.5 up and 1 ahead of the player, and the paper plane below reuses the same
		// point.
		ball.LaunchPosition = Child(player, "Lancer", new Vector3(0, 1.5f, 1)).transform;
		ball.SplashRadius = 3;
		ball.Speed = 1;
		ball.Curve = 10;

		PlaneProperty plane = player.AddComponent<PlaneProperty>();
		plane.plane = Engine.Prefab("Avion");
		plane.LaunchPosition = ball.LaunchPosition;

		player.AddComponent<DetectCollision>();
		Child(player, "Vue", new Vector3(0, 1.5f, 0)).tag = "playerSightPosition";
		player.SetActive(true);
		return player;
	}

	// The controller in use, read from the components that ControllerSwitch turns on.
	public static string Controller (GameObject player) {
		// The checks run in this order, so an enabled glider wins over the others. With all three
		// player controllers off, the result is "Fall" if FallingCamera is on and "Dead"
		// otherwise.
		if (player.GetComponent<DeltaPlaneController>().enabled) return "DeltaPlane";
		if (player.GetComponent<TargetingController>().enabled) return "Targeting";
		if (player.GetComponent<PlayerController>().enabled) return "Normal";
		return Camera.main.GetComponent<FallingCamera>().enabled ? "Fall" : "Dead";
	}
}
