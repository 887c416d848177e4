/*
 * Pickup that raises the player's maxHealth by 40, copies the new value into bu on the same health
 * component, decrements packCounter on the Settings object and destroys itself. Start caches the
 * player and Settings objects that the trigger needs and moves the pickup straight onto the
 * surface below it.
 */
using System;
using UnityEngine;
[System.Serializable]
public class healthUp : MonoBehaviour {

	public Transform player;
	public GameObject playerGO;
	public Transform GameSettings;
	public GameObject GameSettingsGO;
	public int upgradeAmount = 25;

	public virtual void OnTriggerEnter ( Collider playerColl  )
	{	
		if (playerColl.gameObject.tag == "Player") {
		    Debug.Log("PLAYER HIT");
         playerGO.GetComponent<health>().maxHealth += 40;
         playerGO.GetComponent<health>().bu = playerGO.GetComponent<health>().maxHealth;
         ((SpawnHealthPack)(GameSettingsGO.GetComponent(typeof(SpawnHealthPack)))).packCounter --;
         UnityEngine.Object.Destroy(gameObject);

        
         
     }//if (playerColl.gameObject.tag == "Player")

	}

	public virtual void Start (  )
	{
		playerGO = GameObject.FindWithTag("Player");
      player = playerGO.transform;
      GameSettingsGO = GameObject.FindWithTag("Settings");
      GameSettings = GameSettingsGO.transform;
      RaycastHit hit = new RaycastHit();
         // If the ray hits nothing, the pickup stays at its spawn height.
         if(Physics.Raycast(transform.position, -Vector3.up, out hit))
         {
         Debug.Log("LOWERING HEALTH PACK");
         transform.position = hit.point;
         
         }
	}

	public virtual void Update (  )
	{
	}

	public virtual void Main (  )
	{
	}
}
