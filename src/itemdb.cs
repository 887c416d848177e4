/*
 * Holds two string arrays and an id, with no behaviour of its own.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
//--------------------------------------
[System.Serializable]
public class itemdb : MonoBehaviour {
	public string[] split;
	public string[] split2;
	public int id;
}
