using System;
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>What Scene.RPG() builds: the scene's managers and objects, and its prefabs.</summary>
public class RPGScene
{
	public gameSettingsRPG gs; public RPGSettings settings; public GameObject player, camera, companion;
	public stats stats; public combatManager cm; public _health playerHealth; public Transform playerSpawn;
	public inventoryManager inv; public itemManager items; public equipmentManager eq; public lootManager2 loot;
	public questManager quests; public npcManager npcs; public charjs chars; public NPC npc;
	/// <summary>Prefabs: a newAIRP spider, an AI3 human warrior, an AI3 spider, and "LOOTCHEST".</summary>
	public GameObject enemy, warrior, spider, chest;
}

public static partial class Scene
{
	static TextAsset Doc(string file) { return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "../../../../src", file))); }

	/// <summary>An object with a 1 x 2 x 1 box standing on its position, which the camera's ray can hit.</summary>
	public static GameObject Body(string name, string tag, params Type[] components)
	{
		GameObject go = Obj(name, tag, components);
		BoxCollider b = (BoxCollider)go.AddComponent(typeof(BoxCollider));
		b.center = new Vector3(0, 1, 0); b.size = new Vector3(1, 2, 1);
		return go;
	}

	static GameObject Floating(string name, Action<destroy1> flag)
	{
		GameObject p = Obj(name, "Untagged", typeof(TextMesh), typeof(destroy1));
		flag(p.GetComponent<destroy1>());
		return Engine.Prefab(p);
	}

	static Text Label(string name) { return Obj(name, "Untagged", typeof(Text)).GetComponent<Text>(); }

	/// <summary>
	/// An AI3 or AIcompanion creature (not a prefab): human warrior (child 0 the body with its
	/// Animation and combat) or spider (Animation on the root), with _health (label child, ragdoll).
	/// </summary>
	public static GameObject Creature(Type ai, bool warrior)
	{
		GameObject c = Obj(ai.Name, "Enemy", ai, typeof(_health), typeof(AudioSource), typeof(NavMeshAgent), typeof(NavMeshObstacle), typeof(CharacterController));
		if (warrior) Child(c, "Body", "Untagged", typeof(Animation), typeof(combat)); else c.AddComponent(typeof(Animation));
		ai.GetField(warrior ? "_HUMANWARRIOR" : "_SPIDER").SetValue(c.GetComponent(ai), true);
		_health h = c.GetComponent<_health>();
		h.animato = c; h.isEnemy = ai == typeof(AI3); h.hitAudioClip = new AudioClip { name = "hit" };
		h.healthOBJ = Child(c, "HealthLabel", "Untagged", typeof(TextMesh));
		GameObject rd = Obj("Ragdoll", "Ragdoll", typeof(ragDoll));
		rd.GetComponent<ragDoll>().Pelvis = Child(rd, "Pelvis", "Untagged", typeof(Rigidbody));
		rd.GetComponent<ragDoll>().Chest = Child(rd, "Chest", "Untagged", typeof(Rigidbody));
		h.ragDoll = Engine.Prefab(rd);
		return c;
	}

	/// <summary>
	/// The RPG scene (scenes 3 and 4): ground, every tagged UI object the RPG managers look up, the
	/// managers (UI_lootWindow, UI_inventory, UI_quests, the NPC window, charHolder), GameSettings,
	/// Settings with RPGSettings, the Player at (0, 0, -10) with the MainCamera at eye height looking
	/// along +z, a village leader NPC at (15, 0, 0), a warrior companion at (30, 0, -10), and prefabs.
	/// </summary>
	public static RPGScene RPG()
	{
		RPGScene s = new RPGScene();
		Ground();
		foreach (string t in ("UI_damDealt UI_damTaken UI_str UI_con UI_def UI_dex UI_intel UI_curHealth UI_itemName UI_itemDesc UI_targetName " +
			"UI_targetHealth UI_lootItemName UI_lootItemDesc UI_questName UI_questDesc CHAR_SKILLP UI_charLvl UI_charHealth UI_charGold").Split(' ')) Text(t);
		foreach (string t in "Head Chest Shoulders Neck Bracers Gloves Belt Legs Boots LH RH Trinket1 Trinket2".Split(' ')) Obj("EQUIP_" + t, "EQUIP_" + t, typeof(Image));
		foreach (string t in "str con def dex int".Split(' ')) Obj("plus_" + t, "plus_" + t, typeof(Button));
		foreach (string t in ("UI_slotMenu UI_unequip UI_equip UI_pickupButton slotHolder UI_qSlotMenu UI_inventoryOB EQUIPMENT_HEAD EQUIPMENT_CHEST " +
			"EQUIPMENT_SHOULDER EQUIPMENT_RBRACER EQUIPMENT_LBRACER EQUIPMENT_RGLOVE EQUIPMENT_LGLOVE EQUIPMENT_RWEP EQUIPMENT_LWEP EQUIPMENT_BELT " +
			"EQUIPMENT_BACKSIDE EQUIPMENT_LEGSLTHIGH EQUIPMENT_LEGSRTHIGH EQUIPMENT_LEGSLSHIN EQUIPMENT_LEGSRSHIN EQUIPMENT_RIGHTBOOT EQUIPMENT_LEFTBOOT").Split(' ')) Obj(t, t);
		Obj("UI_targetbg", "UI_targetbg", typeof(Image));
		GameObject qh = Obj("qSlotHolder", "qSlotHolder");
		for (int i = 0; i < 10; i++) Child(Child(qh, "qslot" + i, "Untagged", typeof(Image), typeof(qslot)), "Name", "Untagged", typeof(Text));

		GameObject lw = Obj("LootWindow", "UI_lootWindow", typeof(lootManager2));
		for (int i = 0; i < 8; i++) Child(lw, "loot_slot" + i, "Untagged", typeof(Image), typeof(lootSlot));
		Child(lw, "LOOTBUTTON");
		s.loot = lw.GetComponent<lootManager2>();
		s.loot.defaultSpr = new Sprite { name = "empty_slot" };

		// Floating texts: six lanes of start and end markers; the texts are parented to this holder.
		Transform lanes = Obj("TextSpawns").transform;
		for (int i = 0; i < 6; i++) Child(lanes.gameObject, "lane" + i).transform.localPosition = new Vector3(i % 2, i, 0);
		GameObject updateText = Floating("UpdateText", d => d.updateText = true);

		GameObject ui = Obj("Inventory", "UI_inventory", typeof(inventoryManager), typeof(itemManager), typeof(equipmentManager));
		s.inv = ui.GetComponent<inventoryManager>(); s.items = ui.GetComponent<itemManager>(); s.eq = ui.GetComponent<equipmentManager>();
		s.items.itemDatabaseDoc = Doc("itemDatabase.txt"); s.items.defaultSpr = s.loot.defaultSpr; s.items.INVENT = s.inv;
		s.inv.startSpawnHolder = lanes; s.inv.sMarker = lanes.GetChild(0); s.inv.eMarker = lanes.GetChild(1); s.inv.spawn = lanes.GetChild(0).gameObject;
		s.inv.UpdateTextPrefab = updateText;
		s.inv.inventoryContent = Obj("InventoryContent").transform; s.inv.dropPoint = Obj("DropPoint");
		GameObject button = Obj("InventoryButton");
		Child(Child(button, "Slot", "Untagged", typeof(Image), typeof(slot)), "Name", "Untagged", typeof(Text)).transform.parent.GetComponent<slot>().v3Button = true;
		s.inv.newInventoryButton = Engine.Prefab(button);
		s.inv.ui_str = Label("ui_str"); s.inv.ui_int = Label("ui_int"); s.inv.ui_def = Label("ui_def"); s.inv.ui_dex = Label("ui_dex"); s.inv.ui_con = Label("ui_con");
		s.eq.dropBTN = Obj("DropButton"); s.eq.defaultSlotSpr = s.loot.defaultSpr;

		s.quests = Obj("Quests", "UI_quests", typeof(questManager)).GetComponent<questManager>();
		s.quests.questDatabaseDoc = Doc("questDatabase.txt"); s.quests.qSlotOB = new Transform[10]; s.quests.questLog = new int[10];
		s.quests.iManager = s.inv; s.inv.qManager = s.quests;

		GameObject window = Obj("NpcWindow", "Untagged", typeof(npcManager));
		s.npcs = window.GetComponent<npcManager>(); s.inv.npc_window = window; s.inv.nManager = s.npcs; s.quests.nManager = s.npcs;
		s.npcs.qManager = s.quests; s.npcs.questContent = Child(window, "Content").transform;
		s.npcs.qName = Label("qName"); s.npcs.qDesc = Label("qDesc"); s.npcs.acceptButton = Obj("Accept"); s.npcs.completeButton = Obj("Complete");
		GameObject qb = Obj("QuestButton", "Untagged", typeof(npc_button));
		Child(qb, "Name", "Untagged", typeof(Text));
		s.npcs.buttonOBJ = Engine.Prefab(qb);
		GameObject leader = Body("Leader", "Untagged", typeof(NPC));
		leader.transform.position = new Vector3(15, 0, 0);
		s.npc = leader.GetComponent<NPC>();
		s.npc.questGiver = true; s.npc.questID = new int[3]; s.npc.npc_name = "Village Leader"; s.npc.qManager = s.quests;
		s.npc.questIcon = Child(leader, "QuestIcon");
		s.npcs.npcOBJ = leader; s.npcs.questGivers = new[] { leader };

		s.chars = Obj("CharHolder", "charHolder", typeof(charjs)).GetComponent<charjs>();
		s.chars.qUI = Obj("QuestLogPanel"); s.chars.iManager = s.inv;

		s.companion = Creature(typeof(AIcompanion), true);
		s.companion.tag = "Companion";
		s.companion.transform.position = new Vector3(30, 0, -10);
		s.settings = Obj("Settings", "Settings", typeof(RPGSettings)).GetComponent<RPGSettings>();
		s.settings.companionOBJ = new[] { s.companion };

		GameObject p = s.player = Obj("Player", "Player", typeof(stats), typeof(combatManager), typeof(MouseLook), typeof(_health), typeof(AudioSource));
		p.transform.position = new Vector3(0, 0, -10);
		Child(p, "Body", "Skeleton", typeof(Animation));
		s.settings.mainPlayer = p;
		s.stats = p.GetComponent<stats>();
		s.stats.sMarker = Child(p, "DamageStart").transform;
		s.stats.eMarker = Child(p, "DamageEnd").transform;
		s.stats.eMarker.localPosition = new Vector3(0, 2, 0);
		s.stats.damagePrefab = Floating("DamageTaken", d => d.damCalc = true);
		s.cm = p.GetComponent<combatManager>();
		s.cm.nManager = s.npcs; s.npcs.cManager = s.cm;
		s.cm.damagePrefab = Floating("DamageDealt", d => d.enemyCalc = true);
		s.playerHealth = p.GetComponent<_health>();
		s.playerHealth.isPlayer = true; s.playerHealth.animato = p;
		s.playerHealth.playerSpawn = s.playerSpawn = Obj("PlayerSpawn").transform.At(0, 0, -20);
		SphereCollider near = Child(p, "Info", "Untagged", typeof(playerInfo), typeof(SphereCollider)).GetComponent<SphereCollider>();
		near.isTrigger = true; near.radius = 8;

		s.camera = Obj("MainCamera", "MainCamera", typeof(Camera), typeof(MouseLook));
		s.camera.transform.position = new Vector3(0, 1.5f, -10);
		s.gs = Obj("GameSettings", "GameSettings", typeof(gameSettingsRPG)).GetComponent<gameSettingsRPG>();
		s.gs.cam = s.camera.GetComponent<Camera>();
		s.gs.mouseLook = new[] { p.GetComponent<MouseLook>(), s.camera.GetComponent<MouseLook>() };

		GameObject e = Body("Spider", "Spider", typeof(newAIRP), typeof(NavMeshAgent), typeof(AudioSource), typeof(Animation));
		newAIRP ai = e.GetComponent<newAIRP>();
		ai.enemyName = "Spider";
		ai.startingMarker = Child(e, "DamageStart").transform;
		ai.endingMarker = Child(e, "DamageEnd").transform;
		ai.endingMarker.localPosition = new Vector3(0, 3, 0);
		s.enemy = Engine.Prefab(e);
		s.warrior = Engine.Prefab(Creature(typeof(AI3), true));
		s.spider = Engine.Prefab(Creature(typeof(AI3), false));
		s.chest = Engine.Prefab(Body("LOOTCHEST", "CHEST", typeof(chest)));
		Resources.Register("LOOTCHEST", s.chest);
		return s;
	}
}
