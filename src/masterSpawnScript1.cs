/*
 * A simpler wave spawner. Each wave spawns 5 more enemies than the last, and Update starts the
 * next wave once enemyCounter is zero and the coroutine has finished.
 */
using System;
using UnityEngine;
using System.Collections;
[System.Serializable]
public class masterSpawnScript1 : MonoBehaviour {
   public Transform[] spawnPoints;
   public GameObject[] enemyPrefabs;
   
   public GameObject[] bossPrefabs;
   
   public int maxSpawns = 50;
   public int spawns;
   public bool spawnMore;
   public int yieldTimeMin = 2;
   public int yieldTimeMax = 5;
   public int enemyCounter;
   public int spawnXOffsetMin;
   public int spawnXOffsetMax;
   public int spawnZOffsetMin;
   public int spawnZOffsetMax;   
   public int defaultSpawnNumber = 5;
   public int waveNumber = 1;
   public bool isSpawning;
   /*Programed to spawn bosses*/
   public int bossWave = 3;
   public int delayBossWave = 3;
   public int spawnNum;
   public virtual IEnumerator SpawnEnemies (int wave)
   {
      spawnNum = defaultSpawnNumber + ( 5*(waveNumber-1) );
      isSpawning = true;
      for ( int i = 0; i < spawnNum; i++ ){
         // The int Random.Range excludes its max, so the defaults 2 and 5 give waits of 2, 3 or 4
         // seconds.
         yield return new WaitForSeconds ((float)UnityEngine.Random.Range (yieldTimeMin, yieldTimeMax));
         GameObject theEnemy = enemyPrefabs[Mathf.RoundToInt(UnityEngine.Random.Range (0, enemyPrefabs.Length))];
         // A boss prefab is drawn on every pass, so bossPrefabs must not be empty, even on normal
         // waves.
         GameObject bossObject = bossPrefabs[Mathf.RoundToInt(UnityEngine.Random.Range (0, bossPrefabs.Length))];
         Transform positions = spawnPoints[ Mathf.RoundToInt(UnityEngine.Random.Range (0, spawnPoints.Length)) ];
         // On the boss wave, the first pass spawns a boss and moves bossWave on. The check below
         // then also passes, so a normal enemy spawns too and enemyCounter rises twice; later
         // passes spawn normal enemies only. On the default wave 3 this gives 15 passes, one boss,
         // 15 normal enemies and a counter of 16.
         if((waveNumber == bossWave)){
            Instantiate (bossObject, positions.position + new Vector3((float)UnityEngine.Random.Range(spawnXOffsetMin, spawnXOffsetMax),0f,(float)UnityEngine.Random.Range(spawnZOffsetMin, spawnZOffsetMax)), positions.rotation); 
            Debug.Log("Boss Spawned");
            enemyCounter++;
            bossWave += delayBossWave;
         }
         if((waveNumber != bossWave)){
            Instantiate (theEnemy, positions.position + new Vector3((float)UnityEngine.Random.Range(spawnXOffsetMin, spawnXOffsetMax),0,(float)UnityEngine.Random.Range(spawnZOffsetMin, spawnZOffsetMax)), positions.rotation);
            Debug.Log("Zombie Spawned");
         }
         enemyCounter++;
            }
         isSpawning = false;
      }
    
   public virtual void UpdateWave (  )
   {
      waveNumber ++;
      StartCoroutine(this.SpawnEnemies(waveNumber));
   }

   public virtual void Start (  )
   {
      
      StartCoroutine(this.SpawnEnemies(waveNumber));
   }

   public virtual void Update (  )
   {
      if ((((enemyCounter == 0) 
         && !isSpawning))) {
         this.UpdateWave();
      }
   }

   public virtual void Main (  )
   {
   }
}
