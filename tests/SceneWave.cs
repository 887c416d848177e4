using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>The wave scene's parts, as Scene.Wave() sets them up (prefabs are out of the scene).</summary>
public class WaveScene
{
	public GameObject player, submit, reload;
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
	public shopbuttons1 tabs;
	public shopbuttons oldTabs;
	public muzzleFlashGenerator muzzle;
	public Text fireText, score, scores, saved;
	public globalChat chat;
	/// <summary>Enemy prefabs: zombie (newAI, the spawner's), ai (AI), ai2 (AI2).</summary>
	public GameObject zombie, ai, ai2;
	/// <summary>Pickup prefabs: healthUp, pack (health), pack (ammo), ammoPack, weaponUpgrade.</summary>
	public GameObject healthUp, healthPack, ammoRefill, ammoPack, upgrade;
	public Transform[] spawnPoints;

	/// <summary>Puts a copy of prefab at x, z (dropped from y 1 by its own scripts) facing -z, as a spawner would.</summary>
	public GameObject Spawn(GameObject prefab, float x, float z)
	{
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, 1, z), Quaternion.Euler(0, 180, 0));
	}
}

public static partial class Scene
{
	static GameObject Ui(GameObject parent, string tag, System.Type type) { return Child(parent, tag, tag, type); }

	/// <summary>The wave-survival scene on an empty engine and PlayerPrefs (keepPrefs: PlayerPrefs kept, as at a restart).</summary>
	public static WaveScene Wave(bool keepPrefs = false)
	{
		if (keepPrefs) Engine.Reset(); else New();
		return WaveLevel();
	}

