/// <summary>
/// Keeps the player's thirteen equipment slots, the models shown on the character and the attribute
/// bonuses that come from the worn items. Each slot holds an item ID, and 0 means empty. Equipping
/// or unequipping first loads an item's data into the shared item lookup `db` with `findItem`. It
/// then updates the slot field, the slot icon and the model under the matching body anchor. Next it
/// adds or subtracts the item's bonuses in `itemEquipped` or `itemUnEquipped` and moves items to or
/// from the inventory through `inv`. `EquipSlotPress` must run before `UnEquip` or `DropItem`,
/// because it records which slot and item those two act on.
/// </summary>
[System.Serializable]
public class equipmentManager : UnityEngine.MonoBehaviour
{
	public string[] attributes;
	
	
	/// <summary>
	/// Total damage from the items in the weapon slots (9 and 10). Weapon items add their `str`
	/// value here instead of to the character's strength.
	/// </summary>
	public float baseWeaponDamage;
	
	public int gold = 100;
	
	/// <summary>
	/// Slot fields store item IDs, with 0 for an empty slot. The slot numbers used by `db.slot`,
	/// `EquipSlotPress` and `UnEquip` are: 0 head, 1 chest, 2 shoulders, 3 neck, 4 bracers, 5
	/// gloves, 6 belt, 7 legs, 8 boots, 9 LH, 10 RH, 11 trinket1, 12 trinket2.
	/// </summary>
	public int head;
	
	public int chest;
	
	public int shoulders;
	
	public int neck;
	
	public int bracers;
	
	public int gloves;
	
	public int belt;
	
	public int legs;
	
	public int boots;
	
	public int LH;
	
	public int RH;
	
	public int trinket1;
	
	public int trinket2;
	
	public string composedIDs = string.Empty;
	
	/// <summary>
	/// The `equipment*` objects are anchors on the character model. Equipping creates the item's
	/// model as a child of an anchor, and unequipping destroys child 0 of that anchor, so each
	/// anchor is expected to hold at most one equipped model.
	/// </summary>
	public UnityEngine.GameObject equipmentHead;
	
	public UnityEngine.GameObject equipmentChest;
	
	public UnityEngine.GameObject equipmentShoulder;
	
	public UnityEngine.GameObject equipmentlBracer;
	
	public UnityEngine.GameObject equipmentrBracer;
	
	public UnityEngine.GameObject equipmentlGlove;
	
	public UnityEngine.GameObject equipmentrGlove;
	
	public UnityEngine.GameObject equipmentlWep;
	
	public UnityEngine.GameObject equipmentrWep;
	
	public UnityEngine.GameObject equipmentBelt;
	
	/// <summary>
	/// This is the only anchor that equip, unequip and drop test for null. A scene with no
	/// `EQUIPMENT_BACKSIDE` tag therefore still works for legs. Every other anchor must exist.
	/// </summary>
	public UnityEngine.GameObject equipmentBside;
	
	public UnityEngine.GameObject equipmentlThigh;
	
	public UnityEngine.GameObject equipmentrThigh;
	
	public UnityEngine.GameObject equipmentlShin;
	
	public UnityEngine.GameObject equipmentrShin;
	
	public UnityEngine.GameObject equipmentlBoots;
	
	public UnityEngine.GameObject equipmentrBoots;
	
	/// <summary>
	/// The `e*` objects are the UI slot buttons. Their Image sprite shows the equipped item's icon,
	/// or `defaultSlotSpr` when the slot is empty.
	/// </summary>
	public UnityEngine.GameObject eHead;
	
	public UnityEngine.GameObject eChest;
	
	public UnityEngine.GameObject eShoulders;
	
	public UnityEngine.GameObject eNeck;
	
	public UnityEngine.GameObject eBracers;
	
	public UnityEngine.GameObject eGloves;
	
	public UnityEngine.GameObject eBelt;
	
	public UnityEngine.GameObject eLegs;
	
	public UnityEngine.GameObject eBoots;
	
	public UnityEngine.GameObject eLH;
	
	public UnityEngine.GameObject eRH;
	
	public UnityEngine.GameObject eTrinket1;
	
	public UnityEngine.GameObject eTrinket2;
	
	public UnityEngine.GameObject strTXT;
	
	public UnityEngine.GameObject conTXT;
	
	public UnityEngine.GameObject defTXT;
	
	public UnityEngine.GameObject dexTXT;
	
	public UnityEngine.GameObject intellTXT;
	
	public UnityEngine.GameObject skillPTXT;
	
	/// <summary>
	/// Name and description labels of the item menu. They are filled when a slot is selected and
	/// cleared after each equip, unequip or drop.
	/// </summary>
	public UnityEngine.UI.Text UIitemName;
	
	public UnityEngine.UI.Text UIitemDesc;
	
	public UnityEngine.GameObject strBTN;
	
	public UnityEngine.GameObject conBTN;
	
	public UnityEngine.GameObject defBTN;
	
	public UnityEngine.GameObject dexBTN;
	
	public UnityEngine.GameObject intBTN;
	
	public float str;
	
	public float con;
	
	public float def;
	
	public float dex;
	
	public float intell;
	
	public float str1;
	
	public float con1;
	
	public float def1;
	
	public float dex1;
	
	public float intell1;
	
	public UnityEngine.GameObject player;
	
	public itemManager db;
	
	public inventoryManager inv;
	
	public questManager qManager;
	
	public stats Stats;
	
	public UnityEngine.GameObject slotMenu;
	
	public UnityEngine.GameObject equipBTN;
	
	public UnityEngine.GameObject unEquipBTN;
	
	public UnityEngine.GameObject dropBTN;
	
	/// <summary>
	/// Slot number picked by `EquipSlotPress`, read by `UnEquip` and `DropItem`. `UnEquip` sets it
	/// to 99 afterwards. No case matches 99, so a second `UnEquip` without a new selection changes
	/// no slot.
	/// </summary>
	public int unEquipSlotn;
	
	/// <summary>
	/// Tells `DropItem` where the selected item lives: 1 means an equipped slot (set by
	/// `EquipSlotPress`), 2 means the bag slot at `inv.slotNoPressed`. `DropItem` resets it to 0
	/// after a drop.
	/// </summary>
	public int bagorequip;
	
	/// <summary>
	/// Set for the length of one `DropItem` call and cleared at its end, so a nested call made
	/// during a drop does nothing.
	/// </summary>
	public bool droppingItem;
	
	public int selectedSlotNO;
	
	/// <summary>
	/// ID of the equipped item chosen in `EquipSlotPress`, used by `DropItem` to spawn and unequip
	/// it. `UnEquip` resets it to 0.
	/// </summary>
	public int selectedSlotID;
	
	public UnityEngine.Transform equipSlotHolder;
	
	public UnityEngine.Sprite defaultSlotSpr;
	
	/// <summary>
	/// Prefab of the item being equipped, taken from `db.thisObject` before any nested `findItem`
	/// call can replace `db`'s data.
	/// </summary>
	public UnityEngine.GameObject itemToEquip;
	
