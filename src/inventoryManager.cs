/*
 * Keeps the player's bag as an int array of item ids, where 0 marks an empty slot, and runs the
 * inventory UI, pick-ups, drops and saving. A pick-up goes from pickUpTarget to pickUpItem, which
 * stores the id in the first empty slot and looks it up through itemManager. The fields from that
 * lookup then name, describe and draw the item. setupInv3 rebuilds the visible buttons from the
 * array and has to run after it changes. Save and load write pipe-separated id strings under the
 * PlayerPrefs keys INV and EQUIP.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class inventoryManager : MonoBehaviour 
{
	public GameObject player;
	public GameObject skeleton;

	public int gold = 100;

	public int[] slotID;
	public Transform[] slotOB;
	/// <summary>
	/// Item ids by slot position, where 0 means empty. Awake sizes this array to itemMax, which
	/// replaces any size set in the inspector.
	/// </summary>
	public int[] inventory;

	/// <summary>
	/// Counts the filled slots; pickUpItem stops adding once this reaches itemMax.
	/// </summary>
	public int itemCount;
	public int itemMax = 150;

	//COMPONENTS
	public itemManager itemMan;
	public equipmentManager equipMan;

	//CONDITIONALS
	public bool pickedUpItem = false;
	/// <summary>
	/// When true, the next stored pick-up keeps the world object instead of destroying it, then
	/// clears this flag.
	/// </summary>
	public bool equipPickUp = false;

	public GameObject slotHolder;
	public GameObject slotMenu;

	public GameObject unEquipBTN;
	public GameObject equipBTN;
	public GameObject pickupBTN;

	//LAST ITEM
	public GameObject target;
	public GameObject lastItem;

	public GameObject targetItem;
	public float distance;

	public bool pickingUp;

	//UI ELEMENTS
	public Text UIitemName;
	public Text UIitemDesc;

	//TARGET
	public Text UITargetName;
	public Text UITargetHealth;
	public GameObject itemobject;

	public Image targetBG;

	//SCRIPTS
	public combatManager cManager;
	public lootManager2 lManager;
    public npcManager nManager;
    public questManager qManager;
    public GameObject npc_window;
    public bool isOpen = false;

    public Transform[] textSpawns;
	public Transform startSpawnHolder;

	public Transform camPos01;
	public Transform camPos02;
	public Transform cam;

	public GameObject returnButton;
	/// <summary>
	/// 0 shows the inventory view from camPos01 and 1 shows the armour view from camPos02;
	/// viewArmor switches between them.
	/// </summary>
	public int camPosInt = 0;
	public GameObject invObj;
	public GameObject selectedSlotOB;

	public Text ui_str;
	public Text ui_int;
	public Text ui_def;
	public Text ui_dex;
	public Text ui_con;

	//PICKUP
	public int selectedSlot;
	public int selectedSlotV3;
	public int gQuantity = 1;

	public GameObject UpdateTextPrefab;
	public Transform sMarker;
	public Transform eMarker;
	public GameObject spawn;

	/// <summary>
	/// Cycles 0, 1, 2 to choose which pair of textSpawns markers the next floating message uses.
	/// </summary>
	public int updateSwitch = 0;
	/// <summary>
	/// Suppresses the default pick-up message; loadInventory and quest pick-ups set it.
	/// </summary>
	public bool hideUpdate = false;

	public bool questPickup = false;

	/// <summary>
	/// Index into inventorySlotsV3 that DropItem clears.
	/// </summary>
	public int slotNoPressed = 0;
	public GameObject dropPoint;

	//save____load
	public string inventoryString = string.Empty;
	public string equipmentString = string.Empty;
	public string equipmentSaveString = string.Empty;
	public string[] equipmentArray;
	
	public string[] loadInvArray;
	public bool loadingInventory = false;
	public string[] loadEquipArray;
	public bool loadingEquipment = false;

	public GameObject newInventoryButton;
	public Transform inventoryContent;
	/// <summary>
	/// Rebuilt by setupInv3 with the same length as inventory; positions of empty slots stay null.
	/// </summary>
	public GameObject[] inventorySlotsV3;

	public	void viewArmor()
	{
		// Switches between the two camera anchors; a camPosInt other than 0 or 1 matches no case,
		// so the camera stays where it is.
		switch (camPosInt)
		{
		case 0:
			Debug.LogError("VIEW ARMOR");
			// Parenting the camera to the anchor, as well as copying its pose, keeps it attached
			// to that anchor as the anchor moves.
			cam.parent = camPos02;
			cam.position = camPos02.position;
			cam.rotation = camPos02.rotation;
			returnButton.SetActive(true);
			camPosInt = 1;
			invObj.SetActive(false);
			break;
		case 1:
			cam.parent = camPos01;
			cam.position = camPos01.position;
			cam.rotation = camPos01.rotation;
			returnButton.SetActive(false);
			camPosInt = 0;
			invObj.SetActive(true);
			break;
		}


	}
	
	/// <summary>
	/// Wipes every PlayerPrefs key, including the saved INV and EQUIP strings.
	/// </summary>
	public void DeleteAll () { PlayerPrefs.DeleteAll(); }
	
	void Awake()
	{		
		// FindWithTag only finds active objects, so each tagged UI object must be active when
		// Awake runs; Start hides several of them afterwards.
		slotMenu = GameObject.FindWithTag("UI_slotMenu");
		
		unEquipBTN = GameObject.FindWithTag("UI_unequip");
		equipBTN = GameObject.FindWithTag("UI_equip");
		pickupBTN = GameObject.FindWithTag("UI_pickupButton");
		
		itemMan = (itemManager)GetComponent(typeof(itemManager));
		equipMan = (equipmentManager)GetComponent(typeof(equipmentManager));
		
		skeleton = GameObject.FindWithTag("Skeleton");
		player = GameObject.FindWithTag("Player");
		cManager = (combatManager)player.GetComponent(typeof(combatManager));

		targetBG = (Image)GameObject.FindWithTag("UI_targetbg").GetComponent(typeof(Image));

		// Both arrays are sized from itemMax (150 by default), so Start needs slotHolder to have
		// no more children than that.
		slotOB = new Transform[itemMax];
		inventory = new int[itemMax];

		lManager = (lootManager2)GameObject.FindWithTag("UI_lootWindow").GetComponent(typeof(lootManager2));

		slotHolder = GameObject.FindWithTag("slotHolder");

		UIitemName = (Text)GameObject.FindWithTag("UI_itemName").GetComponent(typeof(Text));
		UIitemDesc = (Text)GameObject.FindWithTag("UI_itemDesc").GetComponent(typeof(Text));

		//TARGET NAME
		UITargetName = (Text)GameObject.FindWithTag("UI_targetName").GetComponent(typeof(Text));
		UITargetHealth = (Text)GameObject.FindWithTag("UI_targetHealth").GetComponent(typeof(Text));
		
		// Stores the children of startSpawnHolder in order; updateText reads indices 0 to 5, so
		// there must be at least six.
		textSpawns = new Transform[startSpawnHolder.childCount];
		
		for (int i = 0; i < textSpawns.Length; i++)
		{
			textSpawns[i] = startSpawnHolder.GetChild(i);
		}
	}
	
	void Start () 
	{
		slotMenu.SetActive(false);
		unEquipBTN.SetActive(false);

		npc_window.SetActive(false);

		slotHolder.SetActive(false);
		
		// Copies the stored ids into each legacy slot. inventory is still all zeros at this point,
		// because loading only runs after this loop.
		for (int i = 0; i < slotHolder.transform.childCount; i++)
		{			
			slotOB[i] = slotHolder.transform.GetChild(i);			
			((slot)slotOB[i].gameObject.GetComponent(typeof(slot))).id = inventory[i];							
		}

		loadInventory();
		loadEquipment();
		
	}
	
	/// <summary>
	/// Shows the current combat target as an item and stores it in lastItem, which pickUpTarget
	/// later uses; the target must carry an item component.
	/// </summary>
	public void itemTarget()
	{
		targetBG.color = Color.yellow;
		// Color is a struct, so the alpha change only takes effect once the modified copy is
		// assigned back.
		Color targetColor =  targetBG.color; targetColor.a = 0.25f; targetBG.color = targetColor;
		pickupBTN.SetActive(true);
		
		//INVENTORY
		lastItem = cManager.curTarget;
		((Text)UITargetName.GetComponent(typeof(Text))).text = ((item)cManager.curTarget.GetComponent(typeof(item))).itemName;
		((Text)UITargetHealth.GetComponent(typeof(Text))).text = ((item)cManager.curTarget.GetComponent(typeof(item))).itemDesc;
	}

	/// <summary>
	/// Reads selectedSlotV3, which is set from outside. An id of 0 closes the slot menu; any other
	/// id is looked up, so the equip target and the shown name come from that lookup.
	/// </summary>
	public void slotPressV3()
	{
		if ((((slot)inventorySlotsV3[selectedSlotV3].gameObject.GetComponent(typeof(slot))).id == 0))
		{
			slotMenu.SetActive(false);
		}
		else if ((((slot)inventorySlotsV3[selectedSlotV3].gameObject.GetComponent(typeof(slot))).id != 0))
		{
			itemMan.findItem(((slot)inventorySlotsV3[selectedSlotV3].gameObject.GetComponent(typeof(slot))).id.ToString());
			equipMan.itemToEquip = itemMan.thisObject;
			equipMan.equipItemID = ((slot)inventorySlotsV3[selectedSlotV3].gameObject.GetComponent(typeof(slot))).id;
			
			slotMenu.SetActive(true);
			equipBTN.SetActive(true);
			unEquipBTN.SetActive(false);
			
			equipMan.dropBTN.SetActive(true);

			selectedSlotOB = inventorySlotsV3[selectedSlotV3];
			
			UIitemName.text = itemMan.itemName;
		}
		
		equipMan.bagorequip = 2;
	}

	/// <summary>
	/// Follows the same steps as slotPressV3 but for the legacy slotOB slots, and also fills in the
	/// item's description and stat texts.
	/// </summary>
	public void slotPress(int slotNum)
	{
		selectedSlot = slotNum;
		Debug.Log(((slot)slotOB[slotNum].gameObject.GetComponent(typeof(slot))).id);
		
		if ((((slot)slotOB[slotNum].gameObject.GetComponent(typeof(slot))).id == 0))
		{
			slotMenu.SetActive(false);
		}
		else if ((((slot)slotOB[slotNum].gameObject.GetComponent(typeof(slot))).id != 0))
		{
			itemMan.findItem(((slot)slotOB[slotNum].gameObject.GetComponent(typeof(slot))).id.ToString());
			equipMan.itemToEquip = itemMan.thisObject;
			equipMan.equipItemID = ((slot)slotOB[slotNum].gameObject.GetComponent(typeof(slot))).id;
			
			slotMenu.SetActive(true);
			equipBTN.SetActive(true);
			unEquipBTN.SetActive(false);
			
			equipMan.dropBTN.SetActive(true);
			selectedSlotOB = slotOB[slotNum].gameObject;
			
			UIitemName.text = itemMan.itemName;

			// Items in slot 9 or 10 get one extra line: shield defence when the icon name contains
			// "shield", otherwise weapon damage. The five stat texts are only refreshed for other
			// slots, so for these they keep the previous item's values.
			if (itemMan.slot == 9 || itemMan.slot == 10)
			{
				if (itemMan.icon.name.Contains("shield"))
					UIitemDesc.text = itemMan.itemDesc + "\nShield defence: " + itemMan.def;
				else
					UIitemDesc.text = itemMan.itemDesc + "\nWeapon damage: " + itemMan.str;
			}
			else
			{
				UIitemDesc.text = itemMan.itemDesc;
				
				ui_str.text = itemMan.str.ToString();
				ui_int.text = itemMan.intel.ToString();
				ui_def.text = itemMan.def.ToString();
				ui_dex.text = itemMan.dex.ToString();
				ui_con.text = itemMan.con.ToString();	
			}
		}
		
		equipMan.bagorequip = 2;
	}

	/// <summary>
	/// Checks three cases in order: a target tagged CHEST, a stored item tagged ITEM, and then an
	/// NPC target. The first match wins; if none matches, nothing happens.
	/// </summary>
	public void pickUpTarget()
	{
		targetItem = lastItem;

        if (cManager.curTarget != null && cManager.curTarget.gameObject.tag == "CHEST")
        {
            // An open loot window blocks reopening. Otherwise the chest is marked as being looted,
            // which also makes gameSettingsRPG skip it on click, and its loot string is handed to
            // the loot window. The tag is read from curTarget but the chest from targetChest, so
            // both must refer to the same chest.
            if (!lManager.chestOpen)
            {
                ((chest)cManager.targetChest.gameObject.GetComponent(typeof(chest))).looting = true;
                cManager.lManager.baseLootString = ((chest)cManager.targetChest.gameObject.GetComponent(typeof(chest))).chestLootString;
                cManager.lManager.openLootWindow();
            }
        }
        else if (targetItem != null && (item)targetItem.GetComponent(typeof(item)) != null && targetItem.tag == "ITEM")
        {
            // setupInv3 redraws the buttons so the new id appears.
            pickUpItem(((item)targetItem.GetComponent(typeof(item))).id.ToString());
            setupInv3();
        }
        else if (cManager.curTarget != null && (NPC)cManager.curTarget.GetComponent(typeof(NPC)) != null)
        {
            nManager.npcOBJ = cManager.curTarget;
            nManager.npcOpen = true;
            nManager.setupQuests();
            npc_window.SetActive(true);
        }
    }
	
	/// <summary>
	/// Spawns a floating text at sMarker and gives it the next pair of start and end markers from
	/// textSpawns: 0 and 1, then 2 and 3, then 4 and 5, then back to 0 and 1.
	/// </summary>
	public void updateText(string msg)
	{
		GameObject floatingText = (GameObject)Instantiate(UpdateTextPrefab, sMarker.position, sMarker.rotation);
		
		switch(updateSwitch)
		{
		case 0:
			Debug.LogError("Update1");
			destroy1 tempDIscript = (destroy1)floatingText.GetComponent(typeof(destroy1));
			tempDIscript.newStartMarker = textSpawns[0];
			tempDIscript.newEndMarker = textSpawns[1];
			updateSwitch++;
			break;
		case 1:
			Debug.LogError("Update2");
			destroy1 tempDIscript1 = (destroy1)floatingText.GetComponent(typeof(destroy1));
			tempDIscript1.newStartMarker = textSpawns[2];
			tempDIscript1.newEndMarker = textSpawns[3];
			updateSwitch++;
			break;
		case 2:
			Debug.LogError("Update3");
			destroy1 tempDIscript2 = (destroy1)floatingText.GetComponent(typeof(destroy1));
			tempDIscript2.newStartMarker = textSpawns[4];
			tempDIscript2.newEndMarker = textSpawns[5];
			updateSwitch = 0;
			break;
		default:
		break;
		}
		
		
		floatingText.transform.parent = spawn.transform.parent;
		// An empty msg shows the default pick-up line, which names whatever itemManager looked up
		// last, so callers must run findItem first.
		if (msg == string.Empty)
			((TextMesh)floatingText.GetComponent(typeof(TextMesh))).text = ("Picked up item " + itemMan.itemName);
		else
			((TextMesh)floatingText.GetComponent(typeof(TextMesh))).text = msg;
	}

	public void pickUpItem(string id)
	{
		// An empty id is ignored; int.Parse throws on any other id that is not a number.
		if ((id == string.Empty))
			return;	
		// Id 10001 is not stored in the bag; it adds gQuantity to gold and destroys the target.
		if ((id == "10001")) {
			gold = gold + gQuantity;
			Destroy(targetItem);
		}
		else {
			// pickingUp blocks a nested call while a pick-up is running; when the bag is full,
			// only pickedUpItem is reset.
			if (((itemCount < itemMax) && !(pickingUp)))
			{
				pickingUp = true;
				itemCount = (itemCount + 1);
				// Scans from slot 0, so the id lands in the first empty slot, and pickedUpItem
				// makes the scan skip every later empty slot. For example, inventory [5, 0, 0]
				// with id 7 becomes [5, 7, 0].
				for (int s = 0; ((s < inventory.Length)); s++)
				{
					if (inventory[s] == 0 && !pickedUpItem)
					{
						pickedUpItem = true;
						inventory[s] = int.Parse(id);
						itemMan.findItem(id);
						
						// A quest pick-up shows the quest message once and sets hideUpdate so it
						// is not followed by the default message. During loading no message is
						// shown, and hideUpdate also silences the default one.
						if (questPickup)
						{
							updateText("Quest rewards added to inventory");
							questPickup = false;
							hideUpdate = true;
						}
						else 
						{
							if (!loadingInventory)
							{
								if (!hideUpdate)
									updateText(string.Empty);
							}
						}
						
						cManager.setTargetAppearance("RESET");
						
						if (!equipPickUp)
							Destroy(targetItem);
						else
							equipPickUp=false;							
					}
				}
				// These flags are cleared after the scan, so questPickup and hideUpdate only last
				// for a single call.
				questPickup = false;
				hideUpdate = false;
				pickedUpItem = false;
			}
			else
				pickedUpItem=false;
			pickingUp = false;
		}
	}

	/// <summary>
	/// Looks up the id and spawns its world object at dropPoint, leaving the bag unchanged.
	/// </summary>
	public void spawnItem(int itemID)
	{
		itemMan.findItem(itemID.ToString());
		Instantiate(itemMan.itemobject, dropPoint.transform.position, Quaternion.identity);

	}
	
	/// <summary>
	/// Resets the UI slot at slotNoPressed to id 0 with the default sprite, spawns the item's
	/// object at dropPoint and lowers itemCount.
	/// </summary>
	public void DropItem(int itemID)
	{
		itemMan.findItem(itemID.ToString());
		((slot)inventorySlotsV3[slotNoPressed].gameObject.GetComponent(typeof(slot))).id = 0;
		((Image)inventorySlotsV3[slotNoPressed].gameObject.GetComponent(typeof(Image))).sprite = itemMan.defaultSpr;
		Instantiate(itemMan.itemobject, dropPoint.transform.position, Quaternion.identity);
		itemCount = itemCount - 1;
	}
	
	//INVENTORY 3.0
	
	public void saveInventory()
	{
		// Joins the ids of non-empty UI slots with "|"; for example, slots 0 and 1 holding 3 and 8
		// give "3|8". Null slots and slots with id 0 are skipped, then the buttons are rebuilt and
		// the string is stored under INV.
		inventoryString = string.Empty;
		for ( int s = 0; ( s < inventorySlotsV3.Length); s++)
		{
			if ((inventorySlotsV3[s]!=null)&&((slot)inventorySlotsV3[s].GetComponent(typeof(slot))).id!=0)
			{
				if ((s == 0))
					inventoryString = ((slot)inventorySlotsV3[s].gameObject.GetComponent(typeof(slot))).id.ToString();
				else
					inventoryString = inventoryString + ("|" + ((slot)inventorySlotsV3[s].gameObject.GetComponent(typeof(slot))).id.ToString());
			}
		}
		setupInv3();
		PlayerPrefs.SetString("INV",inventoryString);
	}
	
	public void saveEquipment()
	{
		// Joins the thirteen equipment fields, from head to trinket2, in a fixed order.
		// loadEquipment equips the entries of the same string in that order, so this order is the
		// save format.
		equipmentSaveString = (equipMan.head.ToString() + "|" + equipMan.chest + "|" + equipMan.shoulders + "|" + equipMan.neck + "|" + equipMan.bracers + "|" + equipMan.gloves + "|" + equipMan.belt + "|" + equipMan.legs + "|" + equipMan.boots + "|" + equipMan.LH + "|" + equipMan.RH + "|" + equipMan.trinket1 + "|" + equipMan.trinket2);
		
		equipmentArray = equipmentSaveString.Split("|"[0]);
		for ( int i = 0; ( i < equipmentArray.Length); i++)
		{
			if (equipmentArray[i] != string.Empty || (!string.IsNullOrEmpty(" ")))
			{
				if (i == 0)
					equipmentString = equipmentArray[i];
				else
					equipmentString = equipmentString + ("|" + equipmentArray[i]);
			}
		}
		
		PlayerPrefs.SetString("EQUIP",equipmentString);
	}
	
	public void loadInventory()
	{
		// Both flags silence the per-item message while the saved ids are replayed through
		// pickUpItem, which puts each one in the next empty slot and counts it.
		loadingInventory = true;
		hideUpdate = true;
		
		if (PlayerPrefs.HasKey("INV"))
		{
			inventoryString = PlayerPrefs.GetString("INV");
			
			if (inventoryString != string.Empty)
			{
				loadInvArray = inventoryString.Split("|"[0]);
				for (int s = 0; ( s < loadInvArray.Length); s++)
				{
					// Entries of "0" are skipped; every other entry is picked up.
					if (loadInvArray[s] == "0" && (string.IsNullOrEmpty(string.Empty)))
					{}
					else
					{
						pickUpItem(loadInvArray[s]);
					}
				}
				// The buttons are rebuilt once, after all ids have been placed.
				setupInv3();
			}
		}
		
		loadingInventory = false;
		hideUpdate = false;
	}
	
	public void loadEquipment()
	{
		if (PlayerPrefs.HasKey("EQUIP"))
		{
			// loadingEquipment stays true while each saved id is passed to equipMan.EquipItem
			// through equipItemID.
			loadingEquipment = true;
			
			selectedSlotOB = null;
			slotNoPressed = 99;
			
			equipmentString = PlayerPrefs.GetString("EQUIP");
			
			if (equipmentString != string.Empty)
			{
				loadEquipArray = equipmentString.Split("|"[0]);
				for (int i = 0; ( i < loadEquipArray.Length); i++)
				{
					if ((loadEquipArray[i] != " " && string.IsNullOrEmpty("0")))
					{}
					else
					{
						equipMan.equipItemID = int.Parse(loadEquipArray[i]);
						equipMan.EquipItem();
					}
				}
			}
			
			loadingEquipment = false;
		}
	}
	
	public void setupInv3()
	{
		//INVENTORY 3.0 ================================================================================
		
		clearInfo();
		// A new array replaces the old one. Each filled position gets a button whose first child
		// holds the slot script and the image, with the name text one level below.
		inventorySlotsV3 = new GameObject[inventory.Length];
		
		for (int s = 0; ( s < inventory.Length); s++)
		{
			if (inventory[s] != 0)
			{
				GameObject newItem = GameObject.Instantiate(newInventoryButton) as GameObject;
				inventorySlotsV3[s] = newItem.transform.GetChild(0).gameObject;
				newItem.SetActive(true);
				
				newItem.transform.parent = inventoryContent;			
				
				slot tempslotScript = (slot)newItem.transform.GetChild(0).gameObject.GetComponent(typeof(slot));
				tempslotScript.id =	inventory[s] ;
				// slotNo links the button back to its position in inventory.
				tempslotScript.slotNo = s;
				
				// findItem supplies the icon and name for this id.
				itemMan.findItem(inventory[s].ToString());
				((Image)newItem.transform.GetChild(0).gameObject.GetComponent(typeof(Image))).sprite = itemMan.icon;
				((Text)newItem.transform.GetChild(0).GetChild(0).GetComponent(typeof(Text))).text = itemMan.itemName;
			}	
		}
		//INVENTORY ================================================================================
	}
	
	public void clearInfo()
	{
		// Destroy takes effect at the end of the frame, so the children stay in place and indexing
		// by i still reaches every one.
		for( int i = 0; i < inventoryContent.childCount; i++)
		{
			GameObject child = inventoryContent.GetChild(i).gameObject;
			Destroy(child);
		}
	}
}
