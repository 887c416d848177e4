using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>What Scene.RPG() builds: the scene's managers and objects, its prefabs, and the player's moves.</summary>
public class RPGScene
{
	public gameSettingsRPG gs; public RPGSettings settings; public GameObject player, camera, companion;
	public stats stats; public combatManager cm; public _health playerHealth; public Transform playerSpawn;
	public inventoryManager inv; public itemManager db; public equipmentManager equip; public lootManager2 loot;
	public questManager quests; public npcManager npcs; public charjs chars; public NPC leader;
	/// <summary>Prefabs: a newAIRP spider, an AI3 human warrior, an AI3 spider, and "LOOTCHEST".</summary>
	public GameObject enemy, warrior, spider, chest;
	/// <summary>A prefab for every database item, by id.</summary>
	public readonly Dictionary<int, GameObject> prefabs = new Dictionary<int, GameObject>();
	/// <summary>The item, stat, loot and quest texts, by name.</summary>
	public readonly Dictionary<string, Text> ui = new Dictionary<string, Text>();

	public GameObject Item(int id, float x) { return UnityEngine.Object.Instantiate(prefabs[id], new Vector3(x, 0, 10), Quaternion.identity); }
	public chest Chest(string loot, float x)
	{
		chest c = UnityEngine.Object.Instantiate(chest, new Vector3(x, 0, 10), Quaternion.identity).GetComponent<chest>();
		c.chestLootString = loot;
		return c;
	}
	/// <summary>A spider far from the player, as the RPG spawners make them.</summary>
	public newAIRP Spider(float x) { return UnityEngine.Object.Instantiate(enemy, new Vector3(x, 0, -200), Quaternion.identity).GetComponent<newAIRP>(); }
	/// <summary>The crosshair passes over the ground just before the target, then rests on the target, a frame each.</summary>
	public void Look(GameObject target)
	{
		camera.transform.position = target.transform.position + new Vector3(0, 1, -3);
		camera.transform.rotation = Quaternion.Euler(90, 0, 0); Engine.Frame(0.02f);
		camera.transform.rotation = Quaternion.identity; Engine.Frame(0.02f);
	}
	/// <summary>Looks at the target and presses the pickup button.</summary>
	public void PickUp(GameObject target) { Look(target); inv.pickUpTarget(); Engine.Frame(0.02f); }
	public slot Cell(int s) { return inv.inventorySlotsV3[s] ? inv.inventorySlotsV3[s].GetComponent<slot>() : null; }
	/// <summary>Presses bag cell s, then Equip.</summary>
	public void Equip(int s) { Cell(s).slotPressV3(); equip.EquipItem(); Engine.Frame(0.02f); }
	public List<int> Loot()
	{
		List<int> ids = new List<int>();
		foreach (Transform t in loot.lootSlots) if (t && t.gameObject.activeInHierarchy) ids.Add(t.GetComponent<lootSlot>().id);
		return ids;
	}
	/// <summary>The quest buttons in the NPC window.</summary>
	public List<npc_button> Offered()
	{
		List<npc_button> b = new List<npc_button>();
		foreach (Transform t in npcs.questContent) b.Add(t.GetComponent<npc_button>());
		return b;
	}
	/// <summary>The floating texts showing now.</summary>
	public static List<string> Floating()
	{
		return new List<GameObject>(GameObject.FindGameObjectsWithTag("UpdateText")).ConvertAll(g => g.GetComponent<TextMesh>().text);
	}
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

	/// <summary>A floating text prefab, tagged with its name.</summary>
	static GameObject Floating(string name, Action<destroy1> flag)
	{
		GameObject p = Obj(name, name, typeof(TextMesh), typeof(destroy1));
		flag(p.GetComponent<destroy1>());
		return Engine.Prefab(p);
	}