	/// <summary>
	/// Set to true inside each equip or unequip branch and cleared at the end of `EquipItem` and
	/// `UnEquip`. While it is true, the slot switch in both methods skips every branch, so a nested
	/// call cannot change a second slot.
	/// </summary>
	public bool switchingItems;
	
	public int childCount;
	
	public UnityEngine.GameObject itemObj;
	
	/// <summary>
	/// ID waiting to be equipped by `EquipItem`. 0 means nothing to do, and `EquipItem` resets it
	/// to 0 when it finishes.
	/// </summary>
	public int equipItemID;
	
	/// <summary>
	/// Set only for the duration of `EquipSlotPress` when the chosen slot is not empty; it decides
	/// whether the item menu opens.
	/// </summary>
	public bool isItemEquipped;
	
	/// <summary>
	/// Holds the ID of the slot being emptied in `UnEquip`, so the ID can still be handed to
	/// `inv.pickUpItem` after the bonuses are removed.
	/// </summary>
	public int headBU;
	
	/// <summary>
	/// Finds every dependency by tag or on this GameObject. `FindWithTag` returns null when no
	/// object has the tag, and the chained `GetComponent` calls on the quest and item text tags
	/// would then throw. `dropBTN` is not looked up here and keeps the value assigned to the
	/// component's field.
	/// </summary>
	public virtual void Start()
	{
		this.player = UnityEngine.GameObject.FindWithTag("Player");
		// `db` and `inv` must be components on the same GameObject as this manager.
		this.db = ((itemManager)this.GetComponent(typeof(itemManager)));
		this.inv = ((inventoryManager)this.GetComponent(typeof(inventoryManager)));
		this.qManager = ((questManager)UnityEngine.GameObject.FindWithTag("UI_quests").GetComponent(typeof(questManager)));
		this.Stats = ((stats)this.player.GetComponent(typeof(stats)));
		this.equipmentHead = UnityEngine.GameObject.FindWithTag("EQUIPMENT_HEAD");
		this.equipmentChest = UnityEngine.GameObject.FindWithTag("EQUIPMENT_CHEST");
		this.equipmentShoulder = UnityEngine.GameObject.FindWithTag("EQUIPMENT_SHOULDER");
		this.equipmentrBracer = UnityEngine.GameObject.FindWithTag("EQUIPMENT_RBRACER");
		this.equipmentlBracer = UnityEngine.GameObject.FindWithTag("EQUIPMENT_LBRACER");
		this.equipmentrGlove = UnityEngine.GameObject.FindWithTag("EQUIPMENT_RGLOVE");
		this.equipmentlGlove = UnityEngine.GameObject.FindWithTag("EQUIPMENT_LGLOVE");
		this.equipmentrWep = UnityEngine.GameObject.FindWithTag("EQUIPMENT_RWEP");
		this.equipmentlWep = UnityEngine.GameObject.FindWithTag("EQUIPMENT_LWEP");
		this.equipmentBelt = UnityEngine.GameObject.FindWithTag("EQUIPMENT_BELT");
		this.equipmentBside = UnityEngine.GameObject.FindWithTag("EQUIPMENT_BACKSIDE");
		this.equipmentlThigh = UnityEngine.GameObject.FindWithTag("EQUIPMENT_LEGSLTHIGH");
		this.equipmentrThigh = UnityEngine.GameObject.FindWithTag("EQUIPMENT_LEGSRTHIGH");
		this.equipmentlShin = UnityEngine.GameObject.FindWithTag("EQUIPMENT_LEGSLSHIN");
		this.equipmentrShin = UnityEngine.GameObject.FindWithTag("EQUIPMENT_LEGSRSHIN");
		this.equipmentrBoots = UnityEngine.GameObject.FindWithTag("EQUIPMENT_RIGHTBOOT");
		this.equipmentlBoots = UnityEngine.GameObject.FindWithTag("EQUIPMENT_LEFTBOOT");
		this.intellTXT = UnityEngine.GameObject.FindWithTag("UI_intel");
		this.dexTXT = UnityEngine.GameObject.FindWithTag("UI_dex");
		this.defTXT = UnityEngine.GameObject.FindWithTag("UI_def");
		this.conTXT = UnityEngine.GameObject.FindWithTag("UI_con");
		this.strTXT = UnityEngine.GameObject.FindWithTag("UI_str");
		this.skillPTXT = UnityEngine.GameObject.FindWithTag("CHAR_SKILLP");
		this.strBTN = UnityEngine.GameObject.FindWithTag("plus_str");
		this.conBTN = UnityEngine.GameObject.FindWithTag("plus_con");
		this.defBTN = UnityEngine.GameObject.FindWithTag("plus_def");
		this.dexBTN = UnityEngine.GameObject.FindWithTag("plus_dex");
		this.intBTN = UnityEngine.GameObject.FindWithTag("plus_int");
		this.slotMenu = UnityEngine.GameObject.FindWithTag("UI_slotMenu");
		this.equipBTN = UnityEngine.GameObject.FindWithTag("UI_equip");
		this.unEquipBTN = UnityEngine.GameObject.FindWithTag("UI_unequip");
		this.UIitemName = (UnityEngine.UI.Text)UnityEngine.GameObject.FindWithTag("UI_itemName").GetComponent(typeof(UnityEngine.UI.Text));
		this.UIitemDesc = (UnityEngine.UI.Text)UnityEngine.GameObject.FindWithTag("UI_itemDesc").GetComponent(typeof(UnityEngine.UI.Text));
		this.eHead = UnityEngine.GameObject.FindWithTag("EQUIP_Head");
		this.eChest = UnityEngine.GameObject.FindWithTag("EQUIP_Chest");
		this.eShoulders = UnityEngine.GameObject.FindWithTag("EQUIP_Shoulders");
		this.eNeck = UnityEngine.GameObject.FindWithTag("EQUIP_Neck");
		this.eBracers = UnityEngine.GameObject.FindWithTag("EQUIP_Bracers");
		this.eGloves = UnityEngine.GameObject.FindWithTag("EQUIP_Gloves");
		this.eBelt = UnityEngine.GameObject.FindWithTag("EQUIP_Belt");
		this.eLegs = UnityEngine.GameObject.FindWithTag("EQUIP_Legs");
		this.eBoots = UnityEngine.GameObject.FindWithTag("EQUIP_Boots");
		this.eLH = UnityEngine.GameObject.FindWithTag("EQUIP_LH");
		this.eRH = UnityEngine.GameObject.FindWithTag("EQUIP_RH");
		this.eTrinket1 = UnityEngine.GameObject.FindWithTag("EQUIP_Trinket1");
		this.eTrinket2 = UnityEngine.GameObject.FindWithTag("EQUIP_Trinket2");
		// Recomputes the player's stats once every reference is in place.
		this.Stats.updateStats();
	}
	
