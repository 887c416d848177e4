/*
 * Drives the wave loop: Start launches SpawnEnemies for wave 1, and Update starts the next wave
 * through UpdateWave when enemyCounter is zero and no spawn coroutine is running. SpawnEnemies
 * sizes the wave from waveNumber and waits a random delay before each spawn. It places regular
 * enemies near random spawn points, adds a boss on the boss wave, and then pushes bossWave
 * forward. This class only ever raises enemyCounter, so Update moves to a new wave only after
 * something else brings the count back to zero.
 */
using System;
using UnityEngine;
using System.Collections;


[Serializable]
public class masterSp123awnScript : MonoBehaviour
{
    public Transform[] spawnPoints;
    public GameObject[] enemyPrefabs;
    public GameObject[] bossPrefabs;
    public int maxSpawns;
    public int spawns;
    public bool spawnMore;
    public int yieldTimeMin;
    public int yieldTimeMax;
    public int enemyCounter;
    public int spawnXOffsetMin;
    public int spawnXOffsetMax;
    public int spawnZOffsetMin;
    public int spawnZOffsetMax;
    public int defaultSpawnNumber;
    public int waveNumber;
    public bool isSpawning;
    public int bossWave;
    public int delayBossWave;
    public int spawnNum;

    public masterSp123awnScript()
    {
        maxSpawns = 50;
        yieldTimeMin = 2;
        yieldTimeMax = 5;
        defaultSpawnNumber = 5;
        waveNumber = 1;
        bossWave = 3;
        delayBossWave = 3;
    }

    public virtual IEnumerator SpawnEnemies(int wave)
    {
        // The wave size grows by five per wave: 5 at wave 1, 10 at wave 2, 15 at wave 3.
        spawnNum = defaultSpawnNumber + 5 * (waveNumber - 1);
        isSpawning = true;
        for (var i = 0; i < spawnNum; i++)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(yieldTimeMin, yieldTimeMax));
            // All three arrays must be non-empty. Random.Range(0, 0) returns 0, and indexing an
            // empty array throws.
            var theEnemy = enemyPrefabs[UnityEngine.Random.Range(0, enemyPrefabs.Length)];
            var bossEnemy = bossPrefabs[UnityEngine.Random.Range(0, bossPrefabs.Length)];
            var spawnPoint = spawnPoints[UnityEngine.Random.Range(0, spawnPoints.Length)];
            // spawnMore is false only on a wave no larger than the default size, which is wave 1,
            // and only once enemyCounter has reached maxSpawns. On later waves the cap does not
            // stop spawning.
            if(spawnNum <= defaultSpawnNumber && enemyCounter >= maxSpawns)
                spawnMore = false;
            else
            {
                spawnMore = true;
            }

            // A capped pass spawns nothing, but the loop still runs to spawnNum and waits each
            // time. isSpawning is cleared early here, which does not trigger Update because
            // enemyCounter is at least maxSpawns and therefore not zero.
            if (enemyCounter >= maxSpawns && spawnMore == false)
            {
                isSpawning = false;
                Debug.Log("Not Spawning");
            }
            else
            {
                // Trace for wave 3 with bossWave 3: the first pass spawns a boss, adds one to
                // enemyCounter and moves bossWave to 6. The check below then passes too, so a
                // regular enemy also spawns and the counter rises by two in that pass. Later
                // passes spawn only regular enemies.
                if (waveNumber == bossWave)
                {
                    Instantiate(bossEnemy,
                        spawnPoint.position + new Vector3(UnityEngine.Random.Range(spawnXOffsetMin, spawnXOffsetMax), 0,
                            UnityEngine.Random.Range(spawnZOffsetMin, spawnZOffsetMax)), spawnPoint.rotation);
                    Debug.Log("Boss Spawned");
                    enemyCounter++;
                    bossWave = bossWave + delayBossWave;
                }

                if (waveNumber != bossWave)
                {
                    Instantiate(theEnemy,
                        spawnPoint.position + new Vector3(UnityEngine.Random.Range(spawnXOffsetMin, spawnXOffsetMax), 0,
                            UnityEngine.Random.Range(spawnZOffsetMin, spawnZOffsetMax)), spawnPoint.rotation);
                    Debug.Log("Zombie Spawned");
                }

                enemyCounter++;
            }
        }

        isSpawning = false;
    }

    public virtual void UpdateWave()
    {
        spawnNum = 0;
        // Order matters: waveNumber is raised before the coroutine starts because SpawnEnemies
        // sizes the wave from it. StartCoroutine runs SpawnEnemies up to its first wait at once,
        // so isSpawning is already true when Update runs next.
        waveNumber++;
        StartCoroutine(SpawnEnemies(waveNumber));
    }

    public virtual void Start()
    {
        StartCoroutine(SpawnEnemies(waveNumber));
    }

    public virtual void Update()
    {
        // The isSpawning check keeps this from firing during the first wait of a wave, when
        // enemyCounter is still zero.
        if (enemyCounter == 0 && isSpawning == false) UpdateWave();
    }

    public virtual void Main()
    {
    }
}