	/// <summary>A text, a child of parent if one is given, kept in s.ui under its name.</summary>
	static Text T(RPGScene s, GameObject parent, string name, string tag = "Untagged")
	{
		return s.ui[name] = (parent ? Child(parent, name, tag, typeof(Text)) : Obj(name, tag, typeof(Text))).GetComponent<Text>();
	}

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
	/// The RPG scene (scenes 3 and 4): ground; the target, damage and loot texts; the loot window;
	/// UI_inventory (item database, equipment, bag; its panel holds the item and stat texts and the
	/// equipment slots) before the Player, charHolder and the NPC window, so equipmentManager starts
	/// before stats and inventoryManager; UI_quests (stays active; its quest log holds the quest
	/// slots); the NPC window with a village leader at (15, 0, 0); story; charHolder; a warrior
	/// companion at (30, 0, -10); Settings with RPGSettings; the Player at (0, 0, -10) with its
	/// equipment anchors and the MainCamera at eye height looking along +z; GameSettings. Prefabs:
	/// every database item (at its Resources path), the loot chest, enemies, bag and quest buttons
	/// and the floating texts. Frames are not run yet.
	/// </summary>
	public static RPGScene RPG()
	{
		RPGScene s = new RPGScene();
		Sprite blank = new Sprite { name = "blank" };
		TextAsset items = Doc("itemDatabase.txt");
		string[] rec = items.text.Split('\n');
		for (int i = 0; i + 11 < rec.Length; i += 12)
		{
			GameObject it = Engine.Prefab(Body(rec[i + 1], "ITEM", typeof(item)));
			it.GetComponent<item>().id = int.Parse(rec[i]);
			Resources.Register(rec[i + 4], s.prefabs[int.Parse(rec[i])] = it);
		}
		Resources.Register("LOOTCHEST", s.chest = Engine.Prefab(Body("LOOTCHEST", "CHEST", typeof(chest))));
		GameObject button = Obj("BagButton"), cell = Child(button, "Cell", "Untagged", typeof(Image), typeof(slot));
		cell.GetComponent<slot>().v3Button = true;
		Child(cell, "Name", "Untagged", typeof(Text));
		GameObject qButton = Obj("QuestButton", "Untagged", typeof(npc_button));
		Child(qButton, "Name", "Untagged", typeof(Text));
		Engine.Prefab(button); Engine.Prefab(qButton);

		Ground();
		foreach (string t in "UI_targetName UI_targetHealth UI_damDealt UI_damTaken UI_curHealth UI_lootItemName UI_lootItemDesc".Split(' ')) T(s, null, t, t);
		Obj("TargetBG", "UI_targetbg", typeof(Image)); Obj("Pickup", "UI_pickupButton"); Obj("OldSlots", "slotHolder");
		// Floating texts: six lanes of start and end markers; the texts are parented to this holder.
		Transform lanes = Obj("TextSpawns").transform;
		for (int i = 0; i < 6; i++) Child(lanes.gameObject, "lane" + i).transform.localPosition = new Vector3(i % 2, i, 0);

		GameObject lw = Obj("LootWindow", "UI_lootWindow", typeof(lootManager2));
		for (int i = 0; i < 8; i++) Child(lw, "loot_slot" + i, "Untagged", typeof(Image), typeof(lootSlot));
		Child(lw, "LOOTBUTTON");
		s.loot = lw.GetComponent<lootManager2>(); s.loot.defaultSpr = blank;

		GameObject ui = Obj("UI_inventory", "UI_inventory", typeof(itemManager), typeof(equipmentManager), typeof(inventoryManager));
		s.db = ui.GetComponent<itemManager>(); s.equip = ui.GetComponent<equipmentManager>(); s.inv = ui.GetComponent<inventoryManager>();
		s.db.itemDatabaseDoc = items; s.db.defaultSpr = s.equip.defaultSlotSpr = blank; s.db.INVENT = s.inv;
		GameObject panel = Child(ui, "Inventory", "UI_inventoryOB"), menu = Child(panel, "SlotMenu", "UI_slotMenu");
		Child(menu, "Equip", "UI_equip"); Child(menu, "Unequip", "UI_unequip");
		s.equip.dropBTN = Child(menu, "Drop");
		foreach (string t in "UI_itemName UI_itemDesc UI_str UI_con UI_def UI_dex UI_intel CHAR_SKILLP".Split(' ')) T(s, panel, t, t);
		foreach (string t in "str con def dex int".Split(' ')) Child(panel, "plus_" + t, "plus_" + t, typeof(Button));
		foreach (string t in "Head Chest Shoulders Neck Bracers Gloves Belt Legs Boots LH RH Trinket1 Trinket2".Split(' ')) Child(panel, t, "EQUIP_" + t, typeof(Image));
		s.inv.ui_str = T(s, panel, "ui_str"); s.inv.ui_con = T(s, panel, "ui_con"); s.inv.ui_def = T(s, panel, "ui_def");
		s.inv.ui_dex = T(s, panel, "ui_dex"); s.inv.ui_int = T(s, panel, "ui_int");
		s.inv.inventoryContent = Child(panel, "Content").transform;
		s.inv.newInventoryButton = button;
		s.inv.UpdateTextPrefab = Floating("UpdateText", d => d.updateText = true);
		s.inv.startSpawnHolder = lanes; s.inv.sMarker = lanes.GetChild(0); s.inv.eMarker = lanes.GetChild(1); s.inv.spawn = lanes.GetChild(0).gameObject;
		s.inv.dropPoint = Obj("DropPoint");

		GameObject qw = Obj("Quests", "UI_quests", typeof(questManager)), log = Child(qw, "QuestLog"), holder = Child(log, "QuestSlots", "qSlotHolder");
		s.quests = qw.GetComponent<questManager>();
		s.quests.questDatabaseDoc = Doc("questDatabase.txt"); s.quests.qSlotOB = new Transform[10]; s.quests.questLog = new int[10];
		s.quests.iManager = s.inv; s.inv.qManager = s.quests;
		for (int i = 0; i < 10; i++)
		{
			GameObject q = Child(holder, "qslot" + i, "Untagged", typeof(Image), typeof(qslot));
			q.GetComponent<qslot>().defaultSlotSpr = blank;
			Child(q, "Name", "Untagged", typeof(Text));
		}
		T(s, log, "UI_questName", "UI_questName"); T(s, log, "UI_questDesc", "UI_questDesc"); Child(log, "QuestMenu", "UI_qSlotMenu");

		GameObject nw = Obj("NpcWindow", "Untagged", typeof(npcManager));
		s.npcs = nw.GetComponent<npcManager>(); s.inv.npc_window = nw; s.inv.nManager = s.quests.nManager = s.npcs;
		s.npcs.buttonOBJ = qButton; s.npcs.questContent = Child(nw, "Content").transform; s.npcs.qManager = s.quests;
		s.npcs.qName = T(s, nw, "npc_name"); s.npcs.qDesc = T(s, nw, "npc_desc");
		s.npcs.acceptButton = Child(nw, "Accept"); s.npcs.completeButton = Child(nw, "Complete");
		GameObject leader = Body("Leader", "Untagged", typeof(NPC));
		leader.transform.position = new Vector3(15, 0, 0);
		s.leader = leader.GetComponent<NPC>();
		s.leader.questGiver = true; s.leader.questID = new int[2]; s.leader.npc_name = "Village Leader"; s.leader.qManager = s.quests;
		s.leader.questIcon = Child(leader, "QuestIcon");
		s.npcs.npcOBJ = leader; s.npcs.questGivers = new[] { leader };

		story st = Obj("Story", "Untagged", typeof(story)).GetComponent<story>();
		st.Holder = Obj("StorySpawns").transform; st.qManger = s.quests;
		s.chars = Obj("CharHolder", "charHolder", typeof(charjs)).GetComponent<charjs>();
		s.chars.qUI = log; s.chars.iManager = s.inv;

		s.companion = Creature(typeof(AIcompanion), true);
		s.companion.tag = "Companion";
		s.companion.transform.position = new Vector3(30, 0, -10);
		s.settings = Obj("Settings", "Settings", typeof(RPGSettings)).GetComponent<RPGSettings>();
		s.settings.companionOBJ = new[] { s.companion };

		GameObject p = s.player = Obj("Player", "Player", typeof(stats), typeof(combatManager), typeof(MouseLook), typeof(_health), typeof(AudioSource));
		p.transform.position = new Vector3(0, 0, -10);
		Child(p, "Body", "Skeleton", typeof(Animation));
		foreach (string t in "HEAD CHEST SHOULDER RBRACER LBRACER RGLOVE LGLOVE RWEP LWEP BELT BACKSIDE LEGSLTHIGH LEGSRTHIGH LEGSLSHIN LEGSRSHIN RIGHTBOOT LEFTBOOT".Split(' '))
			Child(p, t, "EQUIPMENT_" + t);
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
		return s;
	}
}
