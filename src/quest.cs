/*
 * Plain data for one quest: name, description, completion text, required level and three objective
 * flags, with no behaviour of its own.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
//--------------------------------------
[System.Serializable]

public class quest : MonoBehaviour {
	public string questName = string.Empty;
	public string questDesc = string.Empty;
	public string questCompleteText = string.Empty;
	public int requiredLevel = 1;
	public bool objective01 =false;
	public bool objective02 =false;
	public bool objective03 =false;
		
}