	/// <summary>
	/// The wave-survival scene (scene 2). In this order: ground; the shop canvas (tabs, detail panel, buttons, quick
	/// slots), first so that its Start runs before gameSettings.Start hides it; the menu
	/// (highscores) canvas with the settings widgets, the submit panel, menu button and a hidden
	/// chat; the HUD with statsUpdate (also started before the shop is hidden); the Settings object
	/// (gameSettings, masterSpawnScript, bossSpawnScript, SpawnHealthPack, GetScore, Highscores,
	/// oldGUI); the Player at (10, 1, 0) facing +z with the gun and its weapon models; BulletTrace
	/// and MuzzleFlash; enemy and pickup prefabs; eight spawn points at (10i, 1, 60), 60+ away (the
	/// last four only for the forest); the forest gate, a PC spawn at (0, 1, 20), lava at (-20, 0, 0).
	/// </summary>
	static WaveScene WaveLevel()
	{
		Ground();
		WaveScene w = new WaveScene();
		GameObject shopGO = Obj("Shop", "shop", typeof(Canvas), typeof(shop), typeof(shopbuttons1), typeof(shopbuttons));
		w.shop = shopGO.GetComponent<shop>(); w.tabs = shopGO.GetComponent<shopbuttons1>(); w.oldTabs = shopGO.GetComponent<shopbuttons>();
		Child(shopGO, "Weapons", "SHOP_WEAPONS");
		foreach (string t in new[] { "SHOP_MENU_WEP", "SHOP_MENU_MAP", "SHOP_MENU_STATS", "SHOP_MENU_ABIL" }) Child(shopGO, t, t);
		w.shop.SHOP_MENU_COL = Child(shopGO, "Colours");
		w.oldTabs.shopAbil = Child(shopGO, "Abilities"); w.oldTabs.shopArm = Child(shopGO, "Armour"); w.oldTabs.shopMap = Child(shopGO, "Maps");
		w.oldTabs.shopAbil.SetActive(false); w.oldTabs.shopArm.SetActive(false); w.oldTabs.shopMap.SetActive(false);
		foreach (string t in new[] { "ITEM_NAME", "ITEM_COST", "ITEM_FIRERATE", "ITEM_LEVEL", "ITEM_TEXT", "fire_rate", "ITEM_MINDAM", "ITEM_MAXDAM" }) Ui(shopGO, t, typeof(Text));
		Ui(shopGO, "ITEM_IMAGE", typeof(RawImage));
		foreach (string t in new[] { "buybtn", "equipbtn", "BuyAmmoGO" }) Ui(shopGO, t, typeof(Button));
		GameObject slots = Child(shopGO, "QuickSlots", "quickSlotsOB");
		Ui(slots, "quickslot1", typeof(Button)); Child(slots, "QuickSlot2", "Untagged", typeof(Button));
		w.shop.quickRevives = Child(shopGO, "QuickRevives", "Untagged", typeof(Text)).GetComponent<Text>();
		w.shop.defaultTexture = new Texture2D();
		w.shop.WEP_AK_TEXTURE = new Texture2D(); w.shop.WEP_M4_TEXTURE = new Texture2D();

		GameObject menu = Obj("Menu", "highscores", typeof(Canvas));
		Ui(menu, "qualityText", typeof(Text)); Ui(menu, "senseSlider", typeof(Slider)); Ui(menu, "sliderVal", typeof(Text));
		w.submit = Obj("Submit", "sub", typeof(submitusername));
		Child(w.submit, "Placeholder", "SUBNAME_INPUTPLACE", typeof(Text));
		Child(w.submit, "Name", "SUBNAME_INPUT", typeof(InputField));
		w.score = Child(w.submit, "Score", "score", typeof(Text), typeof(updateScore)).GetComponent<Text>();
		Child(w.submit, "SubmitButton", "BTN_SUB", typeof(Button));
		GameObject chat = Obj("Chat");
		chat.SetActive(false);

		GameObject hud = Obj("HUD", "Untagged", typeof(statsUpdate));
		w.reload = Ui(hud, "UI_RELOAD", typeof(Button));
		w.fireText = Child(Ui(hud, "UI_AUTOFIRE", typeof(Button)), "Label", "Untagged", typeof(Text)).GetComponent<Text>();
		Ui(hud, "WeaponSelectOB01", typeof(RawImage)); Ui(hud, "WeaponSelectOB02", typeof(RawImage));
		foreach (string t in new[] { "playerLEVEL", "expMAX", "expCUR", "healthCUR", "healthMAX", "ammoCUR", "ammoMAX", "killNO", "waveNO", "gold", "UI_CLIP" }) Ui(hud, t, typeof(Text));

		GameObject settings = Obj("Settings", "Settings", typeof(gameSettings), typeof(masterSpawnScript), typeof(bossSpawnScript),
			typeof(SpawnHealthPack), typeof(GetScore), typeof(Highscores), typeof(oldGUI));
		w.gs = settings.GetComponent<gameSettings>();
		w.spawner = settings.GetComponent<masterSpawnScript>();
		w.bossSpawner = settings.GetComponent<bossSpawnScript>();
		w.packs = settings.GetComponent<SpawnHealthPack>();
		w.getScore = settings.GetComponent<GetScore>();
		w.scores = settings.GetComponent<Highscores>().highscoreText = Child(menu, "Scores", "Untagged", typeof(Text)).GetComponent<Text>();
		w.gs.totalKillsText = Child(menu, "Kills", "Untagged", typeof(Text)).GetComponent<Text>();
		w.gs.hud = hud; w.gs.globalChatUI = chat;
		w.gs.menuButton = Obj("MenuButton", "BTN_MENU", typeof(Button)).GetComponent<Button>();
		w.gs.slowmoButtonOBJ = w.shop.slowMoButton = Child(hud, "SlowMo", "Untagged", typeof(Button));
		w.gs.zoomButtonOBJ = Child(hud, "Zoom", "Untagged", typeof(Button));

		// The player: parts the camera views show or hide (body and arms take the armour colour),
		// three camera positions, the gun in front with the shop's weapon models.
		w.player = Obj("Player", "Player", typeof(CharacterController), typeof(health), typeof(LevelS), typeof(rewards),
			typeof(PlayerRelativeControl), typeof(MouseLook), typeof(FPSInputController), typeof(CharacterMotor));
		w.player.transform.position = new Vector3(10, 1, 0);
		w.player.GetComponent<FPSInputController>().enabled = false;
		w.health = w.player.GetComponent<health>();
		w.level = w.player.GetComponent<LevelS>();
		w.rewards = w.player.GetComponent<rewards>();
		w.gs.playerBod = Child(w.player, "Body", "Untagged", typeof(Renderer)); w.gs.playerArms = Child(w.player, "Arms", "Untagged", typeof(Renderer));
		w.gs.playerHead = Child(w.player, "Head"); w.gs.playerHelmet = Child(w.player, "Helmet");
		w.shop.playerBody = w.gs.playerBod.GetComponent<Renderer>(); w.shop.playerArms = w.gs.playerArms.GetComponent<Renderer>();
		w.gs.camPositions = new[] { Child(w.player, "Cam1"), Child(w.player, "Cam2"), Child(w.player, "Cam3") };
		w.gs.cam = Obj("Main Camera", "MainCamera", typeof(Camera)).GetComponent<Camera>();
		GameObject gunGO = Child(w.player, "Gun", "gun", typeof(gun2), typeof(AudioSource));
		gunGO.transform.localPosition = new Vector3(0, 0.5f, 0.2f);
		foreach (string t in new[] { "WEP_AK", "WEP_DE", "WEP_P90", "WEP_RPG" }) Child(gunGO, t, t);
		w.gun = gunGO.GetComponent<gun2>();
		w.gun.Spawn = Child(gunGO, "Barrel").transform;
		w.gun.Spawn.localPosition = new Vector3(0, 0, 0.6f);
		w.gun.Bullet = Prefab("Bullet", "Bullet", typeof(bulletTrace)).transform;
		w.gun.RPGBullet = Prefab("Rocket", "Untagged", typeof(bulletTrace)).transform;
		w.gun.RPGBullet.GetComponent<bulletTrace>().speed = 30;
		Obj("BulletTrace", "BulletTrace", typeof(bulletTraceGenerator));
		w.muzzle = Obj("MuzzleFlash", "MuzzleFlash", typeof(muzzleFlashGenerator)).GetComponent<muzzleFlashGenerator>();
		Child(w.muzzle.gameObject, "Flash");

		Obj("ForestGate", "FOR_UNLOCK");
		w.gs.pc_spawn = Obj("PCSpawn").transform.At(0, 1, 20).gameObject;
		GameObject lava = Obj("Lava", "Untagged", typeof(BoxCollider), typeof(lavadeath));
		lava.transform.position = new Vector3(-20, 0, 0);
		lava.GetComponent<BoxCollider>().isTrigger = true;

		// Enemies.
		GameObject dead = Prefab("ZombieDead", "Dead");
		GameObject spit = Prefab("Spit", "Untagged", typeof(bulletTrace));
		spit.GetComponent<bulletTrace>().speed = 20;
		GameObject effect = Prefab("SpellEffect", "Untagged", typeof(destroy1));
		w.zombie = Enemy("zombie", "Zomb", typeof(newAI), dead, spit, effect);
		w.ai = Enemy("walker", "Untagged", typeof(AI), dead, spit, effect);
		w.ai2 = Enemy("runner", "Untagged", typeof(AI2), dead, spit, effect);
		w.spawnPoints = new Transform[8];
		for (int i = 0; i < 8; i++) w.spawnPoints[i] = Obj("Spawn" + i).transform.At(10 * i, 1, 60);
		w.spawner.spawnPoints = w.bossSpawner.spawnPoints = w.spawnPoints;
		w.spawner.enemyPrefabs = new[] { w.zombie };
		w.spawner.bossPrefabs = new[] { Enemy("bossLow", "Zomb", typeof(newAI), dead, spit, effect), Enemy("bossHigh", "skeletonDark", typeof(newAI), dead, spit, effect) };
		w.bossSpawner.enemyPrefabs = new[] { Enemy("bigBoss", "skeletonDark", typeof(newAI), dead, spit, effect) };

		// Pickups, spawned at (25, 1, 10).
		w.healthUp = Pickup("HealthUp", typeof(healthUp));
		w.healthPack = Pickup("HealthPack", typeof(pack));
		w.healthPack.GetComponent<pack>().healthup = true;
		w.ammoRefill = Pickup("AmmoRefill", typeof(pack));
		w.ammoRefill.GetComponent<pack>().ammoup = true;
		w.ammoPack = Pickup("AmmoPack", typeof(ammoPack));
		w.upgrade = Pickup("WeaponUpgrade", typeof(weaponUpgrade));
		w.packs.spawnPoints = new[] { Obj("HealthSpawn").transform.At(25, 1, 10) };
		w.packs.healthPrefabs = new[] { w.healthUp, w.healthPack, w.ammoRefill, w.ammoPack, w.upgrade };
		return w;
	}

	/// <summary>
	/// An enemy prefab: the AI script, EnemyHealth (20) with the death prefab, a controller standing
	/// on its origin; a newAI also gets its ranged projectile, spell effect and ranged spawn point.
	/// </summary>
	static GameObject Enemy(string name, string tag, System.Type ai, GameObject dead, GameObject spit, GameObject effect)
	{
		GameObject e = Obj(name, tag, typeof(CharacterController), typeof(NavMeshAgent), typeof(NavMeshObstacle),
			typeof(Animation), typeof(AudioSource), typeof(EnemyHealth), ai);
		e.GetComponent<CharacterController>().center = new Vector3(0, 0.9f, 0);
		e.GetComponent<NavMeshAgent>().enabled = false;
		EnemyHealth h = e.GetComponent<EnemyHealth>();
		h.Enemy_HealthMax = 20;
		h.deathprefab = dead;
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
