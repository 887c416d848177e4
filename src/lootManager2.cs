/*
 * Runs the loot window. It fills slots with item ids from a '|'-separated loot string, shows an
 * item's stats when a slot is pressed, and moves the chosen item into the inventory. Item data
 * comes from the itemManager on the inventory object, whose fields are read right after each
 * findItem call. When the loot comes from a chest, taking an item writes "0" into the chest's
 * array, and closing the window hands the chest back so it can rebuild its string; quest rewards
 * open the window with no chest.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
//--------------------------------------
[System.Serializable]
public class lootManager2 : MonoBehaviour {

	public Transform[] lootSlots;
	public GameObject lootSlotHolderOB;
	public GameObject lootButton;
	public Text loot_itemName;
	public Text loot_itemDesc;
	public itemManager iManager;
	public inventoryManager invManager;
	public combatManager cManager;
	public GameObject inventoryOB;
		
	public int slotNum2 = default;
	public string lootString = "1019|1020";
	public string baseLootString;
	public string[] lootSplit;
	public Image slotImage;
	public Sprite defaultSpr;
	public int lootCount;
	public int selectedSlotNum;
	public bool lootingItem;
	public int emptySlots;
	public bool chestOpen;

	public void Awake(){
		inventoryOB = GameObject.FindWithTag("UI_inventory");
		cManager = GameObject.FindWithTag ("Player").GetComponent<combatManager>();
		invManager = inventoryOB.GetComponent<inventoryManager>();
		iManager = inventoryOB.GetComponent<itemManager>();
		loot_itemName = GameObject.FindWithTag("UI_lootItemName").GetComponent<Text>();
		loot_itemDesc = GameObject.FindWithTag("UI_lootItemDesc").GetComponent<Text>();
		lootSlotHolderOB = GameObject.FindWithTag("UI_lootWindow");
		// The array is sized to all children and indexed by child position, so entries for
		// children that are not loot slots, such as the loot button, stay null.
		lootSlots = new Transform[lootSlotHolderOB.transform.childCount];
		for (int i = 0; i < lootSlotHolderOB.transform.childCount ; i++) {
			if (lootSlotHolderOB.transform.GetChild (i).gameObject.name == "LOOTBUTTON") {
				lootButton = lootSlotHolderOB.transform.GetChild (i).gameObject;
				lootButton.SetActive (false);
			}
			if (lootSlotHolderOB.transform.GetChild (i).gameObject.name.Contains("loot_slot") ) {
				lootSlots [i] = lootSlotHolderOB.transform.GetChild (i);
				slotImage = lootSlots [i].gameObject.GetComponent<Image>();
				slotImage.sprite = defaultSpr;
				lootSlots[i].gameObject.SetActive(false);
				Debug.LogError ("Setting up loot window slotID " + i + " sprite " + slotImage.sprite.name);
			}
		}
	}
	public void Start(){
		// Awake has already cached the slots, so the window can start hidden and still be opened
		// later.
		this.gameObject.SetActive (false);
	}


	public void lootSlotPress(int slotNum){
		if (lootSlots [slotNum].gameObject.GetComponent<lootSlot>().id != 0) {
			selectedSlotNum = slotNum;
			iManager.findItem (lootSlots [slotNum].gameObject.GetComponent<lootSlot> ().id.ToString ());
			loot_itemName.text = iManager.itemName;
			// Slots 9 and 10 show only a damage line, which is taken from str.
			if (iManager.slot == 9 || iManager.slot == 10) {
				loot_itemDesc.text = iManager.itemDesc + "\nDamage: " + iManager.str;
			} else {
				loot_itemDesc.text = iManager.itemDesc + "\nSTR:" + iManager.str + " DEF:" + iManager.def + "\nINT:" + iManager.intel + " DEX:" + iManager.dex + "\nCON:" + iManager.con;
			}
			if (invManager.itemCount >= invManager.itemMax) {
				loot_itemName.text = loot_itemName.text + " INVENTORY FULL";
				lootButton.SetActive (false);
				Debug.LogError ("INV FULL");
			}
			else{
				// slotNum2 changes only when the inventory has room, so while the loot button is
				// shown it refers to the slot pressed last.
				slotNum2 = slotNum;
				lootButton.SetActive (true);
				Debug.LogError ("INV NOT FULL" + invManager.itemCount);
			}
		}
		else {
			Debug.LogError ("LOOT SLOT IS 0");
		}

	}

	public void lootItem(){
		// lootingItem blocks a second take while this one runs, and it is cleared at the end
		// either way.
		if (!lootingItem) {
			lootingItem = true;
			invManager.pickUpItem (lootSlots [slotNum2].gameObject.GetComponent<lootSlot> ().id.ToString ());
			invManager.setupInv3 ();
			if (cManager.targetChest != null) {
				// Marks the entry as taken so the chest's loot string no longer offers it.
				cManager.targetChest.GetComponent<chest> ().chestLootArray [slotNum2] = "0"; 
			}

			slotImage = lootSlots [slotNum2].gameObject.GetComponent<Image> ();
			slotImage.sprite = defaultSpr;
			lootSlots [slotNum2].gameObject.GetComponent<lootSlot> ().id = 0;
			lootSlots [slotNum2].gameObject.SetActive (false);
			lootButton.SetActive (false);
			lootCount--;
			emptySlots++;	
			checkLootSlots ();
			// Once the last shown item is taken, the chest object is destroyed and the window
			// closes.
			if (lootCount == 0) {
				Destroy(cManager.targetChest);
				closeLootWindow ();
				emptySlots = 0;
			}
		}
		lootingItem = false;
	}

	public void checkLootSlots(){
		for (int i = 0; i < lootSlots.Length; i++) {
			if (lootSlots [i] != null && lootSlots [i].gameObject.GetComponent<lootSlot> ().id == 0) {
				lootSlots [i].gameObject.SetActive (false);
			}
		}
	}
	public void openLootWindow(){
		// This guard matters because setupLoot adds to lootCount without resetting it; only
		// closeLootWindow sets it back to zero.
		if (!chestOpen) {
			chestOpen = true;
			setupLoot (baseLootString);
			this.gameObject.SetActive (true);
		}
	}
	public void closeLootWindow(){
		lootCount = 0;
		emptySlots = 0;
		lootSplit = null;

		// The chest is told to stop looting and rebuild its string before the target is cleared.
		if (cManager.targetChest != null) {
			cManager.targetChest.GetComponent<chest> ().looting = false;
			cManager.targetChest.GetComponent<chest> ().updateLootString ();
			cManager.targetChest = null;	
		}
		for (int i = 0; i < lootSlots.Length; i++) {
			if (lootSlots [i] != null) {
				lootSlots [i].gameObject.GetComponent<lootSlot> ().id = 0;
				slotImage = lootSlots [i].gameObject.GetComponent<Image> ();
				slotImage.sprite = defaultSpr;
				lootSlots [i].gameObject.SetActive (false);
			}
		}
		lootButton.SetActive (false);
		this.gameObject.SetActive (false);
		chestOpen = false;
	}
	/// <summary>
	/// Quest rewards call this without a string: it opens the window with lootString and no chest as
	/// its target. lString holds ids separated by '|'; slot i shows entry i, and a "0" entry (taken)
	/// leaves it empty.
	/// </summary>
	public void setupLoot(){
		if (!chestOpen) {
			cManager.targetChest = null;
			baseLootString = lootString;
			openLootWindow ();
		}
	}
	public void setupLoot(string lString){
		Debug.LogError ("GENERATING LOOT: "+lString);
		// Entry i of the split fills lootSlots[i]. For "1019|0|1020", slots 0 and 2 are shown,
		// slot 1 is hidden and lootCount rises by 2. Empty entries, as in "1019||1020", are
		// treated like "0".
		lootSplit = lString.Split (new char[] {'|'}); 
		for (int i = 0; i < lootSplit.Length; i++) {
			Debug.LogError ("SPLITTING LOOT IDS: "+lootSplit[i]);

			slotImage = lootSlots [i].gameObject.GetComponent<Image> ();
			if (lootSplit [i] != "0" && lootSplit[i] != null && lootSplit[i] != string.Empty && lootSplit[i] != "|") {
				lootSlots [i].gameObject.SetActive (true);
				lootSlots [i].gameObject.GetComponent<lootSlot>().id = int.Parse(lootSplit[i]);
				iManager.findItem (lootSlots [i].gameObject.GetComponent<lootSlot> ().id.ToString ());
				slotImage.sprite = iManager.icon;
				lootCount++;
			}
			else {
				lootSlots[i].gameObject.GetComponent<lootSlot>().id = 0;
				slotImage.sprite = defaultSpr;
				lootSlots [i].gameObject.SetActive(false);
			}
		
		}
	}

}
