using UnityEngine;
using Xunit;

public class EffectsTests
{
	static void Near(Vector3 expected, Vector3 actual, float within = 0.01f)
	{
		Assert.True(Vector3.Distance(expected, actual) < within, "expected " + expected + " but was " + actual);
	}

	static void Keys(params string[] held)
	{
		foreach (string k in new[] { "w", "a", "s", "d" }) Input.Hold(k, System.Array.IndexOf(held, k) >= 0);
		Engine.Frame(0.02f);
	}

	// Job 1: the soldier's animation and steps.
	[Fact]
	public void SoldierRunsWalksBackAndStepsFromTheKeys()
	{
		Scene.New();
		GameObject soldier = Scene.Soldier();
		Animation anim = soldier.GetComponent<Animation>();
		AudioSource steps = soldier.GetComponent<AudioSource>();
		footsteps f = soldier.GetComponent<footsteps>();
		Engine.Frame(0.02f);
		Assert.Equal("soldierIdle", anim.clip);

		Input.SetAxis("Vertical", 1);
		Keys("w");
		Assert.Equal("soldierRun", anim.clip);
		Assert.Same(f.walk, steps.clip);
		Assert.True(steps.isPlaying);
		Input.Hold("left shift");
		Engine.Frame(0.02f);
		Assert.Same(f.run, steps.clip);
		Assert.True(steps.isPlaying);

		Input.Hold("left shift", false);
		Input.SetAxis("Vertical", 0);
		Keys();
		Assert.Equal("soldierIdle", anim.clip);
		Assert.False(steps.isPlaying);

		Input.SetAxis("Vertical", -1);
		Keys("s");
		Assert.Equal("soldierWalk", anim.clip);
		Assert.Equal(-1, anim["soldierWalk"].speed);
		Assert.Same(f.walk, steps.clip);
		Assert.True(steps.isPlaying);
		Assert.Empty(Engine.errors);
	}

