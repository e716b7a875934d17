using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene {
	protected Scene () { Engine.Reset(); }
}
