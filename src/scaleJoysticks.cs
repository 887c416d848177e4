/*
 * Holds two GUITexture references for the inspector; its Awake does nothing.
 */
using UnityEngine;

[System.Serializable]
public class scaleJoysticks : MonoBehaviour {
	public GUITexture t;
	public GUITexture t2;
	
	
	
	void Awake() 
	{
	}
}
