/*
 * Pickup that raises ammoMax on the bulletTraceGenerator of the object tagged BulletTrace by
 * upgradeAmount. It then fills ammo to that new max, decrements packCounter on the Settings object
 * and destroys itself.
 */
using System;
using UnityEngine;
[System.Serializable]
public class weaponUpgrade : MonoBehaviour {

	public Transform player;
	public GameObject playerGO;
	public Transform GameSettings;
	public GameObject GameSettingsGO;
	public int upgradeAmount = 25;
	//upgradeAmount is the amount the weapon is upgraded by.

	public virtual void OnTriggerEnter ( Collider playerColl  )
	{	
		if (playerColl.gameObject.tag == "Player") {
		    Debug.Log("PLAYER HIT");
         GameObject bulletTraceObject = GameObject.FindWithTag("BulletTrace");
            Debug.Log("weapon upgraded");
            ((bulletTraceGenerator)(bulletTraceObject.GetComponent(typeof(bulletTraceGenerator)))).ammoMax += upgradeAmount;
            ((bulletTraceGenerator)(bulletTraceObject.GetComponent(typeof(bulletTraceGenerator)))).ammo = ((bulletTraceGenerator)(bulletTraceObject.GetComponent(typeof(bulletTraceGenerator)))).ammoMax;
         
         ((SpawnHealthPack)(GameSettingsGO.GetComponent(typeof(SpawnHealthPack)))).packCounter --;
         UnityEngine.Object.Destroy(gameObject);

     }//if (playerColl.gameObject.tag == "Player")

	}

	public virtual void Start (  )
	{
		playerGO = GameObject.FindWithTag("Player");
      player = playerGO.transform;
      // Cached here because the trigger reads it; this pickup is not lowered to the ground.
      GameSettingsGO = GameObject.FindWithTag("Settings");
      GameSettings = GameSettingsGO.transform;
      Debug.Log("WEAPON UPGRADE SPAWNED");
	}

	public virtual void Update (  )
	{
	}

	public virtual void Main (  )
	{
	}
}