	// Job 1: the menu zombie.
	[Fact]
	public void MenuZombieIdlesAndGrowlsEveryFiveSeconds()
	{
		Scene.New();
		GameObject z = Scene.Obj("MenuZombie", "Untagged", typeof(Animation), typeof(AudioSource), typeof(loginani));
		loginani l = z.GetComponent<loginani>();
		AudioClip[] growls = { l.chaseSound1 = new AudioClip(), l.chaseSound2 = new AudioClip(), l.chaseSound3 = new AudioClip() };
		AudioSource voice = z.GetComponent<AudioSource>();

		Engine.Run(2.9f);
		Assert.Equal("idle", z.GetComponent<Animation>().clip);
		Assert.Equal(WrapMode.Loop, z.GetComponent<Animation>()["idle"].wrapMode);
		Assert.Empty(voice.oneShots);
		Engine.Run(0.2f);
		Assert.Single(voice.oneShots);
		Engine.Run(5f);
		Assert.Equal(2, voice.oneShots.Count);
		Assert.All(voice.oneShots, c => Assert.Contains(c, growls));
		Assert.Same(voice.oneShots[1], voice.clip);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LettingGoOfAKeyPlaysWhatTheHeldKeysAskFor()
	{
		Scene.New();
		GameObject soldier = Scene.Soldier();
		Animation anim = soldier.GetComponent<Animation>();
		Keys("s", "a");
		Keys("s", "a", "w");
		Assert.Equal("soldierRun", anim.clip);
		Keys("s", "a");
		Assert.Equal("soldierWalk", anim.clip);
		Assert.Equal(-1, anim["soldierWalk"].speed);
		Keys("a");
		Assert.Equal("soldierWalk", anim.clip);
		Keys("w");
		Keys("w", "s");
		Assert.Equal("soldierWalk", anim.clip);
		Keys("w");
		Assert.Equal("soldierRun", anim.clip);
		Keys();
		Assert.Equal("soldierIdle", anim.clip);
		soldier.GetComponent<jsanimat>().dead = true;
		Keys("w");
		Assert.Equal("soldierIdle", anim.clip);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void AnimationOnlyMenuZombieNeverGrowls()
	{
		Scene.New();
		GameObject z = Scene.Obj("MenuZombie", "Untagged", typeof(Animation), typeof(AudioSource), typeof(loginani));
		z.GetComponent<loginani>().onlyAni = true;
		Engine.Run(6f);
		Assert.Equal("idle", z.GetComponent<Animation>().clip);
		Assert.Empty(z.GetComponent<AudioSource>().oneShots);
		Assert.Empty(Engine.errors);
	}

	// Job 2: following and aiming.
	[Fact]
	public void CameraFollowsTheHeadAndTheSpawnPointAimsAtWhatItSees()
	{
		Scene.New();
		Scene.AimRig r = Scene.Aim();
		Transform turned = Scene.Obj("Turned", "Untagged", typeof(setRotation)).transform;
		Engine.Run(0.04f);
		Near(r.head.position, r.cam.position);
		Near((new Vector3(0, 1.6f, 9.5f) - r.spawn.transform.position).normalized, r.spawn.transform.forward);
		Assert.Equal("enemy", r.crosshair.sprite.name);
		Assert.Equal(100f, turned.eulerAngles.y, 3);
		Assert.Equal(1f, Vector3.Distance(turned.forward, Vector3.zero), 3);

		r.head.position = new Vector3(0, 1.6f, 1);
		r.head.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Run(0.04f);
		Near(r.head.position, r.cam.position);
		Near(Vector3.right, r.cam.forward);
		Near((new Vector3(9.5f, 1.6f, 1) - r.spawn.transform.position).normalized, r.spawn.transform.forward);
		Assert.Equal("default", r.crosshair.sprite.name);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void NothingWithinTheFarPlaneAimsAlongTheCameraAndKeepsTheCrosshair()
	{
		Scene.New();
		Scene.AimRig r = Scene.Aim();
		r.cam.GetComponent<FollowTransform>().faceForward = false;
		r.cam.GetComponent<Camera>().farClipPlane = 5;
		r.crosshair.sprite = r.spawn.enemyCH;
		r.head.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Run(0.04f);
		Near(Vector3.forward, r.cam.forward);
		Near((new Vector3(0, 1.6f, 5) - r.spawn.transform.position).normalized, r.spawn.transform.forward);
		Assert.Equal("enemy", r.crosshair.sprite.name);
		Assert.Empty(Engine.errors);
	}

	// Job 3: entering an area.
	[Fact]
	public void PlayerEnteringTheAreaTintsTheAmbientLight()
	{
		Scene.New();
		GameObject area = Scene.Obj("Area", "Untagged", typeof(BoxCollider), typeof(enterArea));
		area.GetComponent<BoxCollider>().isTrigger = true;
		area.GetComponent<BoxCollider>().size = new Vector3(4, 4, 4);
		area.GetComponent<enterArea>().colors = new[] { new Color(1, 0, 0) };
		area.GetComponent<enterArea>().changeTime = 2;
		CharacterController zombie = Scene.Obj("Zombie", "Zomb", typeof(CharacterController)).GetComponent<CharacterController>().At(10, 0, 0);
		CharacterController player = Scene.Obj("Player", "Player", typeof(CharacterController)).GetComponent<CharacterController>().At(-10, 0, 0);
		Color before = RenderSettings.ambientLight;
		zombie.transform.position = Vector3.zero;
		Engine.Run(1f);
		Assert.Equal(before, RenderSettings.ambientLight);

		player.transform.position = Vector3.zero;
		Engine.Run(2.1f);
		Color tint = RenderSettings.ambientLight;
		Assert.True(tint.r > 0.95f && tint.g < 0.05f && tint.b < 0.05f, tint.ToString());
		RenderSettings.ambientLight = before;
		Engine.Run(1f);
		Assert.Equal(before, RenderSettings.ambientLight);
		Assert.Empty(Engine.errors);
	}

	// Job 3: under water.
	[Fact]
	public void CameraBelowTheWaterLineFogsBlueAndAboveItGetsTheSkyBack()
	{
		Scene.New();
		GameObject cam = Scene.Obj("Main Camera", "MainCamera", typeof(Camera), typeof(underwatereffect));
		Material sky = RenderSettings.skybox = new Material();
		Color fog = RenderSettings.fogColor;
		underwatereffect u = cam.GetComponent<underwatereffect>();
		u.underwaterLevel = 2;
		u.noSkybox = new Material();
		cam.transform.position = new Vector3(0, 1, 0);
		Engine.Frame(0.02f);
		Assert.Equal(new Color(0, 0.4f, 0.7f, 1), cam.GetComponent<Camera>().backgroundColor);
		Assert.True(RenderSettings.fog);
		Assert.Equal(new Color(0, 0.4f, 0.7f, 0.6f), RenderSettings.fogColor);
		Assert.Equal(0.04f, RenderSettings.fogDensity);
		Assert.Same(u.noSkybox, RenderSettings.skybox);

		cam.transform.position = new Vector3(0, 3, 0);
		Engine.Frame(0.02f);
		Assert.False(RenderSettings.fog);
		Assert.Equal(fog, RenderSettings.fogColor);
		Assert.Equal(0.01f, RenderSettings.fogDensity);
		Assert.Same(sky, RenderSettings.skybox);
		Assert.Empty(Engine.errors);
	}

	// Job 3: the bleeding enemy, its blood chunks and decals, and its ragdoll.
	[Fact]
	public void HeldButtonBleedsTheEnemyOntoTheGroundUntilItFallsAsARagdoll()
	{
		Scene.New();
		BoxCollider ground = Scene.Ground();
		bloodEnemyHealth enemy = Scene.BleedingEnemy();
		Input.Hold("mouse 0");
		Engine.Run(0.1f);
		Assert.InRange(enemy.HP, 80f, 95f);
		Assert.Equal(5, GameObject.FindGameObjectsWithTag("BloodChunk").Length);

		Input.Hold("mouse 0", false);
		Assert.True(Engine.RunUntil(() => GameObject.FindGameObjectsWithTag("BloodChunk").Length == 0, 1f));
		GameObject[] decals = GameObject.FindGameObjectsWithTag("Decal");
		Assert.Equal(5, decals.Length);
		Assert.All(decals, d => Assert.Same(ground.transform, d.transform.parent));
		Assert.All(decals, d => Assert.InRange(d.transform.position.y, -0.2f, 0.001f));
		Renderer first = decals[0].GetComponent<Renderer>(), last = decals[4].GetComponent<Renderer>();
		Assert.True(first.material.color.a > 0.5f && last.material.color.a < 0.5f, "each decal fades by itself: " + first.material.color.a + ", " + last.material.color.a);
		Assert.True(Engine.RunUntil(() => last.material.color.a >= 1, 0.3f));
		Assert.True(Engine.RunUntil(() => !last, 0.6f));

		Input.Hold("mouse 0");
		Assert.True(Engine.RunUntil(() => !enemy, 2f));
		GameObject body = GameObject.FindWithTag("Ragdoll");
		Near(new Vector3(0, 1, 0), body.transform.position);
		Engine.Frame(0.02f);
		Rigidbody pelvis = body.GetComponent<ragDoll>().Pelvis.GetComponent<Rigidbody>(), chest = body.GetComponent<ragDoll>().Chest.GetComponent<Rigidbody>();
		Assert.Equal(-0.2f, chest.velocity.x, 3);
		Assert.Equal(-0.1f, pelvis.velocity.x, 3);
		Assert.Equal(0.14f, pelvis.velocity.y - chest.velocity.y, 3);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ChunkLeavesOneDecalOnlyOnASurfaceWithAnAllowedTag()
	{
		Scene.New();
		BoxCollider ground = Scene.Ground();
		Scene.Obj("Wall", "Wall", typeof(BoxCollider)).GetComponent<BoxCollider>().At(0, 50, 0).size = new Vector3(2, 10, 2);
		GameObject chunk = Scene.BloodChunk();
		chunk.GetComponent<BloodSplatter>().TimeToLive = 0.6f;
		GameObject onWall = (GameObject)Object.Instantiate(chunk, new Vector3(0, 55.2f, 0), Quaternion.identity);
		GameObject onGround = (GameObject)Object.Instantiate(chunk, new Vector3(20, 0.5f, 0), Quaternion.identity);
		Engine.Run(0.7f);
		Assert.False(onWall);
		Assert.False(onGround);
		GameObject decal = Assert.Single(GameObject.FindGameObjectsWithTag("Decal"));
		Assert.Same(ground.transform, decal.transform.parent);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void DecalWithoutSmartDestroyGoesAtItsTimeWhileStillShowing()
	{
		Scene.New();
		GameObject prefab = Scene.BloodChunk().GetComponent<BloodSplatter>().BloodSplatterPrefabSmall.gameObject;
		prefab.GetComponent<SplatterInitialization>().SmartDestroy = false;
		prefab.GetComponent<SplatterInitialization>().ManualDestroyTime = 0.5f;
		Renderer decal = ((GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity)).GetComponent<Renderer>();
		Engine.Run(0.46f);
		Assert.InRange(decal.material.color.a, 0.5f, 1f);
		Engine.Run(0.08f);
		Assert.False(decal);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void InvincibleEnemyBleedsAsMuchAsBloodAmountSaysButKeepsItsHealth()
	{
		Scene.New();
		bloodEnemyHealth enemy = Scene.BleedingEnemy();
		enemy.Invincible = true;
		enemy.BloodAmount = 2;
		Input.Hold("mouse 0");
		Engine.Frame(0.02f);
		Input.Hold("mouse 0", false);
		Engine.Run(0.1f);
		Assert.Equal(100f, enemy.HP);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("BloodChunk").Length);
		Assert.Empty(Engine.errors);
	}

	// Job 3: floating text.
	[Fact]
	public void DamageTextGlidesBetweenTheMarkersAndGoesAfterItsTime()
	{
		Scene.New();
		stats player = Scene.RPG().stats;
		Vector3 start = player.sMarker.position, end = player.eMarker.position;
		Engine.Frame(0.02f);
		player.adjustHealth(10);
		GameObject text = player.sMarker.GetChild(0).gameObject;
		Assert.Equal("-10", text.GetComponent<TextMesh>().text);
		Engine.Run(1f);
		Near(Vector3.Lerp(start, end, 0.5f), text.transform.position, 0.03f);
		Engine.Run(3.9f);
		Near(end, text.transform.position);
		Assert.True(text);
		Engine.Run(0.12f);
		Assert.False(text);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void EnemyDamageTextTurnsAwayFromTheCamera()
	{
		Scene.New();
		RPGScene s = Scene.RPG();
		s.cm.sMarker = s.stats.sMarker; s.cm.eMarker = s.stats.eMarker;
		Vector3 middle = Vector3.Lerp(s.stats.sMarker.position, s.stats.eMarker.position, 0.5f);
		s.camera.transform.position = middle - new Vector3(0, 0, 10);
		Engine.Frame(0.02f);
		GameObject text = (GameObject)Object.Instantiate(s.cm.damagePrefab);
		Engine.Run(1f);
		Near(middle, text.transform.position, 0.03f);
		Near(Vector3.forward, text.transform.forward);
		Assert.Empty(Engine.errors);
	}
}
