using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The wave scene's shop and game menu: the shop canvas with its tabs, detail panel and buttons;
/// the menu (highscores) panel with the settings widgets; the HUD; the player with body parts,
/// camera views and the gun; the Settings object; eight spawn points and the forest gate.
/// </summary>
public static partial class Scene
{
	public class ShopParts
	{
		public shop shop; public shopbuttons1 tabs; public shopbuttons oldTabs;
		public gameSettings settings; public LevelS level; public gun2 gun; public masterSpawnScript spawner;
	}

	static GameObject Ui(GameObject parent, string tag, System.Type type) { return Child(parent, tag, tag, type); }

	/// <summary>
	/// Builds the scene on the current engine. The shop comes first, so its Start runs before
	/// gameSettings.Start hides it. The player is level 20 with 10000 gold.
	/// </summary>
	public static ShopParts Shop()
	{
		ShopParts p = new ShopParts();
		GameObject shopGo = Obj("Shop", "shop", typeof(Canvas), typeof(shop), typeof(shopbuttons1), typeof(shopbuttons));
		p.shop = shopGo.GetComponent<shop>(); p.tabs = shopGo.GetComponent<shopbuttons1>(); p.oldTabs = shopGo.GetComponent<shopbuttons>();
		Child(shopGo, "Weapons", "SHOP_WEAPONS");
		foreach (string t in new[] { "SHOP_MENU_WEP", "SHOP_MENU_MAP", "SHOP_MENU_STATS", "SHOP_MENU_ABIL" }) Child(shopGo, t, t);
		p.shop.SHOP_MENU_COL = Child(shopGo, "Colours");
		p.oldTabs.shopAbil = Child(shopGo, "Abilities"); p.oldTabs.shopArm = Child(shopGo, "Armour"); p.oldTabs.shopMap = Child(shopGo, "Maps");
		p.oldTabs.shopAbil.SetActive(false); p.oldTabs.shopArm.SetActive(false); p.oldTabs.shopMap.SetActive(false);
		foreach (string t in new[] { "ITEM_NAME", "ITEM_COST", "ITEM_FIRERATE", "ITEM_LEVEL", "ITEM_TEXT", "fire_rate", "ITEM_MINDAM", "ITEM_MAXDAM" }) Ui(shopGo, t, typeof(Text));
		Ui(shopGo, "ITEM_IMAGE", typeof(RawImage));
		foreach (string t in new[] { "buybtn", "equipbtn", "BuyAmmoGO" }) Ui(shopGo, t, typeof(Button));
		GameObject slots = Child(shopGo, "QuickSlots", "quickSlotsOB");
		Ui(slots, "quickslot1", typeof(Button)); Child(slots, "QuickSlot2", "Untagged", typeof(Button));
		p.shop.quickRevives = Child(shopGo, "QuickRevives", "Untagged", typeof(Text)).GetComponent<Text>();
		p.shop.defaultTexture = new Texture2D();
		p.shop.WEP_AK_TEXTURE = new Texture2D(); p.shop.WEP_M4_TEXTURE = new Texture2D();

		GameObject menu = Obj("Menu", "highscores", typeof(Canvas));
		Ui(menu, "qualityText", typeof(Text)); Ui(menu, "senseSlider", typeof(Slider)); Ui(menu, "sliderVal", typeof(Text));
		Obj("Submit", "sub");
		GameObject menuButton = Obj("MenuButton", "BTN_MENU", typeof(Button));
		GameObject chat = Obj("Chat");
		chat.SetActive(false);

		GameObject hud = Obj("HUD");
		Ui(hud, "UI_RELOAD", typeof(Button));
		Child(Ui(hud, "UI_AUTOFIRE", typeof(Button)), "Label", "Untagged", typeof(Text));
		GameObject slowMo = Child(hud, "SlowMo", "Untagged", typeof(Button));
		GameObject zoom = Child(hud, "Zoom", "Untagged", typeof(Button));
		Ui(hud, "WeaponSelectOB01", typeof(RawImage)); Ui(hud, "WeaponSelectOB02", typeof(RawImage));
		foreach (string t in new[] { "playerLEVEL", "expMAX", "expCUR", "healthCUR", "healthMAX", "ammoCUR", "ammoMAX", "killNO", "waveNO", "gold", "UI_CLIP" }) Ui(hud, t, typeof(Text));
		hud.AddComponent(typeof(statsUpdate));

		GameObject player = Obj("Player", "Player", typeof(health), typeof(LevelS), typeof(rewards), typeof(PlayerRelativeControl), typeof(MouseLook), typeof(FPSInputController), typeof(CharacterMotor));
		player.GetComponent<FPSInputController>().enabled = false;
		p.level = player.GetComponent<LevelS>(); p.level.level = 20; p.level.gold = 10000;
		GameObject[] parts = new GameObject[4], views = new GameObject[3];
		for (int i = 0; i < 4; i++) parts[i] = Child(player, "Part" + i, "Untagged", typeof(Renderer));
		for (int i = 0; i < 3; i++) views[i] = Child(player, "View" + i).GetComponent<Transform>().At(0, 2, -2 * i).gameObject;
		p.shop.playerBody = parts[0].GetComponent<Renderer>(); p.shop.playerArms = parts[1].GetComponent<Renderer>();
		Camera cam = Child(player, "Camera", "Untagged", typeof(Camera)).GetComponent<Camera>();
		GameObject gun = Child(player, "Gun", "gun", typeof(gun2), typeof(AudioSource));
		p.gun = gun.GetComponent<gun2>();
		p.gun.Spawn = Child(gun, "Spawn").transform;
		p.gun.Bullet = Prefab("Bullet", "Bullet", typeof(bulletTrace)).transform;
		Child(gun, "MuzzleFlash", "MuzzleFlash", typeof(muzzleFlashGenerator));
		foreach (string t in new[] { "WEP_AK", "WEP_DE", "WEP_P90", "WEP_RPG" }) Child(gun, t, t);

		Obj("ForestGate", "FOR_UNLOCK");
		GameObject settings = Obj("Settings", "Settings", typeof(gameSettings), typeof(Highscores), typeof(GetScore), typeof(masterSpawnScript), typeof(oldGUI));
		gameSettings gs = p.settings = settings.GetComponent<gameSettings>();
		gs.pc_spawn = Obj("PcSpawn").GetComponent<Transform>().At(5, 0, 5).gameObject;
		gs.camPositions = views; gs.cam = cam;
		gs.playerBod = parts[0]; gs.playerArms = parts[1]; gs.playerHead = parts[2]; gs.playerHelmet = parts[3];
		gs.zoomButtonOBJ = zoom; gs.slowmoButtonOBJ = p.shop.slowMoButton = slowMo;
		gs.totalKillsText = Child(menu, "Kills", "Untagged", typeof(Text)).GetComponent<Text>();
		settings.GetComponent<Highscores>().highscoreText = Child(menu, "Scores", "Untagged", typeof(Text)).GetComponent<Text>();
		gs.hud = hud; gs.menuButton = menuButton.GetComponent<Button>(); gs.globalChatUI = chat;
		p.spawner = settings.GetComponent<masterSpawnScript>();
		p.spawner.enemyPrefabs = new[] { Prefab("Zombie", "Enemy") };
		p.spawner.spawnPoints = new Transform[8];
		for (int i = 0; i < 8; i++) p.spawner.spawnPoints[i] = Obj("Spawn" + i).GetComponent<Transform>().At(10 * i, 0, 30);
		p.spawner.yieldTimeMin = 0.1f; p.spawner.yieldTimeMax = 0.3f;
		return p;
	}
}
