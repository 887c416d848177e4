using UnityEngine;
using Xunit;

public class WaveTests
{
	[Fact]
	public void HealthPackRefillsHealthAndGoes()
	{
		Scene.New();
		Scene.Ground();
		GameObject settings = Scene.Obj("Settings", "Settings", typeof(SpawnHealthPack));
		GameObject point = Scene.Obj("HealthSpawn").GetComponent<Transform>().At(0, 3, 0).gameObject;
		GameObject packPrefab = Scene.Prefab("HealthPack", "Untagged", typeof(BoxCollider), typeof(pack));
		packPrefab.GetComponent<BoxCollider>().isTrigger = true;
		packPrefab.GetComponent<pack>().healthup = true;
		SpawnHealthPack spawner = settings.GetComponent<SpawnHealthPack>();
		spawner.spawnPoints = new[] { point.transform };
		spawner.healthPrefabs = new[] { packPrefab };
		spawner.yieldTimeMin = 5; spawner.yieldTimeMax = 6;
		health h = Scene.Obj("Player", "Player", typeof(CharacterController), typeof(health)).GetComponent<health>().At(0.8f, 1, 0);
		h.bu = 100;

		Engine.Run(4f);
		Assert.Equal(100, h.bu);
		Engine.Run(2f);

		Assert.Equal(250, h.bu);
		Assert.True(spawner.isSpawning, "the next pack is on its way once the last one is taken");
		Assert.Empty(Engine.errors);
	}
}
