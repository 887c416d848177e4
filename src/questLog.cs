/*
 * Holds quest ids in a twenty-entry array created in Start; Update does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
//--------------------------------------
[System.Serializable]
public class questLog : MonoBehaviour {
	public int[] quests;
	public void Start () {
		quests = new int[20];
	}
	
	public void Update () {
	
	}
}
