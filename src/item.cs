/*
 * Fills a world item with its data. Awake finds the itemManager on the object tagged UI_inventory.
 * Start runs after every Awake, looks up this id, and copies the name, text, slot, stats and
 * prefab into the component.
 */
using UnityEngine;

[System.Serializable]
public class item : MonoBehaviour 
{
	public int id;
	public string itemName;
	
	public string itemDesc;
	public int itemLevel;
	
	public GameObject item_GO;
	public Sprite SPR;
	
	public bool lootable;
	public bool equippable;
	public int equipSlot;

	public GameObject thisObject;

	public itemManager db;

	public float str;
	public float con;
	public float def;
	public float dex;
	public float intel;

	void Awake()
	{
		db = (itemManager)GameObject.FindWithTag("UI_inventory").GetComponent(typeof(itemManager));
	}

	void Start() 
	{
		db.findItem(id.ToString());

		itemName = db.itemName;
		itemDesc = db.itemDesc;
		itemLevel = db.itemLevel;
		item_GO = db.itemobject;

		equipSlot = db.slot;
		thisObject = db.thisObject;

		str = db.str;
		con = db.con;
		def = db.def;
		dex = db.dex;
		intel = db.intel;

		// The manager stores these flags as ints: 0 gives false, 1 gives true, and any other value
		// leaves the field at false.
		if (db.equippable == 0)
			equippable = false;
		else if(db.equippable == 1)
			equippable = true;

		if (db.lootable == 0)
			lootable = false;
		else if(db.lootable == 1)
			lootable = true;

		if (thisObject != null)
			Debug.Log("ITEM.JS START - ID: " + id + " NAME: " + itemName);

		// Loads the sprite named by the id from Resources; Resources paths carry no extension.
		SPR = (Sprite)Resources.Load(id.ToString(), typeof(Sprite));

	}
}
