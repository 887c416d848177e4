using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>The wave scene's parts, as Scene.Wave() sets them up (prefabs are out of the scene).</summary>
public class WaveScene
{
	public GameObject settings, player, shopGO, submit, reload, lava;
	public gameSettings gs;
	public masterSpawnScript spawner;
	public bossSpawnScript bossSpawner;
	public SpawnHealthPack packs;
	public GetScore getScore;
	public health health;
	public LevelS level;
	public rewards rewards;
	public gun2 gun;
	public shop shop;
	public bulletTraceGenerator trace;
	public muzzleFlashGenerator muzzle;
	public Text fireText, score;
	/// <summary>Enemy prefabs: zombie (newAI), ai (AI), ai2 (AI2), bosses (newAI), bigBoss (bossSpawnScript's), deadZombie (death prefab).</summary>
	public GameObject zombie, ai, ai2, bossLow, bossHigh, bigBoss, deadZombie;
	/// <summary>Pickup prefabs: healthUp, pack (health), pack (ammo), ammoPack, weaponUpgrade.</summary>
	public GameObject healthUp, healthPack, ammoRefill, ammoPack, upgrade;
	public Transform[] spawnPoints;
	public Transform packPoint, pcSpawn;

	/// <summary>Puts a copy of prefab at x, z (dropped from y 1 by its own scripts) facing -z, as a spawner would.</summary>
	public GameObject Spawn(GameObject prefab, float x, float z)
	{
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, 1, z), Quaternion.Euler(0, 180, 0));
	}
}

