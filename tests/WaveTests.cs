using UnityEngine;
using Xunit;

public class WaveTests
{
	[Fact]
	public void HealthPackRefillsHealthAndGoes()
	{
		WaveScene w = Scene.Wave();
		w.packs.healthPrefabs = new[] { w.healthPack };
		w.packs.yieldTimeMin = 5; w.packs.yieldTimeMax = 6;
		w.player.transform.position = new Vector3(10.8f, 1, 20);
		w.health.bu = 100;

		Engine.Run(4f);
		Assert.Equal(100, w.health.bu);
		Engine.Run(2f);

		Assert.Equal(250, w.health.bu);
		Assert.True(w.packs.isSpawning, "the next pack is on its way once the last one is taken");
		Assert.Empty(Engine.errors);
	}
}
