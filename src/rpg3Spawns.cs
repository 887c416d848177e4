/*
 * Runs enemy waves. Each wave is a coroutine that spawns enemies one at a time after random
 * delays, at random spawn points with random offsets, and marks each spawned object's _health as
 * coming from this spawner. Every bossWave-th wave mixes in bosses. FixedUpdate starts the next
 * wave once the spawn loop has ended and enemyCounter is back to zero.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class rpg3Spawns : MonoBehaviour
{
	public Transform[] spawnPoints;
	public GameObject[] enemyPrefabs;
	public GameObject[] bossPrefabs;
	public int maxSpawns = 50;
	public int spawns;
	public bool spawnMore;
	public float yieldTimeMin = 2f;
	public float yieldTimeMax = 5f;
	public int enemyCounter;
	public int spawnXOffsetMin;
	public int spawnXOffsetMax;
	public int spawnZOffsetMin;
	public int spawnZOffsetMax;
	public int defaultSpawnNumber = 5;
	public int waveNumber = 1;
	public bool isSpawning;
	public int bossCounter;
	public int bossWave  = 3;
	public int delayBossWave = 3;
	public bool spawningBoss;
	public Transform positions;
	public int spawnNum;

	public IEnumerator SpawnEnemies(int wave)
	{
		// The count comes from the waveNumber field. With the default of 5, wave 1 spawns 5 and
		// wave 3 spawns 5 + 5*2 = 15.
		spawnNum =  defaultSpawnNumber + (5 * (waveNumber-1));
 		// StartCoroutine runs this method up to its first yield at once. The flag is therefore
 		// already set when FixedUpdate next checks it, which keeps a second wave from starting.
 		isSpawning = true;
 		// spawnNum is read on every pass, so calling increaseSpawnNum during a wave lengthens that
 		// wave.
 		for (int i = 0; i < spawnNum; i++)
 		{
			yield return new WaitForSeconds(UnityEngine.Random.Range (yieldTimeMin, yieldTimeMax));
			positions = spawnPoints[UnityEngine.Random.Range(0, spawnPoints.Length)];
			if (enemyCounter >= maxSpawns)
			{
				// At the cap the slot is not used up. The index steps back and the next pass waits
				// and tries again, so the wave ends only after spawnNum enemies have appeared.
				i--;
				Debug.Log("max spawns");
			}
			else
			{
			   	GameObject theEnemy;
			   	theEnemy = enemyPrefabs[UnityEngine.Random.Range (0, enemyPrefabs.Length)];
			   	if (waveNumber != bossWave)
			   	{
			   		spawningBoss = false;
			  	 	// The integer Random.Range excludes its maximum, so offsets run from min to
			  	 	// max - 1.
			  	 	GameObject spawnedEnemy = Instantiate(theEnemy, positions.position + new Vector3(UnityEngine.Random.Range(spawnXOffsetMin,spawnXOffsetMax),0,UnityEngine.Random.Range(spawnZOffsetMin,spawnZOffsetMax)), positions.rotation);
			   		Debug.Log("Enemy Spawned");
			   		((_health)spawnedEnemy.GetComponent(typeof(_health))).wasSpawned = true;
			   		((_health)spawnedEnemy.GetComponent(typeof(_health))).spawnedFrom = (rpg3Spawns)GetComponent(typeof(rpg3Spawns));
					enemyCounter++;
				}
				if (waveNumber == bossWave)
				{
					int bossOrNorm;
					GameObject bossObject = null;
					// Gives 0, 1 or 2. A 2 picks the first boss prefab, 1 the second, and 0 a
					// normal enemy, so about two of every three spawns on a boss wave are bosses.
					bossOrNorm = UnityEngine.Random.Range(0,3);
					spawningBoss = true;
					switch (bossOrNorm)
					{
						case 2:
						{
							bossObject = bossPrefabs[0];
						   	GameObject spawnedBoss = Instantiate(bossObject, positions.position + new Vector3(UnityEngine.Random.Range(spawnXOffsetMin,spawnXOffsetMax),0,UnityEngine.Random.Range(spawnZOffsetMin,spawnZOffsetMax)), positions.rotation);
						   	((_health)spawnedBoss.GetComponent(typeof(_health))).boss = true;
						   	((_health)spawnedBoss.GetComponent(typeof(_health))).wasSpawned = true;
						   	((_health)spawnedBoss.GetComponent(typeof(_health))).spawnedFrom = this;
						   	Debug.Log("Boss Spawned");
							bossCounter++;
							enemyCounter++;
							break;
						}
						case 1:
						{
							bossObject = bossPrefabs[1];
							GameObject spawnedBoss = Instantiate(bossObject, positions.position + new Vector3(UnityEngine.Random.Range(spawnXOffsetMin,spawnXOffsetMax),0,UnityEngine.Random.Range(spawnZOffsetMin,spawnZOffsetMax)), positions.rotation);
							((_health)spawnedBoss.GetComponent(typeof(_health))).boss = true;
							((_health)spawnedBoss.GetComponent(typeof(_health))).wasSpawned = true;
							((_health)spawnedBoss.GetComponent(typeof(_health))).spawnedFrom = this;
							Debug.Log("Boss Spawned");
							bossCounter++;
							enemyCounter++;
							break;
						}
						default:
						{
							GameObject spawnedEnemy = Instantiate(theEnemy, positions.position + new Vector3(UnityEngine.Random.Range(spawnXOffsetMin,spawnXOffsetMax),0,UnityEngine.Random.Range(spawnZOffsetMin,spawnZOffsetMax)), positions.rotation);
							((_health)spawnedEnemy.GetComponent(typeof(_health))).wasSpawned = true;
							((_health)spawnedEnemy.GetComponent(typeof(_health))).spawnedFrom = this;
							Debug.Log("Zombie Spawned");
							enemyCounter++;
							break;
						}
					}
			   	}
			}
		}
		isSpawning = false;
	}

	public void increaseMaxSpawns(int max)
	{
		maxSpawns += max;
		return;
	}

	public void increaseSpawnNum (int max1)
	{
		spawnNum += max1;
		return;
	}

	public void increaseZombies ()
	{
		increaseMaxSpawns (10);
		increaseSpawnNum (10);
		return;
	}

	public void UpdateWave()
	{
		waveNumber ++;
		// The cap rises by 2 at waves 6 and 9, and by another 3 on every wave from 13 onward.
		// These increases add up.
		if(waveNumber == 6)
		{
			increaseMaxSpawns (2);
		}
		if(waveNumber == 9)
		{
			increaseMaxSpawns (2);
		}
		if(waveNumber == 13 || waveNumber >= 14)
		{
			increaseMaxSpawns (3);
		}
		StartCoroutine(SpawnEnemies(waveNumber));
	}

	public void Start ()
	{
		StartCoroutine(SpawnEnemies(waveNumber));
		return;
	}

	public void FixedUpdate()
 	{
		if(enemyCounter == 0 && !isSpawning && waveNumber == bossWave)
		{
			// Leaving a boss wave pushes the next boss wave delayBossWave waves later. With the
			// defaults, boss waves are 3, 6, 9 and so on.
			bossWave += delayBossWave;
			UpdateWave();
		}
		else if(enemyCounter == 0 && !isSpawning && waveNumber != bossWave)
		{
 			UpdateWave();
		}
 	}
}
