using UnityEngine;
using Xunit;

public class LevelJobs : Scene {

	[Fact]
	public void J39_TextureScrollOffsetIsTimeTimesSpeed () {
		GameObject pipe = Level.Make("Tuyau", Vector3.zero);
		pipe.AddComponent<Renderer>();
		pipe.AddComponent<texturescroll>().scrollSpeed = 0.5f;
		pipe.SetActive(true);
		Engine.RunSeconds(4);
		Assert.Equal(2f, pipe.renderer.material.GetTextureOffset("_MainTex").y, 3);
	}
}
