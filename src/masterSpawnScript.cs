/*
 * Spawns enemy waves at random spawn points, growing each wave and capping live enemies at
 * maxSpawns. SpawnEnemies runs as a coroutine and counts every spawn into enemyCounter.
 * FixedUpdate starts the next wave through UpdateWave once that counter is back to zero and the
 * coroutine has finished, and it moves bossWave forward when the finished wave was a boss wave.
 * The shop component found in Awake decides which spawn points may be used.
 */
using System;
using UnityEngine;
using System.Collections;
[System.Serializable]
public class masterSpawnScript : MonoBehaviour {

   public Transform[] spawnPoints;
   public GameObject[] enemyPrefabs;
   
   public GameObject[] bossPrefabs;
   
   public int maxSpawns = 50;
   public int spawns;
   public bool spawnMore;
   public float yieldTimeMin = 2;
   public float yieldTimeMax = 5;
   /// <summary>
   /// Raised here and by bossSpawnScript for its boss; the next wave waits until it is back to zero.
   /// </summary>
   public int enemyCounter;
   public int spawnXOffsetMin;
   public int spawnXOffsetMax;
   public int spawnZOffsetMin;
   public int spawnZOffsetMax;   
   public int defaultSpawnNumber = 5;
   public int waveNumber = 1;
   public bool isSpawning;
   public int bossCounter;
   /*Programed to spawn bosses*/
   public int bossWave = 3;
   public int delayBossWave = 3;
   public bool spawningBoss = false;
   public Transform positions;
   public int spawnNum;
   
   public shop _shop;
      
   /// <summary>
   /// Runs before Start, so _shop is set before the first wave reads it; an active object tagged
   /// shop must exist at that point.
   /// </summary>
   public virtual void Awake ()
   {
      _shop = (shop)(GameObject.FindWithTag ("shop").GetComponent(typeof(shop)));
   }
   public virtual IEnumerator SpawnEnemies (int wave)
   {
      // The size comes from the waveNumber field, not the parameter: wave 1 gives 5 enemies and
      // wave 3 gives 15. The loop bound is read on every pass, so increaseSpawnNum can lengthen a
      // wave that is already running.
      spawnNum = defaultSpawnNumber + ( 5*(waveNumber-1) );
      isSpawning = true;
      for ( int i = 0; i < spawnNum; i++ ){
         yield return new WaitForSeconds (UnityEngine.Random.Range (yieldTimeMin, yieldTimeMax));
         // With the map purchased every point is used; otherwise, with eight or more points, the
         // last four are left out, so ten points give indexes 0 to 5.
         if(_shop.MAP_FOR_PURCHASED)
            {
               positions = spawnPoints[ Mathf.RoundToInt(UnityEngine.Random.Range (0, spawnPoints.Length)) ];
            }else if(spawnPoints.Length >= 8)
            {
               positions = spawnPoints[ Mathf.RoundToInt(UnityEngine.Random.Range (0, spawnPoints.Length-4)) ];

            }else
            {
               positions = spawnPoints[ Mathf.RoundToInt(UnityEngine.Random.Range (0, spawnPoints.Length)) ];
            }
         
         // At the cap the index is stepped back, so this pass is retried after another wait and
         // the wave still spawns its full count once enemies fall below maxSpawns.
         if(enemyCounter >= maxSpawns){
            i--;
            Debug.Log("max spawns");
         }else{
            var theEnemy = enemyPrefabs[Mathf.RoundToInt(UnityEngine.Random.Range (0, enemyPrefabs.Length))];
            if(waveNumber != bossWave){
               spawningBoss = false;
               Instantiate (theEnemy, positions.position + new Vector3((float)UnityEngine.Random.Range(spawnXOffsetMin, spawnXOffsetMax),0,(float)UnityEngine.Random.Range(spawnZOffsetMin, spawnZOffsetMax)), positions.rotation); 
               Debug.Log("Zombie Spawned");
               enemyCounter++;
            }
            if(waveNumber == bossWave){
               //Checked if its time for a boss to spawn
               int bossOrNorm = UnityEngine.Random.Range(0,3);
               //Boss is chosed at random buetween 0 and 2 and instanstiae a boss at the end or assign it to normal if the range doesnt = 2
               GameObject bossObject = null;
               spawningBoss = true;
               // Case 2 uses bossPrefabs[0] and case 1 uses bossPrefabs[1], so the array needs two
               // entries, each with an EnemyHealth component. About two of every three spawns on a
               // boss wave become bosses.
               switch  (bossOrNorm){
                  case 2:
                    bossObject = bossPrefabs[0];
                     bossObject = Instantiate (bossObject, positions.position + new Vector3((float)UnityEngine.Random.Range(spawnXOffsetMin, spawnXOffsetMax),0,(float)UnityEngine.Random.Range(spawnZOffsetMin, spawnZOffsetMax)), positions.rotation); 
                     ((EnemyHealth)bossObject.GetComponent(typeof(EnemyHealth))).boss = true;;
                     Debug.Log("Boss Spawned");
                     bossCounter++;
                     enemyCounter++;
                     break;
                  case 1:
                     bossObject = bossPrefabs[1];
                     bossObject = Instantiate (bossObject, positions.position + new Vector3((float)UnityEngine.Random.Range(spawnXOffsetMin, spawnXOffsetMax),0,(float)UnityEngine.Random.Range(spawnZOffsetMin, spawnZOffsetMax)), positions.rotation); 
                     ((EnemyHealth)bossObject.GetComponent(typeof(EnemyHealth))).boss = true;
                     Debug.Log("Boss Spawned");
                     bossCounter++;
                     enemyCounter++;
                     break;
                  default:
                     Instantiate (theEnemy, positions.position + new Vector3((float)UnityEngine.Random.Range(spawnXOffsetMin, spawnXOffsetMax),0,(float)UnityEngine.Random.Range(spawnZOffsetMin, spawnZOffsetMax)), positions.rotation); 
                     Debug.Log("Zombie Spawned");
                     enemyCounter++;
                     break;
               }
            }
         }
         
         }
         isSpawning = false;
   }

