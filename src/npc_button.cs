/*
 * Handles one quest button in the NPC dialog. SetName labels the button and finds the questManager
 * that ButtonPress needs, so SetName must run first. ButtonPress shows the quest's name and
 * description and picks between the accept and complete buttons.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
//--------------------------------------
[System.Serializable]
public class npc_button : MonoBehaviour {
	public int qID;
	public npcManager nManager;
	public int buttonID;
	public GameObject qGiverNPC;
	public questManager qManager;

	public void SetName(string _name){
		transform.GetChild(0).gameObject.GetComponent<Text> ().text = _name;
		qManager = GameObject.FindWithTag("UI_quests").GetComponent<questManager>();
	}
	public void ButtonPress(){
		if(qID != 0){
			nManager.qid = qID;

			qManager.checkQStatus (qID);
			nManager.qManager.findQ (qID.ToString ());
			// The accept button is hidden when the quest is already in the log; a completed 1007
			// below hides it too.
			qManager.findQinLog (qID);
			if (qManager.questFound) {
				nManager.acceptButton.SetActive (false);
			} else {
				nManager.acceptButton.SetActive (true);
			}
			// Cleared so a later lookup starts out as not found.
			qManager.questFound = false;
			if (qID == 1007) {
				if (qManager.q1007_completed) {
					nManager.acceptButton.SetActive (false);
					nManager.completeButton.SetActive (true);
					nManager.qDesc.text = "QUEST COMPLETED COLLECT REWARD";
				} else {
					// Quest text stores line breaks as a backslash followed by n, which become
					// real line breaks here.
					nManager.qDesc.text = nManager.qManager.questDesc.Replace ("\\n", "\n");				
				}
			}
			else {
				nManager.qDesc.text = nManager.qManager.questDesc.Replace ("\\n", "\n");
			}
			nManager.selectedButton = buttonID;
			nManager.qName.text = nManager.qManager.questName;
		}
		else{
			nManager.acceptButton.SetActive (false);
					
		}

	}
}
