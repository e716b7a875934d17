using UnityEngine;
using Xunit;

public class EnemyJobs : Scene {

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
}