   public virtual void increaseMaxSpawns ( int max  )
   {
      maxSpawns += max;
   }

    public virtual void increaseSpawnNum ( int max1  )
   {
      // SpawnEnemies recomputes spawnNum when each wave starts, so this only affects the wave in
      // progress.
      spawnNum += max1;
   }

   public virtual void increaseZombies (  )
   {
      increaseMaxSpawns(10);
      increaseSpawnNum(10);


   }

   /// <summary>
   /// Wave 2 changes nothing, waves 6 and 9 raise the cap by 2, and every wave from 13 on raises it
   /// by 3. With the default 50 the cap reaches 54 at wave 9 and 57 at wave 13.
   /// </summary>
   public virtual void UpdateWave (  )
   {
      waveNumber ++;
      if ((waveNumber == 2)) {
      } else if ((waveNumber == 6)) {
         increaseMaxSpawns(2);
      } else if ((waveNumber == 9)) {
         increaseMaxSpawns(2); } else if (((waveNumber == 13)
                  || (waveNumber >= 14))) {
         increaseMaxSpawns(3);
      }
      StartCoroutine(this.SpawnEnemies(waveNumber));
   }

   public virtual void Start (  )
   {
      StartCoroutine(this.SpawnEnemies(waveNumber));
   }

   /// <summary>
   /// Both branches start the next wave. The boss branch first moves bossWave on by delayBossWave,
   /// from 3 to 6 with the defaults, so boss waves come every third wave.
   /// </summary>
   public virtual void FixedUpdate (  )
   {
      if ((((enemyCounter == 0) 
               && !isSpawning) && (waveNumber == bossWave))) {
         bossWave += delayBossWave;
         UpdateWave();
      }else if((((enemyCounter == 0) 
               && !isSpawning) && (waveNumber != bossWave))) {
         this.UpdateWave();
      }
   }

   public virtual void Main (  )
   {
   }
}
