/*
 * Runs the wave scene over simulated time to check enemy spawning, wave and boss makeup, enemy
 * chase and attack, the gun's firing and reloading, player death, kill rewards and pickups.
 * Enemies gathers everything tagged Zomb or skeletonDark, and KillAll steps a frame before zeroing
 * their health. Time moves only through Engine.Frame, Run and RunUntil, and each test ends by
 * asserting that no script logged an error. Unlike the shop tests, most start from a plain
 * Scene.Wave without the level 20 and 10000 gold setup.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests
{
	static List<GameObject> Enemies()
	{
		// Both tags count as enemies; the wave checks read their clone names.
		return GameObject.FindGameObjectsWithTag("Zomb").Concat(GameObject.FindGameObjectsWithTag("skeletonDark")).ToList();
	}

	/// <summary>Kills every enemy once those spawned this frame have started.</summary>
	static void KillAll()
	{
		Engine.Frame(0.02f);
		// Zero health only marks them; the enemy scripts carry out the deaths on later frames.
		foreach (GameObject e in Enemies()) e.GetComponent<EnemyHealth>().Enemy_Health = 0;
	}

	[Fact]
	public void WavesSpawnAtThePointsHoldAtTheCapAndBringBosses()
	{
		WaveScene w = Scene.Wave();
		// With the cap at 3, the loop records the time at which enemyCounter first rises past each
		// count over 22 seconds of 0.02 second frames.
		w.spawner.maxSpawns = 3;
		List<float> at = new List<float>();
		while (Time.time < 22)
		{
			Engine.Frame(0.02f);
			if (w.spawner.enemyCounter > at.Count) at.Add(Time.time);
		}
		Assert.Equal(3, Enemies().Count);
		for (int i = 0; i < 3; i++)
			Assert.InRange(at[i] - (i == 0 ? 0 : at[i - 1]), 2f, 5.02f);
		foreach (GameObject e in Enemies())
			Assert.Contains(w.spawnPoints, p => e.transform.position == new Vector3(p.position.x, 0, p.position.z));
		// The spawner keeps isSpawning true while it waits at the cap.
		Assert.True(w.spawner.isSpawning, "wave 1 waits at the cap");

		KillAll();
		// Killing all three lets wave 1 end; the test then expects two enemies present and
		// waveNumber still at 1.
		Assert.True(Engine.RunUntil(() => !w.spawner.isSpawning, 12));
		Assert.Equal(2, Enemies().Count);
		Assert.Equal(1, w.spawner.waveNumber);

		// Shorter delays and a cap of 50 let waves 2 to 6 each finish within 20 seconds.
		w.spawner.yieldTimeMin = 0.1f; w.spawner.yieldTimeMax = 0.2f; w.spawner.maxSpawns = 50;
		Dictionary<int, List<string>> waves = new Dictionary<int, List<string>>();
		for (int n = 2; n <= 6; n++)
		{
			KillAll();
			// Each round kills the previous wave and waits until both the spawner and the boss
			// spawner have finished wave n before recording names.
			Assert.True(Engine.RunUntil(() => w.spawner.waveNumber == n && !w.spawner.isSpawning && !w.bossSpawner.isSpawning, 20), "wave " + n);
			waves[n] = Enemies().Select(e => e.name).ToList();
		}
		// Waves: 2 has ten zombies, 3 has fifteen including both boss kinds, 4 twenty zombies, 5
		// twenty-five zombies plus one bigBoss, and in 6 the boss count equals bossCounter.
		Assert.Equal(Enumerable.Repeat("zombie(Clone)", 10), waves[2]);
		Assert.Equal(15, waves[3].Count);
		Assert.Contains("bossLow(Clone)", waves[3]);
		Assert.Contains("bossHigh(Clone)", waves[3]);
		Assert.Equal(Enumerable.Repeat("zombie(Clone)", 20), waves[4]);
		Assert.Equal(new[] { "bigBoss(Clone)" }, waves[5].Where(n => n != "zombie(Clone)"));
		Assert.Equal(26, waves[5].Count);
		Assert.Equal(waves[6].Count(n => n.StartsWith("boss")), w.spawner.bossCounter);
		Assert.InRange(w.spawner.bossCounter, 1, 29);
		// maxSpawns ends at 52 after being set to 50.
		Assert.Equal(52, w.spawner.maxSpawns);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void OlderSpawnersEndTheWaveAndCountTheBossBesideItsEnemy()
	{
		WaveScene w = Scene.Wave();
		w.spawner.enabled = false;
		// The current spawner is disabled and both older spawner components go on one new object,
		// so only they spawn.
		GameObject s = Scene.Obj("OldSpawners", "Untagged", typeof(masterSp123awnScript), typeof(masterSpawnScript1));
		masterSp123awnScript a = s.GetComponent<masterSp123awnScript>();
		masterSpawnScript1 b = s.GetComponent<masterSpawnScript1>();
		a.spawnPoints = b.spawnPoints = w.spawnPoints;
		a.enemyPrefabs = new[] { w.ai }; a.bossPrefabs = new[] { w.ai2 };
		b.enemyPrefabs = new[] { w.zombie }; b.bossPrefabs = w.spawner.bossPrefabs;
		a.yieldTimeMin = a.yieldTimeMax = b.yieldTimeMin = b.yieldTimeMax = 0;
		// Zero delays and bossWave 1 bring the boss in the first wave.
		a.bossWave = b.bossWave = 1;
		Engine.Run(1f);
		// The first spawner's enemies are found by their walker and runner clone names among
		// Untagged objects; the second's are counted through Enemies.
		int aSpawned = GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "walker(Clone)" || g.name == "runner(Clone)");
		// Each reports 6 spawned, a counter of 6 and spawning finished, so the boss is counted in
		// enemyCounter beside the wave's enemies.
		Assert.Equal((6, 6, false), (aSpawned, a.enemyCounter, a.isSpawning));
		Assert.Equal((6, 6, false), (Enemies().Count, b.enemyCounter, b.isSpawning));
		Assert.Empty(Engine.errors);
	}

	static float Range(WaveScene w, GameObject e) { return Vector3.Distance(w.player.transform.position, e.transform.position); }

	[Fact]
	public void ZombiesIdleOutOfRangeThenChaseAndHitThePlayerByWave()
	{
		WaveScene w = Scene.Wave();
		// The damage values expected below are those at wave 6: 10 for the zombie and 20 for ai
		// and ai2.
		w.spawner.waveNumber = 6;
		int bu = w.health.bu;
		foreach (var (prefab, damage) in new[] { (w.zombie, 10), (w.ai, 20), (w.ai2, 20) })
		{
			// Spawned 60 from the player, which is out of chase range.
			GameObject e = w.Spawn(prefab, 10, 60);
			Animation anim = e.GetComponent<Animation>();
			Engine.Run(1f);
			Assert.Equal("idle", anim.clip);
			Assert.Equal(60, Range(w, e), 0);
			e.transform.position = new Vector3(10, 0, 20);
			Engine.Run(1f);
			Assert.Equal("RunninInPlace", anim.clip);
			// Moved to 20 away, the enemy chases with RunninInPlace and is 10 to 17 away after a
			// second.
			Assert.InRange(Range(w, e), 10, 17);
			Assert.True(Engine.RunUntil(() => w.health.bu < bu, 5), prefab.name + " reaches and hits");
			Assert.Equal(bu - damage, w.health.bu);
			Engine.Run(1f);
			Assert.Equal(bu - damage, w.health.bu);
			// The first hit lands within 5 seconds, no second hit comes in the next second, then
			// one comes within 1.5 more, which puts the attack interval between 1 and 2.5 seconds.
			Assert.True(Engine.RunUntil(() => w.health.bu == bu - 2 * damage, 1.5f), prefab.name + " hits again after attackTime");
			// bu carries over so the next prefab's damage is measured from the current health.
			bu = w.health.bu;
			Object.Destroy(e);
			// Destroy takes effect at the end of the frame, so a frame is stepped before the next
			// spawn.
			Engine.Frame(0.02f);
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void RangedZombieSpitHurtsThePlayerByWave()
	{
		WaveScene w = Scene.Wave();
		w.spawner.waveNumber = 6;
		GameObject e = w.Spawn(w.zombie, 10, 9);
		e.GetComponent<newAI>().rangedAttack = true;
		Assert.True(Engine.RunUntil(() => w.health.bu < 250, 3));
		// A ranged zombie 9 away hits within 3 seconds for 7 to 11 off full health of 250 and
		// doesn't move.
		Assert.InRange(w.health.bu, 250 - 11, 250 - 7);
		Assert.Equal(9, Range(w, e), 0);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void StuckZombieIsMovedToTheSpawnPoint()
	{
		WaveScene w = Scene.Wave();
		GameObject e = w.Spawn(w.zombie, 10, 20);
		Engine.Frame(0.02f);
		e.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 0;
		Vector3 at = e.transform.position;
		Engine.Run(5f);
		Assert.Equal(at, e.transform.position);
		Engine.Run(2f);
		// With speed 0 the zombie stays still for 5 seconds, then within 2 more it is moved to the
		// spawn point at (0, 0, 20).
		Assert.Equal(new Vector3(0, 0, 20), e.transform.position);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GunFiresAtItsRateSpendsTheClipAndTheKillPaysOut()
	{
		WaveScene w = Scene.Wave();
		// Every spawn point is moved to (10, 1, 20) so the first zombie appears 20 in front of the
		// player.
		foreach (Transform p in w.spawnPoints) p.position = new Vector3(10, 1, 20);
		Assert.True(Engine.RunUntil(() => w.spawner.enemyCounter == 1, 6));
		Engine.Frame(0.02f);
		GameObject z = Enemies()[0];
		EnemyHealth eh = z.GetComponent<EnemyHealth>();
		w.gun.buttonPress();
		Assert.Equal("STOP\nFIRING", w.fireText.text);
		Assert.True(Engine.RunUntil(() => eh.Enemy_Health < 20, 1));
		// Enemy health starts at 20 and the first hit takes 5 to 8.
		Assert.InRange(eh.Enemy_Health, 20 - 8, 20 - 5);
		GameObject flash = w.muzzle.transform.GetChild(0).gameObject;
		Assert.True(w.muzzle.on && Engine.RunUntil(() => flash.activeSelf, 0.2f), "the muzzle flash shows");
		Vector3 at = z.transform.position;
		// While z exists its position is stored; once destroyed the Unity object tests false, so
		// at holds the position where it died.
		Assert.True(Engine.RunUntil(() => { if (z) at = z.transform.position; return !z; }, 1));
		Assert.Equal(1, w.level.score);
		Assert.InRange(w.level.experience, 6, 9);
		Assert.InRange(w.level.gold, 6, 9);
		Assert.Equal(1, PlayerPrefs.GetInt("LifetimeKills"));
		Assert.Equal(1, w.getScore.playerScore);
		Assert.Equal(0, w.spawner.enemyCounter);
		// The kill pays score 1, experience and gold of 6 to 9, and one lifetime kill, and the
		// Dead object appears where the zombie died.
		Assert.Equal(at, GameObject.FindWithTag("Dead").transform.position);

		int clip = w.gun.clip;
		Engine.Run(2f);
		// Two seconds of steady fire use 24 to 26 rounds.
		Assert.InRange(clip - w.gun.clip, 24, 26);
		Assert.True(Engine.RunUntil(() => w.gun.clip == 0, 5));
		Engine.Frame(0.02f);
		Assert.Equal("CLIP\nEMPTY", w.fireText.text);
		Assert.True(w.reload.activeSelf);
		Assert.False(w.gun.firing || w.muzzle.on || flash.activeSelf);
		Assert.Equal(1000, w.gun.ammo);
		Input.Hold(KeyCode.R);
		Engine.Frame(0.02f);
		// Reserve ammo is untouched until R is pressed, which moves 50 from it: clip 50, reserve
		// 950.
		Assert.Equal((50, 950, "FIRE", false), (w.gun.clip, w.gun.ammo, w.fireText.text, w.reload.activeSelf));

		Input.Hold(KeyCode.R, false);
		w.gun.ammo = 20;
		w.gun.buttonPress();
		Assert.True(Engine.RunUntil(() => w.reload.activeSelf, 6));
		w.gun.reload();
		// With only 20 in reserve, reload fills the clip to 20 and empties the reserve.
		Assert.Equal((20, 0, "FIRE", false), (w.gun.clip, w.gun.ammo, w.fireText.text, w.reload.activeSelf));
		w.shop.wepID = 5;
		w.gun.ammoRPG = 3;
		Input.Hold(KeyCode.R);
		Engine.Frame(0.02f);
		// wepID 5 selects the RPG; with 3 rockets in reserve, R loads all three.
		Assert.Equal((3, 0), (w.gun.clipRPG, w.gun.ammoRPG));
		w.gun.buttonPress();
		Engine.Run(0.5f);
		Assert.Equal(2, w.gun.clipRPG);
		Assert.False(w.gun.firing, "one rocket a press");
		// One press fires one rocket and stops, and the normal clip stays at 20.
		Assert.Equal(20, w.gun.clip);
		w.gun.ammoRPG = 10;
		w.gun.reload();
		// With 2 loaded and 10 in reserve, reload tops up to 5: 3 taken, 7 left.
		Assert.Equal((5, 7), (w.gun.clipRPG, w.gun.ammoRPG));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheMouseFiresOnFramesWithNoPhysicsStepAndTheRpgOneRocketAClick()
	{
		WaveScene w = Scene.Wave();
		w.gs.PCMODE = true;
		Engine.Frame(0.02f);
		Input.Hold("mouse 0");
		// Stepping in 0.01 second frames gives frames with no physics step, and the click and the
		// release must each register on such a frame.
		Engine.Run(0.02f, 0.01f);
		Assert.True(w.gun.firing, "a click on a frame with no physics step");
		Input.Hold("mouse 0", false);
		Engine.Frame(0.01f);
		Assert.False(w.gun.firing, "a release on a frame with no physics step");
		w.shop.wepID = 5;
		w.gun.clip = 0; w.gun.clipRPG = 2;
		Input.Hold("mouse 0");
		Engine.Run(0.5f);
		// Holding the mouse with the RPG fires one rocket, 2 down to 1, then firing and btnPressed
		// both end.
		Assert.Equal((1, false, false), (w.gun.clipRPG, w.gun.firing, w.gun.btnPressed));
		w.shop.wepID = 1;
		w.gun.clip = 5; w.gun.ammo = 0;
		// The release, frame and press give a fresh click; with 5 rounds and no reserve the clip
		// must still empty.
		Input.Hold("mouse 0", false); Engine.Frame(0.02f); Input.Hold("mouse 0");
		Assert.True(Engine.RunUntil(() => w.gun.clip == 0, 1), "the last clip fires with no ammo in reserve");
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HitsDownToZeroOpenTheDeathScreenAndStopTheGun()
	{
		WaveScene w = Scene.Wave();
		w.gs.PCMODE = true;
		w.health.bu = 15;
		w.level.score = 7;
		w.Spawn(w.ai, 0, 17);
		Input.Hold("mouse 0");
		Engine.Run(0.5f);
		Assert.Equal(new Vector3(0, 1, 20), w.player.transform.position);
		Assert.True(w.gun.firing && w.gun.clip < 50, "the mouse fires in PC mode");
		Input.Hold("mouse 0", false);
		Assert.True(Engine.RunUntil(() => w.gs.dead, 5));
		// One hit takes 15 health to -5, so health can drop below zero.
		Assert.Equal(-5, w.health.bu);
		Engine.Run(0.1f);
		Assert.True(w.submit.activeSelf);
		Assert.Equal("7", w.score.text);
		// The death screen shows the submit panel and a score of 7, and movement and look are
		// turned off.
		Assert.False(w.player.GetComponent<PlayerRelativeControl>().enabled || w.player.GetComponent<MouseLook>().enabled);
		int clip = w.gun.clip;
		Input.Hold("mouse 0");
		Engine.Run(0.5f);
		Assert.False(w.gun.firing);
		// Mouse firing is ignored once dead, so the clip keeps its count.
		Assert.Equal(clip, w.gun.clip);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LavaKillsAtOnce()
	{
		WaveScene w = Scene.Wave();
		Engine.Run(0.1f);
		w.player.transform.position = new Vector3(-20, 1, 0);
		Engine.Run(0.1f);
		// At x -20 the player is on lava, which sets health to 0 and opens the death screen.
		Assert.Equal(0, w.health.bu);
		Assert.True(w.gs.dead && w.submit.activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void KillsLevelUpAndAnAdRewardPaysOnce()
	{
		WaveScene w = Scene.Wave();
		GameObject z = w.Spawn(w.zombie, 10, 60);
		w.level.experience = 95;
		Engine.Frame(0.02f);
		z.GetComponent<EnemyHealth>().Enemy_Health = 0;
		Engine.Run(0.1f);
		// 95 experience plus one kill reaches the threshold: level 1, experience reset to 0 with
		// the surplus not kept, and 166 needed for the next level.
		Assert.Equal((1, 0, 166), (w.level.level, w.level.experience, w.level.expToLevel));
		Assert.InRange(w.level.expPerZombie, 6 + 5, 9 + 5);
		int gold = w.level.gold;
		w.rewards.addPlayed = true;
		Engine.Run(1f);
		// The ad reward pays once within a second, giving 1000 gold and a level, 276 then being
		// needed, and both flags are cleared.
		Assert.Equal((2, 0, 276, gold + 1000), (w.level.level, w.level.experience, w.level.expToLevel, w.level.gold));
		Assert.False(w.rewards.addPlayed || w.rewards.rewardGiven);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void DoubleExpAndDoubleGoldDoubleAKillsPay()
	{
		WaveScene w = Scene.Wave();
		w.level.doubleExp = w.level.doubleG = true;
		GameObject z = w.Spawn(w.zombie, 10, 60);
		Engine.Frame(0.02f);
		z.GetComponent<EnemyHealth>().Enemy_Health = 0;
		Engine.Frame(0.02f);
		// With both doubles a kill gives twice expPerZombie and an even gold amount of 12 to 18,
		// twice the normal 6 to 9.
		Assert.Equal(2 * w.level.expPerZombie, w.level.experience);
		Assert.InRange(w.level.gold, 12, 18);
		Assert.Equal(0, w.level.gold % 2);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PickupsDoWhatTheySayLowerTheCounterAndGo()
	{
		WaveScene w = Scene.Wave();
		w.packs.yieldTimeMin = 1; w.packs.yieldTimeMax = 2;
		w.health.bu = 100;
		w.gun.ammo = 10; w.gun.ammoMax = 300; w.gun.clip = 3;
		// Each prefab is spawned in turn; moving the player to (25, 1, 10) collects it within 0.1
		// seconds, and the counter returns to 0.
		foreach (GameObject p in new[] { w.healthUp, w.ammoRefill, w.upgrade, w.ammoPack, w.ammoPack })
		{
			w.packs.healthPrefabs = new[] { p };
			Engine.Run(1.1f);
			Assert.Equal(1, w.packs.packCounter);
			w.player.transform.position = new Vector3(25, 1, 10);
			Engine.Run(0.1f);
			w.player.transform.position = new Vector3(10, 1, 0);
			Assert.Equal(0, w.packs.packCounter);
			Assert.Null(GameObject.FindWithTag("pickup"));
			// The health pickup raises max health to 290 and heals fully, and the ammo refill
			// fills the reserve to ammoMax 300 and the clip to 50.
			if (p == w.healthUp) Assert.Equal((290, 290), (w.health.maxHealth, w.health.bu));
			if (p == w.ammoRefill) Assert.Equal((300, 50), (w.gun.ammo, w.gun.clip));
			// The upgrade raises ammoMax to 325 and refills; the first ammo pack fills to 325, and
			// the second, with the RPG selected, leaves gun ammo at 10.
			if (p == w.upgrade) { Assert.Equal((325, 325), (w.gun.ammoMax, w.gun.ammo)); w.gun.ammo = 10; }
			if (p == w.ammoPack) { Assert.Equal(w.shop.wepID == 5 ? 10 : 325, w.gun.ammo); w.gun.ammo = 10; w.shop.wepID = 5; }
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HealthPackRefillsHealthAndGoes()
	{
		WaveScene w = Scene.Wave();
		w.packs.healthPrefabs = new[] { w.healthPack };
		w.packs.yieldTimeMin = 5; w.packs.yieldTimeMax = 6;
		w.player.transform.position = new Vector3(25.8f, 1, 10);
		w.health.bu = 100;

		// The pack takes 5 to 6 seconds to spawn under the player, so health is unchanged at 4
		// seconds and refilled to 250 by 6, with the next pack already on its way.
		Engine.Run(4f);
		Assert.Equal(100, w.health.bu);
		Engine.Run(2f);

		Assert.Equal(250, w.health.bu);
		Assert.True(w.packs.isSpawning, "the next pack is on its way once the last one is taken");
		Assert.Empty(Engine.errors);
	}
}
