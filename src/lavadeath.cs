/*
 * Entering this trigger sets bu to 0 on the health component of any object tagged Player.
 */
using UnityEngine;

[System.Serializable]
public class lavadeath : MonoBehaviour
{
	
	public lavadeath ()
	{
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			((health)other.transform.gameObject.GetComponent (typeof(health))).bu = 0;
		}
	}
	
}
