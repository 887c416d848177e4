/*
 * Spawns a boss once the wave number read from the masterSpawnScript component on the same
 * GameObject reaches waveToSpawn, and moves that target forward after the boss dies. Update polls
 * the wave every frame and uses spawnBoss and bossSpawned so that SpawnEnemies starts only once
 * per target wave. Update calls UpdateWave when bossDead is true while the boss for that wave
 * exists. SpawnEnemies waits a random delay, instantiates a random prefab near a random spawn
 * point, and raises both its own enemyCounter and the masterSpawnScript enemyCounter.
 */
using System;
using UnityEngine;
using System.Collections;
using Random = System.Random;


[Serializable]
public class bossSpawnScript : MonoBehaviour
{
    public Transform[] spawnPoints;
    public GameObject[] enemyPrefabs;
    public int yieldTimeMin;
    public int yieldTimeMax;
    public int enemyCounter;
    public int enemyMax;
    public int spawnXOffsetMin;
    public int spawnXOffsetMax;
    public int spawnZOffsetMin;
    public int spawnZOffsetMax;
    public int defaultSpawnNumber;
    public int waveNumber;
    public bool isSpawning;
    public int wave;
    public bool waveUpdated;
    public int waveToSpawn;
    public int delayBetweenWaves;
    public bool spawnBoss;
    public bool bossDead;
    public bool bossSpawned;

    /// <summary>
    /// These are defaults for a newly added component, and values serialized on the component in
    /// the scene replace them. The target wave starts at 5, and each UpdateWave moves it to 8, then
    /// 11.
    /// </summary>
    public bossSpawnScript()
    {
        yieldTimeMin = 2;
        yieldTimeMax = 5;
        enemyMax = 1;
        defaultSpawnNumber = 1;
        waveNumber = 1;
        waveToSpawn = 5;
        delayBetweenWaves = 3;
    }

    public virtual IEnumerator SpawnEnemies(int wave)
    {
        var spawnNum = defaultSpawnNumber;
        isSpawning = true;
        for (var i = 0; i < spawnNum; i++)
        {
            // The int overload of Random.Range excludes its maximum, so the defaults of 2 and 5
            // give a wait of 2, 3 or 4 whole seconds.
            yield return new WaitForSeconds(UnityEngine.Random.Range(yieldTimeMin, yieldTimeMax));
            var theEnemy = enemyPrefabs[UnityEngine.Random.Range(0, enemyPrefabs.Length)];
            var spawnPoint = spawnPoints[UnityEngine.Random.Range(0, spawnPoints.Length)];
            Debug.Log("BOSS Zombie Spawned");
            Instantiate(theEnemy,
                spawnPoint.position + new Vector3(UnityEngine.Random.Range(spawnXOffsetMin, spawnXOffsetMax), 0,
                    UnityEngine.Random.Range(spawnZOffsetMin, spawnZOffsetMax)), spawnPoint.rotation);
            // The count is raised here and on masterSpawnScript. That component must be on the
            // same GameObject, or GetComponent yields null and the increment throws.
            enemyCounter++;
            ((masterSpawnScript)GetComponent(typeof(masterSpawnScript))).enemyCounter++;
        }

        isSpawning = false;
    }

    public virtual void UpdateWave()
    {
        Debug.Log("UPDATE WAVE FIRED");
        // Moves the target forward, for example from 5 to 8 with the default delay. It clears
        // bossSpawned so the first check in Update can arm again for the new target.
        waveToSpawn += delayBetweenWaves;
        waveUpdated = true;
        bossSpawned = false;
    }

    public virtual void Start()
    {
        waveUpdated = false;
    }

    public virtual void Update()
    {
        wave = ((masterSpawnScript)gameObject.GetComponent(typeof(masterSpawnScript))).waveNumber;

        // First stage: spawnBoss is armed only when the target wave is reached and the boss is
        // neither dead nor spawned yet. On every other frame it is cleared, so it is never carried
        // over from an earlier frame.
        if (wave == waveToSpawn && !spawnBoss && !bossDead && !bossSpawned)
        {
            Debug.Log("Wave to spawn but dont spawnBoss");
            spawnBoss = true;
        }
        else
        {
            spawnBoss = false;
        }


        // Second stage, in the same frame, consumes the armed flag and starts the coroutine.
        // Setting bossSpawned keeps the first stage from arming again while wave still equals
        // waveToSpawn.
        if (wave == waveToSpawn && spawnBoss)
        {
            StartCoroutine(SpawnEnemies(1));
            spawnBoss = false;
            bossSpawned = true;
            Debug.Log("Wave to spawn, Spawn boss");
        }
        else if (bossDead && wave == waveToSpawn && bossSpawned)
        {
            // Runs once the boss for the current target is both spawned and dead. Because
            // UpdateWave changes waveToSpawn, this branch stops matching on the next frame.
            UpdateWave();
            Debug.Log("Updated wave");
        }
    }

    public virtual void Main()
    {
    }
}
