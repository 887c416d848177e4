/*
 * Drives the NPC quest dialog. setupQuests builds one button for each non-zero quest id on the
 * NPC, npc_button fills in the text and sets selectedButton, and acceptQuest or collectReward act
 * on that choice. A quest id of 0 marks an entry that is empty or already accepted.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
//--------------------------------------
[System.Serializable]
public class npcManager : MonoBehaviour {

	public GameObject buttonOBJ;
	public Transform questContent;
	public GameObject npcOBJ;
	public questManager qManager;
	public combatManager cManager;
	public Text qName;
	public Text qDesc;
	public GameObject acceptButton;
	public GameObject completeButton;
	public int selectedButton;

	public bool npcOpen;
	public GameObject[] questGivers;
	public lootManager2 lManager;

	public NPC _npc;

	public int qid;
	public bool btnPressed;


	void Awake(){
		lManager = GameObject.FindWithTag ("UI_lootWindow").GetComponent<lootManager2>();
	}
	void Start(){
		_npc = npcOBJ.GetComponent<NPC>();
	}
	public void collectReward(){
		// Only quest 1007 has a reward here, and the collected flag lets it open the loot window
		// once; qid is cleared either way.
		if (qid == 1007) {
			if (qManager.q1007_completed && qManager.q1007_loot_collected == false) {
				qManager.q1007_loot_collected = true;
				lManager.setupLoot ();
				qManager.checkQStatus (qid);
			}
		}
		qid = 0;
	}
	public void acceptQuest(){
		// questCount drops before the id is checked, but setupQuests below recounts it from the
		// ids.
		npcOBJ.GetComponent<NPC> ().questCount = npcOBJ.GetComponent<NPC> ().questCount - 1;
		if (npcOBJ.GetComponent<NPC> ().questID [selectedButton] != 0) {
			for (int i = 0; i < npcOBJ.GetComponent<NPC> ().questID.Length; i++) {
				// Stores the quest in the first free entry of questsAccepted; if no entry is free,
				// the quest is not recorded there but is still added to the log.
				if (npcOBJ.GetComponent<NPC> ().questsAccepted [i] == 0) {
					npcOBJ.GetComponent<NPC> ().questsAccepted [i] = npcOBJ.GetComponent<NPC>().questID [selectedButton];
					break;
				}
			}
			qManager.addQuest (npcOBJ.GetComponent<NPC> ().questID [selectedButton]);
			// Zeroing the id keeps setupQuests from building a button for it again.
			npcOBJ.GetComponent<NPC> ().questID [selectedButton] = 0;
			if (npcOBJ.GetComponent<NPC> ().questCount == 0) {
				npcOBJ.GetComponent<NPC> ().questIcon.SetActive (false);
			}
			setupQuests ();
			acceptButton.SetActive (false);
		}
	}

	public void setupQuests(){
		clearInfo ();
		npcOBJ.GetComponent<NPC> ().questCount = 0;
		for (int i = 0; i < npcOBJ.GetComponent<NPC> ().questID.Length; i++) {					
			if (npcOBJ.GetComponent<NPC>().questID [i] != 0) {
				GameObject newButton = Instantiate (buttonOBJ);
				newButton.SetActive (true);
				newButton.transform.parent = questContent;
				npc_button nButton = newButton.GetComponent<npc_button> ();
				nButton.qID = npcOBJ.GetComponent<NPC>().questID [i];
				// buttonID is the index into questID, which acceptQuest reads back through
				// selectedButton.
				nButton.buttonID = i;
				nButton.nManager = this.GetComponent<npcManager> ();
				nButton.qGiverNPC = npcOBJ;
				qManager.findQ (npcOBJ.GetComponent<NPC> ().questID [i].ToString ());
				nButton.SetName (qManager.questName);
				npcOBJ.GetComponent<NPC> ().questCount++;
			}		
		}
		if (npcOBJ.GetComponent<NPC> ().questCount == 0) {
			clearInfo ();
			npcOBJ.GetComponent<NPC> ().questIcon.SetActive (false);
		}

	}
	public void clearInfo(){		
		selectedButton = 0;
		qName.text = string.Empty;
		qDesc.text = string.Empty;
		acceptButton.SetActive (false);
		completeButton.SetActive (false);
		// Destroy takes effect at the end of the frame, so childCount does not shrink while this
		// loop runs.
		for (int i = 0; i < questContent.childCount; i++) {
			GameObject go = questContent.GetChild (i).gameObject;
			Destroy (go);
		}

	}
	public void buttonPress(){
		npcOpen = false;
		clearInfo ();
		this.gameObject.SetActive (false);
	}
}
