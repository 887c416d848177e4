/*
 * Holds one quest log slot's data. Awake finds the player and the quest name and description texts
 * by tag, and takes the questManager from the same GameObject, so those tags must exist when it
 * wakes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
//--------------------------------------
[System.Serializable]
public class qslot : MonoBehaviour {
	public int qslotNo;
	public int qid;
	public Sprite defaultSlotSpr;
	public GameObject qMenu;
	public GameObject thisSlot;
	public Sprite slotSprite;
	public Text questName;
	public Text questDesc;
	public questManager qM;
	public GameObject player;
	// Use this for initialization
	void Awake () {
		player = GameObject.FindWithTag ("Player");
		questName = GameObject.FindWithTag("UI_questName").GetComponent<Text>();
		questDesc = GameObject.FindWithTag("UI_questDesc").GetComponent<Text>();
		thisSlot = gameObject;
		qM = GetComponent<questManager> ();
	}
}
