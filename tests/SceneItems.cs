using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The RPG item and quest side of a scene, as Scene.Items() builds it, with the player's moves.</summary>
public class ItemScene
{
	public itemManager db; public equipmentManager equip; public inventoryManager inv; public stats stats;
	public lootManager2 loot; public questManager quests; public npcManager npcs; public NPC leader; public charjs chars;
	public Camera cam; public GameObject chestPrefab;
	public readonly Dictionary<int, GameObject> prefabs = new Dictionary<int, GameObject>();
	public readonly Dictionary<string, Text> ui = new Dictionary<string, Text>();

	public GameObject Item(int id, float x) { return UnityEngine.Object.Instantiate(prefabs[id], new Vector3(x, 1, 10), Quaternion.identity); }
	public chest Chest(string loot, float x)
	{
		chest c = UnityEngine.Object.Instantiate(chestPrefab, new Vector3(x, 1, 10), Quaternion.identity).GetComponent<chest>();
		c.chestLootString = loot;
		return c;
	}
	/// <summary>A spider far from the player, as the RPG spawners make them.</summary>
	public newAIRP Spider(float x)
	{
		GameObject s = Scene.Obj("Spider", "Spider", typeof(UnityEngine.AI.NavMeshAgent), typeof(CharacterController), typeof(AudioSource), typeof(Animation), typeof(newAIRP));
		s.transform.position = new Vector3(x, 0, -200);
		return s.GetComponent<newAIRP>();
	}
	/// <summary>The crosshair passes over the backdrop, then rests on the target, a frame each.</summary>
	public void Look(GameObject target)
	{
		cam.transform.position = new Vector3(-1000, 1, 0); Engine.Frame(0.02f);
		cam.transform.position = target.transform.position - new Vector3(0, 0, 3); Engine.Frame(0.02f);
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
	/// <summary>
	/// The bag, equipment and item database (UI_inventory), the player with stats, combatManager and
	/// equipment anchors, the camera, the loot window, the quest log, the NPC window with the village
	/// leader, story, charjs and gameSettingsRPG; prefabs for every database item (at its Resources
	/// path), the loot chest, bag and quest buttons and the floating text. Frames are not run yet.
	/// </summary>
	public static ItemScene Items()
	{
		ItemScene e = new ItemScene();
		string src = Path.Combine(AppContext.BaseDirectory, "../../../../src");
		Sprite blank = new Sprite { name = "blank" };
		string[] rec = File.ReadAllText(Path.Combine(src, "itemDatabase.txt")).Split('\n');
		for (int i = 0; i + 11 < rec.Length; i += 12)
		{
			GameObject p = Prefab(rec[i + 1], "ITEM", typeof(BoxCollider), typeof(item));
			p.GetComponent<item>().id = int.Parse(rec[i]);
			Resources.Register(rec[i + 4], e.prefabs[int.Parse(rec[i])] = p);
		}
		Resources.Register("LOOTCHEST", e.chestPrefab = Prefab("LOOTCHEST", "CHEST", typeof(BoxCollider), typeof(chest)));
		GameObject button = Obj("BagButton"), cell = Child(button, "Cell", "Untagged", typeof(Image), typeof(slot));
		cell.GetComponent<slot>().v3Button = true;
		Child(cell, "Name", "Untagged", typeof(Text));
		GameObject qButton = Obj("QuestButton", "Untagged", typeof(npc_button));
		Child(qButton, "Name", "Untagged", typeof(Text));
		Engine.Prefab(button); Engine.Prefab(qButton);
		GameObject floating = Prefab("UpdateText", "UpdateText", typeof(TextMesh), typeof(destroy1));
		floating.GetComponent<destroy1>().updateText = true;

		GameObject inv = Obj("UI_inventory", "UI_inventory", typeof(itemManager), typeof(equipmentManager), typeof(inventoryManager));
		e.db = inv.GetComponent<itemManager>(); e.equip = inv.GetComponent<equipmentManager>(); e.inv = inv.GetComponent<inventoryManager>();
		e.db.itemDatabaseDoc = new TextAsset(File.ReadAllText(Path.Combine(src, "itemDatabase.txt")));
		e.db.defaultSpr = e.equip.defaultSlotSpr = blank;
		GameObject panel = Child(inv, "Inventory", "UI_inventoryOB"), menu = Child(panel, "SlotMenu", "UI_slotMenu");
		Child(menu, "Equip", "UI_equip"); Child(menu, "Unequip", "UI_unequip");
		e.equip.dropBTN = Child(menu, "Drop");
		foreach (string t in "UI_itemName UI_itemDesc UI_str UI_con UI_def UI_dex UI_intel CHAR_SKILLP".Split(' ')) T(e, panel, t, t);
		foreach (string t in "plus_str plus_con plus_def plus_dex plus_int".Split(' ')) Child(panel, t, t, typeof(Button));
		foreach (string t in "Head Chest Shoulders Neck Bracers Gloves Belt Legs Boots LH RH Trinket1 Trinket2".Split(' ')) Child(panel, t, "EQUIP_" + t, typeof(Image));
		e.inv.ui_str = T(e, panel, "ui_str"); e.inv.ui_con = T(e, panel, "ui_con"); e.inv.ui_def = T(e, panel, "ui_def");
		e.inv.ui_dex = T(e, panel, "ui_dex"); e.inv.ui_int = T(e, panel, "ui_int");
		e.inv.inventoryContent = Child(panel, "Content").transform;
		e.inv.newInventoryButton = button;
		e.inv.UpdateTextPrefab = floating;
		e.inv.startSpawnHolder = Obj("TextLanes").transform;
		for (int i = 0; i < 6; i++) Child(e.inv.startSpawnHolder.gameObject, "Lane" + i).transform.localPosition = new Vector3(0, i, 0);
		e.inv.sMarker = Obj("TextStart").transform;
		e.inv.eMarker = Obj("TextEnd").transform; e.inv.eMarker.position = Vector3.up;
		e.inv.spawn = Child(Obj("Texts"), "Spawn");
		e.inv.dropPoint = Obj("DropPoint"); e.inv.dropPoint.transform.position = new Vector3(-20, 1, 10);

		GameObject player = Obj("Player", "Player", typeof(stats), typeof(combatManager));
		player.transform.position = new Vector3(0, 1, -50);
		e.stats = player.GetComponent<stats>();
		foreach (string t in "HEAD CHEST SHOULDER RBRACER LBRACER RGLOVE LGLOVE RWEP LWEP BELT BACKSIDE LEGSLTHIGH LEGSRTHIGH LEGSLSHIN LEGSRSHIN RIGHTBOOT LEFTBOOT".Split(' '))
			Child(player, t, "EQUIPMENT_" + t);
		e.cam = Obj("Camera", "MainCamera", typeof(Camera)).GetComponent<Camera>();
		e.cam.transform.position = new Vector3(-1000, 1, 0);
		Obj("TargetBG", "UI_targetbg", typeof(Image)); Obj("Pickup", "UI_pickupButton"); Obj("OldSlots", "slotHolder");
		foreach (string t in "UI_targetName UI_targetHealth UI_damDealt UI_damTaken UI_curHealth UI_lootItemName UI_lootItemDesc".Split(' ')) T(e, null, t, t);

		GameObject lw = Obj("LootWindow", "UI_lootWindow", typeof(lootManager2));
		e.loot = lw.GetComponent<lootManager2>(); e.loot.defaultSpr = blank;
		for (int i = 0; i < 6; i++) Child(lw, "loot_slot" + i, "Untagged", typeof(Image), typeof(lootSlot));
		Child(lw, "LOOTBUTTON");

		GameObject qw = Obj("Quests", "UI_quests", typeof(questManager)), log = Child(qw, "QuestLog"), holder = Child(log, "QuestSlots", "qSlotHolder");
		e.quests = qw.GetComponent<questManager>();
		e.quests.questDatabaseDoc = new TextAsset(File.ReadAllText(Path.Combine(src, "questDatabase.txt")));
		e.quests.qSlotOB = new Transform[10]; e.quests.questLog = new int[10]; e.quests.iManager = e.inv;
		for (int i = 0; i < 10; i++)
		{
			GameObject q = Child(holder, "qslot" + i, "Untagged", typeof(Image), typeof(qslot));
			q.GetComponent<qslot>().defaultSlotSpr = blank;
			Child(q, "Name", "Untagged", typeof(Text));
		}
		T(e, log, "UI_questName", "UI_questName"); T(e, log, "UI_questDesc", "UI_questDesc"); Child(log, "QuestMenu", "UI_qSlotMenu");

		GameObject nw = Obj("NpcWindow", "Untagged", typeof(npcManager));
		e.npcs = nw.GetComponent<npcManager>();
		e.npcs.buttonOBJ = qButton; e.npcs.questContent = Child(nw, "Content").transform; e.npcs.qManager = e.quests;
		e.npcs.qName = T(e, nw, "npc_name"); e.npcs.qDesc = T(e, nw, "npc_desc");
		e.npcs.acceptButton = Child(nw, "Accept"); e.npcs.completeButton = Child(nw, "Complete");
		GameObject leader = Obj("Leader", "Untagged", typeof(BoxCollider), typeof(NPC));
		leader.transform.position = new Vector3(30, 1, 10);
		e.leader = leader.GetComponent<NPC>();
		e.leader.questGiver = true; e.leader.questID = new int[2]; e.leader.qManager = e.quests; e.leader.questIcon = Child(leader, "Icon");
		e.npcs.questGivers = new[] { leader };
		e.quests.nManager = e.inv.nManager = player.GetComponent<combatManager>().nManager = e.npcs;
		e.inv.npc_window = nw;

		story s = Obj("Story", "Untagged", typeof(story)).GetComponent<story>();
		s.Holder = Obj("StorySpawns").transform; s.qManger = e.quests;
		e.chars = Obj("Character", "charHolder", typeof(charjs)).GetComponent<charjs>();
		e.chars.iManager = e.inv; e.chars.qUI = log;
		Obj("GameSettings", "GameSettings", typeof(gameSettingsRPG));
		BoxCollider wall = Obj("Backdrop", "Untagged", typeof(BoxCollider)).GetComponent<BoxCollider>();
		wall.size = new Vector3(5000, 5000, 1); wall.transform.position = new Vector3(0, 0, 200);
		return e;
	}

	static Text T(ItemScene e, GameObject parent, string name, string tag = "Untagged")
	{
		return e.ui[name] = (parent ? Child(parent, name, tag, typeof(Text)) : Obj(name, tag, typeof(Text))).GetComponent<Text>();
	}
}
