using System;
using UnityEngine;
/// <summary>
/// Pickup that refills the gun's ammo and lowers the SpawnHealthPack counter so that a new one
/// spawns.
/// </summary>
[System.Serializable]
public class ammoPack : MonoBehaviour {

	public Transform player;
	public GameObject playerGO;
	public Transform GameSettings;
	public GameObject GameSettingsGO;
	public int upgradeAmount = 25;
	
	public GameObject SShop;

	public virtual void OnTriggerEnter ( Collider playerColl  )
	{	
		if (playerColl.gameObject.tag == "Player") {
 		    //Finds the gun GameObject
         GameObject gunObject = GameObject.FindWithTag("gun");
         
         // With wepID 5 there is no refill, but the pickup is still used up.
         if(((shop)(SShop.GetComponent(typeof(shop)))).wepID != 5)
            ((gun2)(gunObject.GetComponent(typeof(gun2)))).ammo = ((gun2)(gunObject.GetComponent(typeof(gun2)))).ammoMax;
         
         ((SpawnHealthPack)(GameSettingsGO.GetComponent(typeof(SpawnHealthPack)))).packCounter --;
         UnityEngine.Object.Destroy(gameObject);

     }//if (playerColl.gameObject.tag == "Player")

	}

	public virtual void Start (  )
	{
		playerGO = GameObject.FindWithTag("Player");
      player = playerGO.transform;
      // Objects tagged Player and Settings must exist when this starts. The shop is hidden while
      // closed, so it is taken from gameSettings, as gun2 takes it.
      GameSettingsGO = GameObject.FindWithTag("Settings");
      GameSettings = GameSettingsGO.transform;
      SShop = ((gameSettings)GameSettingsGO.GetComponent(typeof(gameSettings))).shop;
      RaycastHit hit = new RaycastHit();
         // Drops onto the first collider below, then lifts 0.5 units. Ground at y 2 gives y 2.5.
         // If nothing is below, it stays where it spawned.
         if(Physics.Raycast(transform.position, -(Vector3.up), out hit))
         {
         Debug.Log("LOWERING AMMO");
         transform.position = hit.point;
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
