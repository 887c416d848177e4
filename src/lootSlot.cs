/*
 * Data for one loot window slot: lootManager2 sets and reads id, where 0 means the slot is empty,
 * and Awake does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
//--------------------------------------
[System.Serializable]
public class lootSlot : MonoBehaviour {

	public int slotNo;
	public int id = default;

	public Sprite defaultSlotSpr;
	public GameObject slotMenu;
	public GameObject thisSlot;
	public  Text itemName;
	public  Text itemDesc;
	public  GameObject invOB;
	public  inventoryManager iManager;
	public  GameObject player;

	void Awake () {
	}
}