public static partial class Scene
{
	/// <summary>
	/// The wave-survival scene: ground, the Settings object (gameSettings, masterSpawnScript,
	/// bossSpawnScript, SpawnHealthPack, GetScore, Highscores), the Player at (10, 1, 0) facing +z with
	/// the gun, the BulletTrace and MuzzleFlash objects, the HUD and menu panels, a shop object as far
	/// as gun2 needs it, enemy and pickup prefabs, spawn points 50+ away and a lava pool at (-20, 0, 0).
	/// </summary>
	public static WaveScene Wave()
	{
		New();
		Ground();
		WaveScene w = new WaveScene();
		w.settings = Obj("Settings", "Settings", typeof(gameSettings), typeof(masterSpawnScript), typeof(bossSpawnScript),
			typeof(SpawnHealthPack), typeof(GetScore), typeof(Highscores));
		w.gs = w.settings.GetComponent<gameSettings>();
		w.spawner = w.settings.GetComponent<masterSpawnScript>();
		w.bossSpawner = w.settings.GetComponent<bossSpawnScript>();
		w.packs = w.settings.GetComponent<SpawnHealthPack>();
		w.getScore = w.settings.GetComponent<GetScore>();

		// The player: parts the camera views show or hide, three camera positions, the gun in front.
		w.player = Obj("Player", "Player", typeof(CharacterController), typeof(health), typeof(LevelS), typeof(rewards),
			typeof(PlayerRelativeControl), typeof(MouseLook), typeof(FPSInputController));
		w.player.transform.position = new Vector3(10, 1, 0);
		w.player.GetComponent<FPSInputController>().enabled = false;
		w.health = w.player.GetComponent<health>();
		w.level = w.player.GetComponent<LevelS>();
		w.rewards = w.player.GetComponent<rewards>();
		w.gs.playerBod = Child(w.player, "Body"); w.gs.playerArms = Child(w.player, "Arms");
		w.gs.playerHead = Child(w.player, "Head"); w.gs.playerHelmet = Child(w.player, "Helmet");
		w.gs.camPositions = new[] { Child(w.player, "Cam1"), Child(w.player, "Cam2"), Child(w.player, "Cam3") };
		w.gs.cam = Obj("Main Camera", "MainCamera", typeof(Camera)).GetComponent<Camera>();
		GameObject gunGO = Child(w.player, "Gun", "gun", typeof(gun2), typeof(AudioSource));
		gunGO.transform.localPosition = new Vector3(0, 0.5f, 0.2f);
		w.gun = gunGO.GetComponent<gun2>();
		w.gun.Spawn = Child(gunGO, "Barrel").transform;
		w.gun.Spawn.localPosition = new Vector3(0, 0, 0.6f);
		w.gun.Bullet = Prefab("Bullet", "Untagged", typeof(bulletTrace)).transform;
		w.gun.RPGBullet = Prefab("Rocket", "Untagged", typeof(bulletTrace)).transform;
		w.gun.RPGBullet.GetComponent<bulletTrace>().speed = 30;
		w.trace = Obj("BulletTrace", "BulletTrace", typeof(bulletTraceGenerator)).GetComponent<bulletTraceGenerator>();
		w.muzzle = Obj("MuzzleFlash", "MuzzleFlash", typeof(muzzleFlashGenerator)).GetComponent<muzzleFlashGenerator>();
		Child(w.muzzle.gameObject, "Flash");

		// HUD and menu panels.
		w.gs.hud = Obj("HUD");
		w.reload = Obj("Reload", "UI_RELOAD", typeof(Button));
		w.fireText = Child(Obj("AutoFire", "UI_AUTOFIRE", typeof(Button)), "Text", "Untagged", typeof(Text)).GetComponent<Text>();
		w.gs.menuButton = Obj("Menu", "BTN_MENU", typeof(Button)).GetComponent<Button>();
		w.gs.slowmoButtonOBJ = Obj("SlowMo", "Untagged", typeof(Button));
		w.gs.zoomButtonOBJ = Obj("Zoom", "Untagged", typeof(Button));
		w.gs.totalKillsText = Text("Untagged");
		Text("qualityText"); Text("sliderVal");
		Obj("Sense", "senseSlider", typeof(Slider));
		GameObject hs = Obj("HighScores", "highscores", typeof(Canvas));
		w.settings.GetComponent<Highscores>().highscoreText = Child(hs, "List", "Untagged", typeof(Text)).GetComponent<Text>();
		w.submit = Obj("Submit", "sub");
		w.score = Child(w.submit, "Score", "score", typeof(Text), typeof(updateScore)).GetComponent<Text>();
		Child(w.submit, "SubmitButton", "BTN_SUB", typeof(Button));
		// gameSettings hides the shop at Start, before the shop's own Start; gun2 reads its wepID.
		w.shopGO = Obj("Shop", "shop", typeof(shop));
		w.shop = w.shopGO.GetComponent<shop>();

		w.pcSpawn = Obj("PCSpawn").transform;
		w.pcSpawn.position = new Vector3(0, 1, 20);
		w.gs.pc_spawn = w.pcSpawn.gameObject;
		w.lava = Obj("Lava", "Untagged", typeof(BoxCollider), typeof(lavadeath));
		w.lava.transform.position = new Vector3(-20, 0, 0);
		w.lava.GetComponent<BoxCollider>().isTrigger = true;

		// Enemies.
		w.deadZombie = Prefab("ZombieDead", "Dead");
		GameObject spit = Prefab("Spit", "Untagged", typeof(bulletTrace));
		spit.GetComponent<bulletTrace>().speed = 20;
		GameObject effect = Prefab("SpellEffect", "Untagged", typeof(destroy1));
		w.zombie = Enemy(w, "zombie", "Zomb", typeof(newAI), spit, effect);
		w.ai = Enemy(w, "walker", "Untagged", typeof(AI), spit, effect);
		w.ai2 = Enemy(w, "runner", "Untagged", typeof(AI2), spit, effect);
		w.bossLow = Enemy(w, "bossLow", "Zomb", typeof(newAI), spit, effect);
		w.bossHigh = Enemy(w, "bossHigh", "skeletonDark", typeof(newAI), spit, effect);
		w.bigBoss = Enemy(w, "bigBoss", "skeletonDark", typeof(newAI), spit, effect);
		w.spawnPoints = new[] { Obj("Spawn1").transform, Obj("Spawn2").transform };
		w.spawnPoints[0].position = new Vector3(-40, 1, 40);
		w.spawnPoints[1].position = new Vector3(60, 1, 40);
		w.spawner.spawnPoints = w.spawnPoints;
		w.spawner.enemyPrefabs = new[] { w.zombie };
		w.spawner.bossPrefabs = new[] { w.bossLow, w.bossHigh };
		w.bossSpawner.spawnPoints = w.spawnPoints;
		w.bossSpawner.enemyPrefabs = new[] { w.bigBoss };

		// Pickups, spawned at packPoint.
		w.healthUp = Pickup("HealthUp", typeof(healthUp));
		w.healthPack = Pickup("HealthPack", typeof(pack));
		w.healthPack.GetComponent<pack>().healthup = true;
		w.ammoRefill = Pickup("AmmoRefill", typeof(pack));
		w.ammoRefill.GetComponent<pack>().ammoup = true;
		w.ammoPack = Pickup("AmmoPack", typeof(ammoPack));
		w.upgrade = Pickup("WeaponUpgrade", typeof(weaponUpgrade));
		w.packPoint = Obj("HealthSpawn").transform;
		w.packPoint.position = new Vector3(25, 1, 10);
		w.packs.spawnPoints = new[] { w.packPoint };
		w.packs.healthPrefabs = new[] { w.healthUp, w.healthPack, w.ammoRefill, w.ammoPack, w.upgrade };
		return w;
	}

	/// <summary>
	/// An enemy prefab: the AI script, EnemyHealth (20) with the death prefab, a controller standing
	/// on its origin; a newAI also gets its ranged projectile, spell effect and ranged spawn point.
	/// </summary>
	static GameObject Enemy(WaveScene w, string name, string tag, System.Type ai, GameObject spit, GameObject effect)
	{
		GameObject e = Obj(name, tag, typeof(CharacterController), typeof(NavMeshAgent), typeof(NavMeshObstacle),
			typeof(Animation), typeof(AudioSource), typeof(EnemyHealth), ai);
		e.GetComponent<CharacterController>().center = new Vector3(0, 0.9f, 0);
		e.GetComponent<NavMeshAgent>().enabled = false;
		EnemyHealth h = e.GetComponent<EnemyHealth>();
		h.Enemy_HealthMax = 20;
		h.deathprefab = w.deadZombie;
		newAI n = e.GetComponent<newAI>();
		if (n != null)
		{
			n.rangedProjectile = spit;
			n.spelleffects = new[] { effect };
			n.rangedSpawn = Child(e, "RangedSpawn").transform;
			n.rangedSpawn.localPosition = new Vector3(0, 0.5f, 0.7f);
		}
		return Engine.Prefab(e);
	}

	static GameObject Pickup(string name, System.Type script)
	{
		GameObject p = Prefab(name, "pickup", typeof(BoxCollider), script);
		p.GetComponent<BoxCollider>().isTrigger = true;
		return p;
	}
}
