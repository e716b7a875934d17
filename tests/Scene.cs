using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene {
	protected Scene () { Engine.Reset(); }
}

// The start's level, its player settled on the ground.
public abstract class RigScene : Scene {
	protected GameObject player;
	protected RessourceController resources;

	protected RigScene () {
		player = Level.Build();
		resources = GameObject.Find("GestionRessources").GetComponent<RessourceController>();
		Engine.RunSeconds(0.2f);
	}

	protected Vector3 At { get { return player.transform.position; } }
}
