/*
 * Spawns pickups over time and starts another round once all of them are collected. SpawnHealth
 * counts each spawn into packCounter, the pickup scripts decrement it through the Settings object,
 * and Update calls UpdateWave when the count is zero and no spawn coroutine is running.
 */
using System;
using UnityEngine;
using System.Collections;
[System.Serializable]
public class SpawnHealthPack : MonoBehaviour {

   public Transform[] spawnPoints;
   public GameObject[] healthPrefabs;
   public int yieldTimeMin;
   public int yieldTimeMax = 1;
   public int packCounter;
   public int spawnXOffsetMin;
   public int spawnXOffsetMax;
   public int spawnZOffsetMin;
   public int spawnZOffsetMax;   
   public int defaultSpawnNumber = 1 ;
   public int waveNumber = 1;
   public bool isSpawning;

   public virtual IEnumerator SpawnHealth (int wave)
   {
      int spawnNum = defaultSpawnNumber;
      // Set before the first yield, so it is already true when StartCoroutine returns and Update
      // cannot start an overlapping round.
      isSpawning = true;
      for ( int i = 0; i < spawnNum; i++ ){

         // The int Random.Range excludes its max, so the defaults 0 and 1 always give a
         // zero-second wait; the same rule keeps the array indexes below in range.
         yield return new WaitForSeconds ((float)UnityEngine.Random.Range (yieldTimeMin, yieldTimeMax));
         GameObject healthPack = healthPrefabs[Mathf.RoundToInt(UnityEngine.Random.Range (0, healthPrefabs.Length))];
         Transform positions = spawnPoints[ Mathf.RoundToInt(UnityEngine.Random.Range (0, spawnPoints.Length)) ];
            Debug.Log("Health Pack Spawned");
            Instantiate (healthPack, positions.position + new Vector3((float)UnityEngine.Random.Range(spawnXOffsetMin, spawnXOffsetMax),0,(float)UnityEngine.Random.Range(spawnZOffsetMin, spawnZOffsetMax)), positions.rotation);
         
         packCounter++;
            
            }
         isSpawning = false;
         
      }

   public virtual void UpdateWave (  )
   {
      waveNumber ++;
      StartCoroutine(this.SpawnHealth(waveNumber));
   }

   public virtual void Start (  )
   {
      StartCoroutine(this.SpawnHealth(waveNumber));
   }

   public virtual void Update (  )
   {
      if ((((packCounter == 0) 
         && !isSpawning))) {
         this.UpdateWave();
      }
   }

   public virtual void Main (  )
   {
   }
}