	/// <summary>
	/// Copies the character's attribute values and free skill points into the attribute panel. It
	/// enables the five plus buttons only while at least one skill point is left; 0 or a negative
	/// count disables all five.
	/// </summary>
	public virtual void charAttributes()
	{
		this.strTXT.GetComponent<UnityEngine.UI.Text>().text = this.Stats.str1.ToString();
		this.conTXT.GetComponent<UnityEngine.UI.Text>().text = this.Stats.con1.ToString();
		this.defTXT.GetComponent<UnityEngine.UI.Text>().text = this.Stats.def1.ToString();
		this.dexTXT.GetComponent<UnityEngine.UI.Text>().text = this.Stats.dex1.ToString();
		this.intellTXT.GetComponent<UnityEngine.UI.Text>().text = this.Stats.intel1.ToString();
		this.skillPTXT.GetComponent<UnityEngine.UI.Text>().text = this.Stats.skill_points.ToString();
		if (this.Stats.skill_points <= 0)
		{
			this.strBTN.GetComponent<UnityEngine.UI.Button>().interactable = false;
			this.conBTN.GetComponent<UnityEngine.UI.Button>().interactable = false;
			this.defBTN.GetComponent<UnityEngine.UI.Button>().interactable = false;
			this.dexBTN.GetComponent<UnityEngine.UI.Button>().interactable = false;
			this.intBTN.GetComponent<UnityEngine.UI.Button>().interactable = false;
		}
		else
		{
			this.strBTN.GetComponent<UnityEngine.UI.Button>().interactable = true;
			this.conBTN.GetComponent<UnityEngine.UI.Button>().interactable = true;
			this.defBTN.GetComponent<UnityEngine.UI.Button>().interactable = true;
			this.dexBTN.GetComponent<UnityEngine.UI.Button>().interactable = true;
			this.intBTN.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		this.Stats.updateStats();
	}
	
	/// <summary>
	/// Applies the bonuses of item `itemID` after loading it with `findItem`, and zeroes the item
	/// preview labels. Weapons (slot 9 or 10) return early after adding their `str` to
	/// `baseWeaponDamage`, so they never change the five attributes.
	/// </summary>
	public virtual void itemEquipped(int itemID)
	{
		this.db.findItem(System.Convert.ToString(itemID));
		this.inv.ui_str.text = "0";
		this.inv.ui_int.text = "0";
		this.inv.ui_def.text = "0";
		this.inv.ui_dex.text = "0";
		this.inv.ui_con.text = "0";
		if (this.db.slot == 9 || this.db.slot == 10)
		{
			this.baseWeaponDamage = (this.baseWeaponDamage + UnityScript.Lang.UnityBuiltins.parseFloat(this.db.str));
			return;
		}
		// Each sum is truncated to int. A bonus of 2.7 on str1 = 10 gives 12, not 12.7; unequip
		// takes off the bonus rounded down, 2, so the two cancel out.
		this.Stats.str1 = (int)(this.Stats.str1 + UnityScript.Lang.UnityBuiltins.parseFloat(this.db.str));
		this.Stats.con1 = (int)(this.Stats.con1 + UnityScript.Lang.UnityBuiltins.parseFloat(this.db.con));
		this.Stats.def1 = (int)(this.Stats.def1 + UnityScript.Lang.UnityBuiltins.parseFloat(this.db.def));
		this.Stats.dex1 = (int)(this.Stats.dex1 + UnityScript.Lang.UnityBuiltins.parseFloat(this.db.dex));
		this.Stats.intel1 = (int)(this.Stats.intel1 + UnityScript.Lang.UnityBuiltins.parseFloat(this.db.intel));
		this.Stats.updateStats();
	}
	
	/// <summary>
	/// Reverses `itemEquipped` for item `itemID`. It reloads the item with `findItem`, so `db`
	/// describes that item afterwards and no longer the one that was loaded before.
	/// </summary>
	public virtual void itemUnEquipped(int itemID)
	{
		this.db.findItem(System.Convert.ToString(itemID));
		this.inv.ui_str.text = "0";
		this.inv.ui_int.text = "0";
		this.inv.ui_def.text = "0";
		this.inv.ui_dex.text = "0";
		this.inv.ui_con.text = "0";
		if (this.db.slot == 9 || this.db.slot == 10)
		{
			// Weapon damage is subtracted unrounded, matching the unrounded addition in
			// `itemEquipped`.
			this.baseWeaponDamage = (this.baseWeaponDamage - UnityScript.Lang.UnityBuiltins.parseFloat(this.db.str));
			return;
		}
		// `Floor` is applied to the bonus before subtracting so the result matches the truncated
		// sum added on equip. For example, str1 = 12 after a 2.7 bonus gives 12 - 2 = 10.
		this.Stats.str1 = (int)(this.Stats.str1 - System.Math.Floor(UnityScript.Lang.UnityBuiltins.parseFloat(this.db.str)));
		this.Stats.con1 = (int)(this.Stats.con1 - System.Math.Floor(UnityScript.Lang.UnityBuiltins.parseFloat(this.db.con)));
		this.Stats.def1 = (int)(this.Stats.def1 - System.Math.Floor(UnityScript.Lang.UnityBuiltins.parseFloat(this.db.def)));
		this.Stats.dex1 = (int)(this.Stats.dex1 - System.Math.Floor(UnityScript.Lang.UnityBuiltins.parseFloat(this.db.dex)));
		this.Stats.intel1 = (int)(this.Stats.intel1 - System.Math.Floor(UnityScript.Lang.UnityBuiltins.parseFloat(this.db.intel)));
		this.Stats.updateStats();
	}
	
	/// <summary>
	/// Equips the item in `equipItemID` into the slot given by its `db.slot`. If the slot was
	/// taken, the old item is unequipped and picked back into the bag. Afterwards the bag slot the
	/// item came from is cleared when a slot was pressed, the quest counter is updated, the new
	/// bonuses are applied and the menu is closed.
	/// </summary>
	public virtual void EquipItem()
	{
		if (this.equipItemID != 0)
		{
			this.db.findItem(System.Convert.ToString(this.equipItemID));
			// `db.thisObject` is saved now because `itemUnEquipped(previousID)` further down
			// reloads `db` with the old item.
			this.itemToEquip = this.db.thisObject;
			// A `db.slot` outside 0 to 12 matches no case, so no slot changes, but the bag
			// clearing and `itemEquipped` below still run.
			switch (this.db.slot)
			{
				case 12:
					// The empty block means a nested call made while `switchingItems` is true
					// changes nothing here.
					if (this.switchingItems)
					{
					}
					else
					{
						if (this.trinket2 == 0)
						{
							this.switchingItems = true;
							this.trinket2 = this.equipItemID;
							this.eTrinket2.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
						}
						else
						{
							this.switchingItems = true;
							// The old ID is saved before the slot field is overwritten so it can
							// be unequipped and returned to the bag.
							int previousID = this.trinket2;
							this.trinket2 = this.equipItemID;
							this.eTrinket2.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
							// The replaced item's bonuses are taken off before it goes back to the bag.
							this.itemUnEquipped(previousID);
							// Set just before `pickUpItem` on every path that returns an equipped
							// item to the bag.
							this.inv.equipPickUp = true;
							this.inv.pickUpItem(System.Convert.ToString(previousID));
						}
					}
					break;
				// Trinkets, like the neck slot, only change the UI icon; no model is created on
				// the character.
				case 11:
					if (this.switchingItems)
					{
					}
					else
					{
						if (this.trinket1 == 0)
						{
							this.switchingItems = true;
							this.trinket1 = this.equipItemID;
							this.eTrinket1.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
						}
						else
						{
							this.switchingItems = true;
							int previousID = this.trinket1;
							this.trinket1 = this.equipItemID;
							this.eTrinket1.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
							this.itemUnEquipped(previousID);
							this.inv.equipPickUp = true;
							this.inv.pickUpItem(System.Convert.ToString(previousID));
						}
					}
					break;
				case 10:
					if (this.switchingItems)
					{
					}
					else
					{
						if (this.RH == 0)
						{
							this.switchingItems = true;
							this.RH = this.equipItemID;
							this.eRH.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
						}
						else
						{
							this.switchingItems = true;
							int previousID = this.RH;
							this.RH = this.equipItemID;
							this.eRH.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
							this.itemUnEquipped(previousID);
							this.inv.equipPickUp = true;
							this.inv.pickUpItem(System.Convert.ToString(previousID));
						}
						// Any model already under the right weapon anchor is removed first, so the
						// anchor keeps a single child at index 0 for `UnEquip` and `DropItem`.
						this.childCount = this.equipmentrWep.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentrWep.transform.GetChild(0).gameObject);
						}
						// Reloads `db` with the new item, because the replace path above left it
						// describing the old one.
						this.db.findItem(System.Convert.ToString(this.equipItemID));
						// The copy is placed at the anchor's position and rotation and then
						// parented, so it follows the hand.
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.itemToEquip, this.equipmentrWep.transform.position, this.equipmentrWep.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentrWep.transform);
					}
					break;
				case 9:
					if (this.switchingItems)
					{
					}
					else
					{
						if (this.LH == 0)
						{
							this.switchingItems = true;
							this.LH = this.equipItemID;
							this.eLH.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
						}
						else
						{
							this.switchingItems = true;
							int previousID = this.LH;
							this.LH = this.equipItemID;
							this.eLH.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
							this.itemUnEquipped(previousID);
							this.inv.equipPickUp = true;
							this.inv.pickUpItem(System.Convert.ToString(previousID));
						}
						this.childCount = this.equipmentlWep.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentlWep.transform.GetChild(0).gameObject);
						}
						this.db.findItem(System.Convert.ToString(this.equipItemID));
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.itemToEquip, this.equipmentlWep.transform.position, this.equipmentlWep.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentlWep.transform);
					}
					break;
				// Boots create two models, one per foot anchor, from the item's `thighl` and
				// `thighr` prefabs rather than from `itemToEquip`.
				case 8:
					if (this.switchingItems)
					{
					}
					else
					{
						if (this.boots == 0)
						{
							this.switchingItems = true;
							this.boots = this.equipItemID;
							this.eBoots.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
						}
						else
						{
							this.switchingItems = true;
							int previousID = this.boots;
							this.boots = this.equipItemID;
							this.eBoots.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
							this.itemUnEquipped(previousID);
							this.inv.equipPickUp = true;
							this.inv.pickUpItem(System.Convert.ToString(previousID));
						}
						// The reload must come before the two `Instantiate` calls, which read
						// prefabs from `db`.
						this.db.findItem(System.Convert.ToString(this.equipItemID));
						this.childCount = this.equipmentrBoots.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentrBoots.transform.GetChild(0).gameObject);
						}
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.db.thighl, this.equipmentrBoots.transform.position, this.equipmentrBoots.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentrBoots.transform);
						this.childCount = this.equipmentlBoots.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentlBoots.transform.GetChild(0).gameObject);
						}
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.db.thighr, this.equipmentlBoots.transform.position, this.equipmentlBoots.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentlBoots.transform);
					}
					break;
				// Legs fill up to five anchors: an optional back-side piece, then left thigh, left
				// shin, right thigh and right shin. Each one comes from its own prefab on `db`.
				case 7:
					if (this.switchingItems)
					{
					}
					else
					{
						if (this.legs == 0)
						{
							this.switchingItems = true;
							this.legs = this.equipItemID;
							this.eLegs.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
						}
						else
						{
							this.switchingItems = true;
							int previousID = this.legs;
							this.legs = this.equipItemID;
							this.eLegs.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
							this.itemUnEquipped(previousID);
							this.inv.equipPickUp = true;
							this.inv.pickUpItem(System.Convert.ToString(previousID));
						}
						this.db.findItem(System.Convert.ToString(this.equipItemID));
						// Skipped without error when the back-side anchor was not found in
						// `Start`.
						if (this.equipmentBside != null)
						{
							this.childCount = this.equipmentBside.transform.GetChildCount();
							if (this.childCount != 0)
							{
								UnityEngine.Object.Destroy(this.equipmentBside.transform.GetChild(0).gameObject);
							}
							this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.db.backSide, this.equipmentBside.transform.position, this.equipmentBside.transform.rotation));
							this.itemObj.transform.SetParent(this.equipmentBside.transform);
						}
						this.childCount = this.equipmentlThigh.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentlThigh.transform.GetChild(0).gameObject);
						}
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.db.thighl, this.equipmentlThigh.transform.position, this.equipmentlThigh.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentlThigh.transform);
						this.childCount = this.equipmentlShin.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentlShin.transform.GetChild(0).gameObject);
						}
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.db.shinl, this.equipmentlShin.transform.position, this.equipmentlShin.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentlShin.transform);
						this.childCount = this.equipmentrThigh.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentrThigh.transform.GetChild(0).gameObject);
						}
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.db.thighr, this.equipmentrThigh.transform.position, this.equipmentrThigh.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentrThigh.transform);
						this.childCount = this.equipmentrShin.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentrShin.transform.GetChild(0).gameObject);
						}
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.db.shinr, this.equipmentrShin.transform.position, this.equipmentrShin.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentrShin.transform);
					}
					break;
				case 6:
					if (this.switchingItems)
					{
					}
					else
					{
						if (this.belt == 0)
						{
							this.switchingItems = true;
							this.belt = this.equipItemID;
							this.eBelt.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
						}
						else
						{
							this.switchingItems = true;
							int previousID = this.belt;
							this.belt = this.equipItemID;
							this.eBelt.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
							this.itemUnEquipped(previousID);
							this.inv.equipPickUp = true;
							this.inv.pickUpItem(System.Convert.ToString(previousID));
						}
						this.childCount = this.equipmentBelt.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentBelt.transform.GetChild(0).gameObject);
						}
						this.db.findItem(System.Convert.ToString(this.equipItemID));
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.itemToEquip, this.equipmentBelt.transform.position, this.equipmentBelt.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentBelt.transform);
					}
					break;
				// Gloves, like boots, create a left and a right model from `db.thighl` and
				// `db.thighr`.
				case 5:
					if (this.switchingItems)
					{
					}
					else
					{
						if (this.gloves == 0)
						{
							this.switchingItems = true;
							this.gloves = this.equipItemID;
							this.eGloves.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
						}
						else
						{
							this.switchingItems = true;
							int previousID = this.gloves;
							this.gloves = this.equipItemID;
							this.eGloves.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
							this.itemUnEquipped(previousID);
							this.inv.equipPickUp = true;
							this.inv.pickUpItem(System.Convert.ToString(previousID));
						}
						this.childCount = this.equipmentlGlove.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentlGlove.transform.GetChild(0).gameObject);
						}
						this.db.findItem(System.Convert.ToString(this.equipItemID));
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.db.thighl, this.equipmentlGlove.transform.position, this.equipmentlGlove.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentlGlove.transform);
						this.childCount = this.equipmentrGlove.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentrGlove.transform.GetChild(0).gameObject);
						}
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.db.thighr, this.equipmentrGlove.transform.position, this.equipmentrGlove.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentrGlove.transform);
					}
					break;
				// Bracers create the same `itemToEquip` prefab on both wrist anchors.
				case 4:
					if (this.switchingItems)
					{
					}
					else
					{
						if (this.bracers == 0)
						{
							this.switchingItems = true;
							this.bracers = this.equipItemID;
							this.eBracers.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
						}
						else
						{
							this.switchingItems = true;
							int previousID = this.bracers;
							this.bracers = this.equipItemID;
							this.eBracers.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
							this.itemUnEquipped(previousID);
							this.inv.equipPickUp = true;
							this.inv.pickUpItem(System.Convert.ToString(previousID));
						}
						this.childCount = this.equipmentlBracer.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentlBracer.transform.GetChild(0).gameObject);
						}
						this.db.findItem(System.Convert.ToString(this.equipItemID));
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.itemToEquip, this.equipmentlBracer.transform.position, this.equipmentlBracer.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentlBracer.transform);
						this.childCount = this.equipmentrBracer.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentrBracer.transform.GetChild(0).gameObject);
						}
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.itemToEquip, this.equipmentrBracer.transform.position, this.equipmentrBracer.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentrBracer.transform);
					}
					break;
				case 3:
					if (this.switchingItems)
					{
					}
					else
					{
						if (this.neck == 0)
						{
							this.switchingItems = true;
							this.neck = this.equipItemID;
							this.eNeck.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
						}
						else
						{
							this.switchingItems = true;
							int previousID = this.neck;
							this.neck = this.equipItemID;
							this.eNeck.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
							this.itemUnEquipped(previousID);
							this.inv.equipPickUp = true;
							this.inv.pickUpItem(System.Convert.ToString(previousID));
						}
					}
					break;
				case 2:
					if (this.switchingItems)
					{
					}
					else
					{
						if (this.shoulders == 0)
						{
							this.switchingItems = true;
							this.shoulders = this.equipItemID;
							this.eShoulders.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
						}
						else
						{
							this.switchingItems = true;
							int previousID = this.shoulders;
							this.shoulders = this.equipItemID;
							this.eShoulders.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
							this.itemUnEquipped(previousID);
							this.inv.equipPickUp = true;
							this.inv.pickUpItem(System.Convert.ToString(previousID));
						}
						this.childCount = this.equipmentShoulder.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentShoulder.transform.GetChild(0).gameObject);
						}
						this.db.findItem(System.Convert.ToString(this.equipItemID));
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.itemToEquip, this.equipmentShoulder.transform.position, this.equipmentShoulder.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentShoulder.transform);
					}
					break;
				case 1:
					if (this.switchingItems)
					{
					}
					else
					{
						if (this.chest == 0)
						{
							this.switchingItems = true;
							this.chest = this.equipItemID;
							this.eChest.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
						}
						else
						{
							this.switchingItems = true;
							int previousID = this.chest;
							this.chest = this.equipItemID;
							this.eChest.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
							this.itemUnEquipped(previousID);
							this.inv.equipPickUp = true;
							this.inv.pickUpItem(System.Convert.ToString(previousID));
						}
						this.childCount = this.equipmentChest.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentChest.transform.GetChild(0).gameObject);
						}
						this.db.findItem(System.Convert.ToString(this.equipItemID));
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.itemToEquip, this.equipmentChest.transform.position, this.equipmentChest.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentChest.transform);
					}
					break;
				case 0:
					if (this.switchingItems)
					{
					}
					else
					{
						if (this.head == 0)
						{
							this.switchingItems = true;
							this.head = this.equipItemID;
							this.eHead.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
						}
						else
						{
							this.switchingItems = true;
							int previousID = this.head;
							this.head = this.equipItemID;
							this.eHead.GetComponent<UnityEngine.UI.Image>().sprite = this.db.icon;
							this.itemUnEquipped(previousID);
							this.inv.equipPickUp = true;
							this.inv.pickUpItem(System.Convert.ToString(previousID));
						}
						this.childCount = this.equipmentHead.transform.GetChildCount();
						if (this.childCount != 0)
						{
							UnityEngine.Object.Destroy(this.equipmentHead.transform.GetChild(0).gameObject);
						}
						this.db.findItem(System.Convert.ToString(this.equipItemID));
						this.itemObj = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.itemToEquip, this.equipmentHead.transform.position, this.equipmentHead.transform.rotation));
						this.itemObj.transform.SetParent(this.equipmentHead.transform);
					}
					break;
			}
			// Runs only for an equip started from a pressed bag slot, and not while `inv` is
			// restoring saved equipment. During a restore there is no bag slot to clear and no
			// quest progress to count.
			if (this.inv != null && !this.inv.loadingEquipment && this.inv.inventorySlotsV3[this.inv.slotNoPressed] != null && ((slot)this.inv.inventorySlotsV3[this.inv.slotNoPressed].GetComponent(typeof(slot))).slotPressed)
			{
				// Quest 1001 counts equipped pieces. The counter only grows while that quest is
				// found in the log, and `questFound` is reset so the next lookup starts clean.
				this.qManager.findQinLog(1001);
				if (this.qManager.questFound)
				{
					this.Stats.quest_EquippedPieces = this.Stats.quest_EquippedPieces + 1;
					this.qManager.checkQStatus(1001);
					this.qManager.questFound = false;
				}
				// Removes the item from the bag: one less item, ID 0 in the slot, default sprite
				// and slot id 0. `setupInv3` then rebuilds the bag display.
				this.inv.itemCount = this.inv.itemCount - 1;
				this.inv.inventory[this.inv.slotNoPressed] = 0;
				this.inv.inventorySlotsV3[this.inv.slotNoPressed].GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
				((slot)this.inv.inventorySlotsV3[this.inv.slotNoPressed].GetComponent(typeof(slot))).id = 0;
				this.inv.setupInv3();
			}
			// The bonuses are applied after any old item's bonuses were removed in the switch.
			// Applying the new ones first would leave `db` holding the wrong item's data during
			// the swap.
			this.itemEquipped(this.equipItemID);
			this.equipItemID = 0;
			this.Stats.updateStats();
			this.UIitemName.text = string.Empty;
			this.UIitemDesc.text = string.Empty;
			this.inv.ui_str.text = "0";
			this.inv.ui_int.text = "0";
			this.inv.ui_def.text = "0";
			this.inv.ui_dex.text = "0";
			this.inv.ui_con.text = "0";
			// Cleared here so the next equip or unequip is allowed, even when the switch above
			// changed no slot.
			this.switchingItems = false;
			this.inv.selectedSlotOB = null;
			this.slotMenu.SetActive(false);
		}
	}
	
	/// <summary>
	/// Selects equipped slot `slotNum` for the item menu. For a filled slot it records the slot
	/// number and item ID, loads the item into `db`, and opens the menu in unequip mode with the
	/// item's name and stat values. An empty slot leaves the menu closed.
	/// </summary>
	public virtual void EquipSlotPress(int slotNum)
	{
		switch (slotNum)
		{
			case 12:
				if (this.trinket2 != 0)
				{
					this.isItemEquipped = true;
					this.unEquipSlotn = 12;
					this.selectedSlotID = this.trinket2;
					this.db.findItem(System.Convert.ToString(this.trinket2));
				}
				break;
			case 11:
				if (this.trinket1 != 0)
				{
					this.isItemEquipped = true;
					this.unEquipSlotn = 11;
					this.selectedSlotID = this.trinket1;
					this.db.findItem(System.Convert.ToString(this.trinket1));
				}
				break;
			case 10:
				if (this.RH != 0)
				{
					this.isItemEquipped = true;
					this.unEquipSlotn = 10;
					this.selectedSlotID = this.RH;
					this.db.findItem(System.Convert.ToString(this.RH));
					// For weapon slots the menu below keeps this description.
					this.UIitemDesc.text = this.db.itemDesc + " Weapon damage: " + this.db.str;
				}
				break;
			case 9:
				if (this.LH != 0)
				{
					this.isItemEquipped = true;
					this.unEquipSlotn = 9;
					this.selectedSlotID = this.LH;
					this.db.findItem(System.Convert.ToString(this.LH));
					this.UIitemDesc.text = this.db.itemDesc + " Weapon damage: " + this.db.str;
				}
				break;
			case 8:
				if (this.boots != 0)
				{
					this.isItemEquipped = true;
					this.unEquipSlotn = 8;
					this.selectedSlotID = this.boots;
					this.db.findItem(System.Convert.ToString(this.boots));
				}
				break;
			case 7:
				if (this.legs != 0)
				{
					this.isItemEquipped = true;
					this.unEquipSlotn = 7;
					this.selectedSlotID = this.legs;
					this.db.findItem(System.Convert.ToString(this.legs));
				}
				break;
			case 6:
				if (this.belt != 0)
				{
					this.isItemEquipped = true;
					this.unEquipSlotn = 6;
					this.selectedSlotID = this.belt;
					this.db.findItem(System.Convert.ToString(this.belt));
				}
				break;
			case 5:
				if (this.gloves != 0)
				{
					this.isItemEquipped = true;
					this.unEquipSlotn = 5;
					this.selectedSlotID = this.gloves;
					this.db.findItem(System.Convert.ToString(this.gloves));
				}
				break;
			case 4:
				if (this.bracers != 0)
				{
					this.isItemEquipped = true;
					this.unEquipSlotn = 4;
					this.selectedSlotID = this.bracers;
					this.db.findItem(System.Convert.ToString(this.bracers));
				}
				break;
			case 3:
				if (this.neck != 0)
				{
					this.isItemEquipped = true;
					this.unEquipSlotn = 3;
					this.selectedSlotID = this.neck;
					this.db.findItem(System.Convert.ToString(this.neck));
				}
				break;
			case 2:
				if (this.shoulders != 0)
				{
					this.isItemEquipped = true;
					this.unEquipSlotn = 2;
					this.selectedSlotID = this.shoulders;
					this.db.findItem(System.Convert.ToString(this.shoulders));
				}
				break;
			case 1:
				if (this.chest != 0)
				{
					this.isItemEquipped = true;
					this.unEquipSlotn = 1;
					this.selectedSlotID = this.chest;
					this.db.findItem(System.Convert.ToString(this.chest));
				}
				break;
			case 0:
				if (this.head != 0)
				{
					this.isItemEquipped = true;
					this.unEquipSlotn = 0;
					this.selectedSlotID = this.head;
					this.db.findItem(System.Convert.ToString(this.head));
				}
				break;
			// Reached for any slot number outside 0 to 12; it only prints a message and changes no
			// state.
			default:
				UnityEngine.MonoBehaviour.print("Incorrect intelligence level.");
				break;
		}
		if (this.isItemEquipped)
		{
			this.slotMenu.SetActive(true);
			this.equipBTN.SetActive(false);
			this.unEquipBTN.SetActive(true);
			// Only the unequip button is shown, so the equip and drop buttons cannot act on this
			// selection from the menu.
			this.dropBTN.SetActive(false);
			this.UIitemName.text = this.db.itemName;
			if (this.unEquipSlotn != 9 && this.unEquipSlotn != 10)
				this.UIitemDesc.text = this.db.itemDesc;
			// The preview labels show the item's raw stat strings, which `itemEquipped` later
			// parses as floats.
			this.inv.ui_str.text = System.Convert.ToString(this.db.str);
			this.inv.ui_int.text = System.Convert.ToString(this.db.intel);
			this.inv.ui_def.text = System.Convert.ToString(this.db.def);
			this.inv.ui_dex.text = System.Convert.ToString(this.db.dex);
			this.inv.ui_con.text = System.Convert.ToString(this.db.con);
		}
		// Both values are set even for an empty slot, so a later `DropItem` takes the equipped
		// branch with whatever `selectedSlotID` and `unEquipSlotn` hold.
		this.isItemEquipped = false;
		this.bagorequip = 1;
	}
	
	/// <summary>
	/// Drops the selected item out of the game instead of returning it to the bag. Branch 1 drops
	/// the equipped item chosen in `EquipSlotPress`; branch 2 drops the bag item at
	/// `inv.slotNoPressed`. The bag display is rebuilt after either branch.
	/// </summary>
	public virtual void DropItem()
	{
		UnityEngine.Debug.LogError("START DROP ITEM  " + this.bagorequip + " ITEM " + System.Convert.ToString(this.selectedSlotID));
		// A call made while a drop is already running skips everything, including the reset of
		// `bagorequip`.
		if (!this.droppingItem)
		{
			this.droppingItem = true;
			switch (this.bagorequip)
			{
				case 1:
					this.db.findItem(System.Convert.ToString(this.selectedSlotID));
					// The item is spawned from its ID before the bonuses are removed.
					// `itemUnEquipped` then reloads `db`, so nothing after it relies on data from
					// the earlier lookup.
					this.inv.spawnItem(this.selectedSlotID);
					this.itemUnEquipped(this.selectedSlotID);
					// Clears the slot field and icon and destroys the anchor models created by
					// `EquipItem`. Each `GetChild(0)` call requires that model to be present.
					switch (this.unEquipSlotn)
					{
						case 12:
							this.trinket2 = 0;
							this.eTrinket2.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
							break;
						case 11:
							this.trinket1 = 0;
							this.eTrinket1.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
							break;
						case 10:
							this.RH = 0;
							this.eRH.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
							UnityEngine.Object.Destroy(this.equipmentrWep.transform.GetChild(0).gameObject);
							break;
						case 9:
							this.LH = 0;
							this.eLH.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
							UnityEngine.Object.Destroy(this.equipmentlWep.transform.GetChild(0).gameObject);
							break;
						case 8:
							this.boots = 0;
							this.eBoots.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
							UnityEngine.Object.Destroy(this.equipmentrBoots.transform.GetChild(0).gameObject);
							UnityEngine.Object.Destroy(this.equipmentlBoots.transform.GetChild(0).gameObject);
							break;
						case 7:
							this.legs = 0;
							this.eLegs.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
							// As in `EquipItem`, the back-side anchor may be missing and is
							// skipped.
							if (this.equipmentBside != null)
								UnityEngine.Object.Destroy(this.equipmentBside.transform.GetChild(0).gameObject);
							UnityEngine.Object.Destroy(this.equipmentlThigh.transform.GetChild(0).gameObject);
							UnityEngine.Object.Destroy(this.equipmentrThigh.transform.GetChild(0).gameObject);
							UnityEngine.Object.Destroy(this.equipmentlShin.transform.GetChild(0).gameObject);
							UnityEngine.Object.Destroy(this.equipmentrShin.transform.GetChild(0).gameObject);
							break;
						case 6:
							this.belt = 0;
							this.eBelt.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
							UnityEngine.Object.Destroy(this.equipmentBelt.transform.GetChild(0).gameObject);
							break;
						case 5:
							this.gloves = 0;
							this.eGloves.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
							UnityEngine.Object.Destroy(this.equipmentlGlove.transform.GetChild(0).gameObject);
							UnityEngine.Object.Destroy(this.equipmentrGlove.transform.GetChild(0).gameObject);
							break;
						case 4:
							this.bracers = 0;
							this.eBracers.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
							UnityEngine.Object.Destroy(this.equipmentlBracer.transform.GetChild(0).gameObject);
							UnityEngine.Object.Destroy(this.equipmentrBracer.transform.GetChild(0).gameObject);
							break;
						case 3:
							this.neck = 0;
							this.eNeck.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
							break;
						case 2:
							this.shoulders = 0;
							this.eShoulders.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
							UnityEngine.Object.Destroy(this.equipmentShoulder.transform.GetChild(0).gameObject);
							break;
						case 1:
							this.chest = 0;
							this.eChest.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
							UnityEngine.Object.Destroy(this.equipmentChest.transform.GetChild(0).gameObject);
							break;
						case 0:
							this.head = 0;
							this.eHead.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
							UnityEngine.Object.Destroy(this.equipmentHead.transform.GetChild(0).gameObject);
							break;
					}
					this.UIitemName.text = string.Empty;
					this.UIitemDesc.text = string.Empty;
					this.unEquipBTN.SetActive(false);
					this.slotMenu.SetActive(false);
					break;
				// The slot object is destroyed after its fields are reset, and `slotNoPressed`
				// returns to 0 so the next bag action starts from the first slot.
				case 2:
					UnityEngine.Debug.LogError("DROP ITEM FROM BAG");
					// The `slot` component's id is read before it is set to 0 below, so
					// `inv.DropItem` receives the real item ID.
					this.inv.DropItem(((slot)this.inv.inventorySlotsV3[this.inv.slotNoPressed].GetComponent(typeof(slot))).id);
					this.inv.selectedSlotOB.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
					this.inv.inventory[this.inv.slotNoPressed] = 0;
					((slot)this.inv.inventorySlotsV3[this.inv.slotNoPressed].GetComponent(typeof(slot))).id = 0;
					((slot)this.inv.inventorySlotsV3[this.inv.slotNoPressed].GetComponent(typeof(slot))).itemEquippable = false;
					this.UIitemName.text = string.Empty;
					this.UIitemDesc.text = string.Empty;
					this.slotMenu.SetActive(false);
					UnityEngine.Object.Destroy(this.inv.inventorySlotsV3[this.inv.slotNoPressed]);
					this.inv.slotNoPressed = 0;
					break;
				default:
					UnityEngine.Debug.LogError("DEFAULT");
					break;
			}
			this.inv.setupInv3();
			UnityEngine.Debug.LogError("DEFAULT2 BAG OR EQUIP = " + this.bagorequip + string.Empty);
			// Reset so that a drop without a fresh selection takes the default branch.
			this.bagorequip = 0;
		}
		// Cleared on every path, so the guard only blocks calls nested inside one `DropItem`.
		this.droppingItem = false;
	}
	
	/// <summary>
	/// Unequips the slot in `unEquipSlotn`. It destroys the slot's models, removes the item's
	/// bonuses, restores the default icon, returns the item to the bag through `inv.pickUpItem` and
	/// sets the slot field to 0. It then rebuilds the bag, clears the menu and sets `unEquipSlotn`
	/// to 99.
	/// </summary>
	public virtual void UnEquip()
	{
		// Cleared first so a later `DropItem` in the equipped branch does not act on the item just
		// unequipped.
		this.selectedSlotID = 0;
		switch (this.unEquipSlotn)
		{
			case 12:
				if (this.switchingItems)
				{
				}
				else
				{
					this.switchingItems = true;
					this.headBU = this.trinket2;
					this.itemUnEquipped(this.trinket2);
					this.eTrinket2.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
					this.inv.equipPickUp = true;
					this.inv.pickUpItem(System.Convert.ToString(this.headBU));
					// The slot field is set to 0 only after `pickUpItem` has received the ID saved
					// in `headBU`.
					this.trinket2 = 0;
				}
				break;
			case 11:
				if (this.switchingItems)
				{
				}
				else
				{
					this.switchingItems = true;
					this.headBU = this.trinket1;
					this.itemUnEquipped(this.trinket1);
					this.eTrinket1.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
					this.inv.equipPickUp = true;
					this.inv.pickUpItem(System.Convert.ToString(this.headBU));
					this.trinket1 = 0;
				}
				break;
			case 10:
				if (this.switchingItems)
				{
				}
				else
				{
					this.switchingItems = true;
					// The model is destroyed before the bonuses are removed. `GetChild(0)`
					// requires the weapon model that `EquipItem` created.
					UnityEngine.Object.Destroy(this.equipmentrWep.transform.GetChild(0).gameObject);
					this.headBU = this.RH;
					this.itemUnEquipped(this.RH);
					this.eRH.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
					this.inv.equipPickUp = true;
					this.inv.pickUpItem(System.Convert.ToString(this.headBU));
					this.RH = 0;
				}
				break;
			case 9:
				if (this.switchingItems)
				{
				}
				else
				{
					this.switchingItems = true;
					UnityEngine.Object.Destroy(this.equipmentlWep.transform.GetChild(0).gameObject);
					this.headBU = this.LH;
					this.itemUnEquipped(this.LH);
					this.eLH.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
					this.inv.equipPickUp = true;
					this.inv.pickUpItem(System.Convert.ToString(this.headBU));
					this.LH = 0;
				}
				break;
			case 8:
				if (this.switchingItems)
				{
				}
				else
				{
					this.switchingItems = true;
					// Both boot models are removed, matching the two created on equip.
					UnityEngine.Object.Destroy(this.equipmentlBoots.transform.GetChild(0).gameObject);
					UnityEngine.Object.Destroy(this.equipmentrBoots.transform.GetChild(0).gameObject);
					this.headBU = this.boots;
					this.itemUnEquipped(this.boots);
					this.eBoots.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
					this.inv.equipPickUp = true;
					this.inv.pickUpItem(System.Convert.ToString(this.headBU));
					this.boots = 0;
				}
				break;
			case 7:
				if (this.switchingItems)
				{
				}
				else
				{
					this.switchingItems = true;
					// The back-side anchor is optional, as when equipping.
					if (this.equipmentBside != null)
						UnityEngine.Object.Destroy(this.equipmentBside.transform.GetChild(0).gameObject);
					// The four leg anchors are emptied in the same set that `EquipItem` filled for
					// slot 7.
					UnityEngine.Object.Destroy(this.equipmentlThigh.transform.GetChild(0).gameObject);
					UnityEngine.Object.Destroy(this.equipmentrThigh.transform.GetChild(0).gameObject);
					UnityEngine.Object.Destroy(this.equipmentlShin.transform.GetChild(0).gameObject);
					UnityEngine.Object.Destroy(this.equipmentrShin.transform.GetChild(0).gameObject);
					this.headBU = this.legs;
					this.itemUnEquipped(this.legs);
					this.eLegs.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
					this.inv.equipPickUp = true;
					this.inv.pickUpItem(System.Convert.ToString(this.headBU));
					this.legs = 0;
				}
				break;
			case 6:
				if (this.switchingItems)
				{
				}
				else
				{
					this.switchingItems = true;
					UnityEngine.Object.Destroy(this.equipmentBelt.transform.GetChild(0).gameObject);
					this.headBU = this.belt;
					this.itemUnEquipped(this.belt);
					this.eBelt.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
					this.inv.equipPickUp = true;
					this.inv.pickUpItem(System.Convert.ToString(this.headBU));
					this.belt = 0;
				}
				break;
			case 5:
				if (this.switchingItems)
				{
				}
				else
				{
					this.switchingItems = true;
					UnityEngine.Object.Destroy(this.equipmentlGlove.transform.GetChild(0).gameObject);
					UnityEngine.Object.Destroy(this.equipmentrGlove.transform.GetChild(0).gameObject);
					this.headBU = this.gloves;
					this.itemUnEquipped(this.gloves);
					this.eGloves.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
					this.inv.equipPickUp = true;
					this.inv.pickUpItem(System.Convert.ToString(this.headBU));
					this.gloves = 0;
				}
				break;
			case 4:
				if (this.switchingItems)
				{
				}
				else
				{
					this.switchingItems = true;
					// Bracers remove both wrist copies of the prefab.
					UnityEngine.Object.Destroy(this.equipmentlBracer.transform.GetChild(0).gameObject);
					UnityEngine.Object.Destroy(this.equipmentrBracer.transform.GetChild(0).gameObject);
					this.headBU = this.bracers;
					this.itemUnEquipped(this.bracers);
					this.eBracers.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
					this.inv.equipPickUp = true;
					this.inv.pickUpItem(System.Convert.ToString(this.headBU));
					this.bracers = 0;
				}
				break;
			case 3:
				if (this.switchingItems)
				{
				}
				else
				{
					this.switchingItems = true;
					this.headBU = this.neck;
					this.itemUnEquipped(this.neck);
					this.eNeck.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
					this.inv.equipPickUp = true;
					this.inv.pickUpItem(System.Convert.ToString(this.headBU));
					this.neck = 0;
				}
				break;
			case 2:
				if (this.switchingItems)
				{
				}
				else
				{
					this.switchingItems = true;
					UnityEngine.Object.Destroy(this.equipmentShoulder.transform.GetChild(0).gameObject);
					this.headBU = this.shoulders;
					this.itemUnEquipped(this.shoulders);
					this.eShoulders.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
					this.inv.equipPickUp = true;
					this.inv.pickUpItem(System.Convert.ToString(this.headBU));
					this.shoulders = 0;
				}
				break;
			case 1:
				if (this.switchingItems)
				{
				}
				else
				{
					this.switchingItems = true;
					UnityEngine.Object.Destroy(this.equipmentChest.transform.GetChild(0).gameObject);
					this.headBU = this.chest;
					this.itemUnEquipped(this.chest);
					this.eChest.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
					this.inv.equipPickUp = true;
					this.inv.pickUpItem(System.Convert.ToString(this.headBU));
					this.chest = 0;
				}
				break;
			case 0:
				if (this.switchingItems)
				{
				}
				else
				{
					this.switchingItems = true;
					UnityEngine.Object.Destroy(this.equipmentHead.transform.GetChild(0).gameObject);
					// For the head the bonuses are removed before `headBU` is set. Both calls read
					// `head`, which is only set to 0 later, so the order gives the same result as
					// in the other cases.
					this.itemUnEquipped(this.head);
					this.headBU = this.head;
					this.eHead.GetComponent<UnityEngine.UI.Image>().sprite = this.defaultSlotSpr;
					this.inv.equipPickUp = true;
					this.inv.pickUpItem(System.Convert.ToString(this.headBU));
					this.head = 0;
				}
				break;
			// Reached after a previous `UnEquip` set `unEquipSlotn` to 99, or for any other number
			// outside 0 to 12.
			default:
				UnityEngine.MonoBehaviour.print("Incorrect intelligence level.");
				break;
		}
		// Runs even when no slot changed, so the bag display is always rebuilt and the menu
		// closed.
		this.inv.setupInv3();
		this.UIitemName.text = string.Empty;
		this.UIitemDesc.text = string.Empty;
		this.switchingItems = false;
		this.unEquipBTN.SetActive(false);
		this.equipBTN.SetActive(true);
		this.slotMenu.SetActive(false);
		// 99 matches no slot, so repeated presses of the unequip button do nothing until
		// `EquipSlotPress` selects a slot again.
		this.unEquipSlotn = 99;
	}
	
	/// <summary>
	/// Sets `composedIDs` to the same empty string as its field initializer.
	/// </summary>
	public equipmentManager()
	{
		this.composedIDs = string.Empty;
	}
}
