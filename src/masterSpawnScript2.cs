/*
 * Spawns enemies in waves around randomly chosen spawn points and adds a boss on boss waves. Start
 * runs the first wave as a coroutine. Update starts the next wave only when enemyCounter is zero
 * and no wave is still spawning. Nothing in this class lowers enemyCounter, so a new wave begins
 * only once other code brings it back to zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
//--------------------------------------
[System.Serializable]
public class masterSpawnScript2 : MonoBehaviour
{
	public Transform[] spawnPoints;
	public GameObject[] enemyPrefabs;
	public GameObject[] bossPrefabs;

	public int maxSpawns = 50;
	public int spawns;
	public bool spawnMore = false;

	public int yieldTimeMin = 2;
	public int yieldTimeMax = 5;

	public int enemyCounter = 0;

	public int spawnXOffsetMin;
	public int spawnXOffsetMax;
	public int spawnZOffsetMin;
	public int spawnZOffsetMax;

	public int defaultSpawnNumber = 5;

	public int waveNumber = 1;
	public bool isSpawning;

	public int bossCounter;
	public int bossWave = 3; // First boss introduced at wave 3
	public int delayBossWave = 3; // Subsequent bosses appear every 3 waves

	public int spawnNum = 0;

	public  System.Collections.IEnumerator SpawnEnemies(int wave){
		// Reads waveNumber, not the wave argument: with defaultSpawnNumber 5, wave 1 spawns 5
		// enemies and wave 3 spawns 15.
		spawnNum = defaultSpawnNumber + (5 * (waveNumber - 1));
		isSpawning = true;

		for (int i = 0; i < spawnNum; i++) {
			// Integer Random.Range excludes its maximum, so with 2 and 5 each spawn waits 2, 3 or
			// 4 seconds; the offset ranges below exclude their maximum the same way.
			yield return new WaitForSeconds (UnityEngine.Random.Range (yieldTimeMin, yieldTimeMax));

			GameObject theEnemy = enemyPrefabs[UnityEngine.Random.Range (0, enemyPrefabs.Length)];
			// Each pass indexes enemyPrefabs, bossPrefabs and spawnPoints, so all three need at
			// least one entry, even on waves without a boss.
			GameObject bossObj = bossPrefabs[UnityEngine.Random.Range (0, bossPrefabs.Length)];
			Transform positions = spawnPoints[UnityEngine.Random.Range (0, spawnPoints.Length)];

			if (waveNumber == bossWave) {
				GameObject boss = Instantiate (bossObj, positions.position + new Vector3 (UnityEngine.Random.Range (spawnXOffsetMin, spawnXOffsetMax), 0, UnityEngine.Random.Range (spawnZOffsetMin, spawnZOffsetMax)), positions.rotation);
				boss.GetComponent<newAIRP> ().originalSpawn = gameObject;
				Debug.Log ("Boss Spawned");
				// Moving bossWave here lets the check below pass in the same pass, so a boss wave
				// spawns one boss plus its full count of normal enemies. With the defaults, bosses
				// come on waves 3, 6 and 9.
				bossWave += delayBossWave;  // Set the next boss wave
				bossCounter++;
				enemyCounter++;
			}
			
			if (waveNumber != bossWave) {
				GameObject enemy = Instantiate (theEnemy, positions.position + new Vector3 (UnityEngine.Random.Range (spawnXOffsetMin, spawnXOffsetMax), 0, UnityEngine.Random.Range (spawnZOffsetMin, spawnZOffsetMax)), positions.rotation);
				enemy.GetComponent<newAIRP> ().originalSpawn = gameObject;
				enemy.GetComponent<newAIRP> ().GameWave = waveNumber;
				enemyCounter++;
			}
		}
		isSpawning = false;
	}

	public void  UpdateWave(){
		waveNumber++;  // Increase wave count each time we update
		StartCoroutine (SpawnEnemies (waveNumber)); // Pass the new wave to spawn function
	}

	public void  Start(){
		StartCoroutine (SpawnEnemies (waveNumber));
	
	}

	public void  Update(){
		if (enemyCounter == 0 && !isSpawning) {	
			UpdateWave ();		
				}
	}
}
