/*
 * A single pickup that either restores health or refills the gun, chosen by the healthup and
 * ammoup flags. It reports its collection to the SpawnHealthPack on the Settings object. Start
 * caches the player and Settings objects and drops the pickup onto the ground below.
 */
using System;
using UnityEngine;
[System.Serializable]
public class pack : MonoBehaviour {

	public Transform player;
	public GameObject playerGO;
	public Transform GameSettings;
	public GameObject GameSettingsGO;
	public int upgradeAmount = 25;
	public bool healthup;
	public bool ammoup;

	public virtual void OnTriggerEnter ( Collider playerColl  )
	{	
		// The else binds to the inner if, so both branches need a Player collider. Healthup wins
		// if both flags are set, and with neither set the pickup stays in place.
		if (playerColl.gameObject.tag == "Player") if (healthup) {
		       health h = playerColl.gameObject.GetComponent<health>();
         	h.bu = h.maxHealth;
         	h.setAlpha(0);
            ((SpawnHealthPack)(GameSettingsGO.GetComponent(typeof(SpawnHealthPack)))).packCounter --;
            UnityEngine.Object.Destroy(gameObject);
         } else if (ammoup)
         {
 		    //Finds the gun GameObject
         GameObject gunObject = GameObject.FindWithTag("gun");
         	//refils ammo
            ((gun2)(gunObject.GetComponent(typeof(gun2)))).ammo = ((gun2)(gunObject.GetComponent(typeof(gun2)))).ammoMax;
            ((gun2)(gunObject.GetComponent(typeof(gun2)))).clip = ((gun2)(gunObject.GetComponent(typeof(gun2)))).clipMax;
         
         ((SpawnHealthPack)(GameSettingsGO.GetComponent(typeof(SpawnHealthPack)))).packCounter --;
         UnityEngine.Object.Destroy(gameObject);

        
         
     }

	}

	public virtual void Start (  )
	{
		playerGO = GameObject.FindWithTag("Player");
      player = playerGO.transform;
      GameSettingsGO = GameObject.FindWithTag("Settings");
      GameSettings = GameSettingsGO.transform;
      RaycastHit hit = new RaycastHit();
         if(Physics.Raycast(transform.position, -(Vector3.up), out hit))
         {
         transform.position = hit.point;
         // The pickup ends 0.5 units above the hit point, not on it.
         float y = transform.position.y + 0.5f;
         Vector3 position = transform.position;
         position.y = y;
         transform.position = position;
      
         }
	}

	public virtual void Main (  )
	{
	}
}
