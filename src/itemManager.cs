/*
 * Loads a newline-separated item database from a text asset and, on request, copies one item's
 * record into its public fields, loading the prefabs and sprites that the record names from
 * Resources. Awake splits the text into lines once, and findItem scans those lines for the id.
 * Callers such as the loot window read the fields right after each call, and the next lookup
 * overwrites them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
//--------------------------------------
[System.Serializable]
public class itemManager : MonoBehaviour {


	public string[] db;
	public string[] statSplit;
	public string[] rotSplit;

	public TextAsset itemDatabaseDoc;
	public object itemDBTXT;

	public int itemID;
	public string itemName = string.Empty;
	public string itemDesc = string.Empty;
	public int itemLevel;
	public float str;
	public float con;
	public float def;
	public float dex;
	public float intel;
	public string statsString = string.Empty;

	public GameObject thighr;
	public GameObject thighl;
	public GameObject shinr;
	public GameObject shinl;
	public GameObject backSide;
	public GameObject itemobject;
	public GameObject thisObject;
	public GameObject mainObject;

	public Sprite icon;
	public int lootable;
	public int equippable;
	public int slot;
	public inventoryManager INVENT;
	public string rotationString = string.Empty;
	public Sprite defaultSpr;
	public bool itemFound = false;

	/// <summary>
	/// Must run before any findItem call, because db is filled only here.
	/// </summary>
	public void Awake(){
		itemDBTXT = itemDatabaseDoc.text;
		db = itemDatabaseDoc.text.Split (new char[] {'\n'}); 
	}
	public void findItem(string id){
		Debug.Log ("GET DATA " + id);
		// Id "0" clears most fields but leaves itemobject, icon, thisObject, lootable, equippable
		// and slot as the previous lookup left them.
		if (id == "0") {
			Debug.Log ("" + id);
			itemID = 0;
			itemName = string.Empty;
			itemDesc = string.Empty;
			itemLevel = 0;
			str = 0;
			con = 0;
			def = 0;
			dex = 0;
			intel = 0;
			thighl = null;
			thighr = null;
			shinl = null;
			shinr = null;
			backSide = null;
			rotationString = string.Empty;
			statsString = string.Empty;

		} else {
			for (int i = 0; i < db.Length; i++) {
				// A record is twelve consecutive lines that start with the line equal to the id,
				// read in order from i + 0 to i + 11.
				if (db [i] == id) {
					itemFound = true;
					itemID = int.Parse (db [i + 0]);
					itemName = db [i + 1];
					itemDesc = db [i + 2];
					itemLevel = int.Parse (db [i + 3]);
					itemobject = (GameObject)Resources.Load (db [i + 4], typeof(GameObject));
					icon = (Sprite)Resources.Load (db [i + 5], typeof(Sprite));
					lootable = int.Parse (db [i + 6]);
					equippable = int.Parse (db [i + 7]);
					slot = int.Parse (db [i + 8]);
					statsString = db [i + 9];
					// The stats line holds five '|'-separated numbers in the order str, con, def,
					// dex, intel, so "3|0|2|1|0" gives str 3, def 2 and dex 1.
					statSplit = statsString.Split (new char[] {'|'}); 
					str = float.Parse (statSplit [0]);
					con = float.Parse (statSplit [1]);
					def = float.Parse (statSplit [2]);
					dex = float.Parse (statSplit [3]);
					intel = float.Parse (statSplit [4]);
					thisObject = (GameObject)Resources.Load (db [i + 10], typeof(GameObject));
					rotationString = db [i + 11];
					rotSplit = rotationString.Split (new char[] {'|'}); 
					thighl = (GameObject)Resources.Load (rotSplit [0]);
					thighr = (GameObject)Resources.Load (rotSplit [1]);
					shinl = (GameObject)Resources.Load (rotSplit [2]);
					shinr = (GameObject)Resources.Load (rotSplit [3]);
					// Slot 7 items also get backSide, loaded from the same resource path as
					// thisObject.
					if (slot == 7) {
						backSide = (GameObject)Resources.Load (db [i + 10], typeof(GameObject));
					}
				}
			}


			// Only the name, description and icon are replaced, so the other fields keep the
			// previous item's values.
			if (itemFound == false) {
				Debug.LogError ("ITEM NOT FOUND" + id);
				itemName = "ITEM NOT FOUND";
				itemDesc = "ITEM NOT FOUND";
				icon = defaultSpr;
			}

		}

		// Reset so the next lookup starts out as not found.
		itemFound = false;
	}



}
