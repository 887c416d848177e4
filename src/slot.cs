using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles a bag or equipment slot press and fills the item detail panel for the item in it.
/// </summary>
public class slot : MonoBehaviour 
{
	//used in all slots - bag/equip/ibght hand
//ID refs
	//gameObject: thisSlot; ref to this gameobject
	//int id; item id of this slot
	//v3 true or false depending if this is a bag/equipment slot
	public int slotNo;
	public int id;
	public Sprite defaultSlotSpr; //default sprite used when no item - used to place and change sprites! ref to this sprite!
	public GameObject slotMenu; //equip menu UI gameobject
	public GameObject thisSlot;
	public int equipSlot;//not used anymore i think, use v3
	public bool itemEquippable;
	public bool v3Button;//is this button part of the new ip system?
	//legacy item desctipitons in the old icon prefab system
	public Text itemName;
	public Text itemDesc;
	//scripts
	public itemManager itemM; //creates an item ref via equip database
	public inventoryManager iManager;//equip ui script
	public bool slotPressed; //if the slot has been pressed - check within item ref so we can continually refer to the item and ignore those that havent been pressed

	public GameObject player;
	public virtual void slotPressV3()
	{
		//this happens when you press the inventory or equipmen slot.
		Debug.LogError(slotNo);
		iManager.slotNoPressed = slotNo; //this is used to reference the selected slot: ref the slot in array so we can clear the gravbag mess!
		slotPressed = true;
		// Reads the id through the inventory array at slotNo rather than this component, so slotNo
		// has to match this slot's index in inventorySlotsV3.
		if(iManager.inventorySlotsV3[slotNo].gameObject.GetComponent<slot>().id == 0)
			this.slotMenu.SetActive(false);
		else if(iManager.inventorySlotsV3[slotNo].gameObject.GetComponent<slot>().id != 0) //sent the item ID of the slot to the item manager and look it up from the database. Query through every item in the array.
		{
			// findItem fills the itemM fields that the equip manager and text below read, so it
			// has to run first.
			this.itemM.findItem(iManager.inventorySlotsV3[slotNo].gameObject.GetComponent<slot>().id.ToString());  // find item - pipes our detauils about our item slot to the equip manager to use.
		iManager.equipMan.itemToEquip = iManager.itemMan.thisObject; //set our item to equip (weapon) so we can add its visual and properties - find its visual and texture
		iManager.equipMan.equipItemID = iManager.inventorySlotsV3[slotNo].gameObject.GetComponent<slot>().id; // set our id to the equipment manager so we can pipe this into our varialbes to add them to the player
		iManager.slotMenu.SetActive(true);//show our prefab for the slot
		iManager.equipBTN.SetActive(true); //set equip to active then 
		iManager.unEquipBTN.SetActive(false); //we dont want unequip
		iManager.equipMan.dropBTN.SetActive(true); //put on a drop option			
		iManager.selectedSlotOB = iManager.inventorySlotsV3[slotNo];
		//place the item name and item desc in both the prefab of the slot and the desc menu in the bottom of screenleft

		iManager.UIitemName.text = this.itemM.itemName; // updates our generic names
			// Item slot values 9 and 10 show a single damage or defence line and clear the stat
			// boxes.
			if(this.itemM.slot == 9 || this.itemM.slot == 10) //if its a weapon/shield only show dmaage
			{
			iManager.ui_str.text = string.Empty;
			iManager.ui_int.text = string.Empty;
			iManager.ui_def.text = string.Empty;
			iManager.ui_dex.text = string.Empty;
			iManager.ui_con.text = string.Empty;
				// Shield or weapon is told apart only by whether the icon asset name contains
				// "shield".
				if(itemM.icon.name.Contains("shield"))
			iManager.UIitemDesc.text = itemM.itemDesc + "\nShield defence: " + this.itemM.def;
				else
			iManager.UIitemDesc.text = itemM.itemDesc + "\nWeapon damage: " + this.itemM.str;
			}
			else
			{
			Debug.LogError("NOT A WEAPON " + itemM.str);
			iManager.UIitemDesc.text = this.itemM.itemDesc;
			iManager.ui_str.text = this.itemM.str.ToString();
			iManager.ui_int.text = this.itemM.intel.ToString();
			iManager.ui_def.text = this.itemM.def.ToString();
			iManager.ui_dex.text = this.itemM.dex.ToString();
			iManager.ui_con.text = this.itemM.con.ToString();		
			}
		}
//this is done just for extra measure		
		iManager.equipMan.bagorequip = 2; // we pressed an equipment slot, stop the bugs when pressing equip at the same time a slso h asnt been defined yet
	}
	public virtual void Awake()
	{
	//aways refrerence our inventory and the itemDbase
	//ui objects
		iManager = (inventoryManager)GameObject.FindWithTag("UI_inventory").GetComponent(typeof(inventoryManager));
		itemM = (itemManager)GameObject.FindWithTag("UI_inventory").GetComponent(typeof(itemManager));
		// The v3 buttons read everything through iManager, so the old text and player lookups are
		// only needed for the other slots.
		if(!v3Button) //only find objects if its not the v3 (new) way
		{
		player = GameObject.FindWithTag("Player");
		itemName = (Text)GameObject.FindWithTag("UI_itemName").GetComponent(typeof(Text));
		itemDesc = (Text)GameObject.FindWithTag("UI_itemDesc").GetComponent(typeof(Text));
		thisSlot = this.gameObject;
		}

	}

}
