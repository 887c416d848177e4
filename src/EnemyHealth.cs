/*
 * Tracks an enemy's health and, once it falls to zero or below, rewards the player and removes the
 * enemy. Start must run first: it resets Enemy_Health to Enemy_HealthMax and caches the "Settings"
 * object, its GetScore component and the "Player" object. Update picks the experience path, then
 * destroyEnemy lowers the masterSpawnScript counters and adds a lifetime kill in PlayerPrefs. It
 * then raises the player's LevelS score and gold, reports the score to GetScore, spawns
 * deathprefab and destroys the root object.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyHealth : MonoBehaviour
{
	public int Enemy_Health;

	public int Enemy_HealthMax;

	public GameObject bulletTrace;

	public Transform bulletTraceTrans;

	public Transform GameSettings;

	public GameObject GameSettingsGO;

	public GameObject thisGameObject;

	public GameObject player;

	public GameObject deathprefab;

	public GameObject[] BloodChunk;

	public GameObject[] PositionOfBlood;

	public float BloodAmount;

	public Rigidbody DeadPrefab;

	public gameSettings gsScript;

	private int coun;

	public int expMin;

	public int expMax;

	public GetScore csScript;

	public bool boss;

	public EnemyHealth() => BloodAmount = 0.5f;

	public virtual void Start()
	{
		GameSettingsGO = GameObject.FindWithTag("Settings");
		GameSettings = GameSettingsGO.transform;
		gsScript = (gameSettings)GameSettingsGO.GetComponent("gameSettings");
		csScript = (GetScore)GameSettingsGO.GetComponent("GetScore");
		Enemy_Health = Enemy_HealthMax;
		thisGameObject = gameObject;
		player = GameObject.FindWithTag("Player");
	}

	public virtual void exp()
	{
		((LevelS)player.GetComponent(typeof(LevelS))).expPerZombie = UnityEngine.Random.Range(((newAI)GetComponent(typeof(newAI))).loot_exp_min, ((newAI)GetComponent(typeof(newAI))).loot_exp_max);
		((LevelS)player.GetComponent(typeof(LevelS))).adjustExp();
	}

	/// <summary>
	/// Unlike exp, this sets no new expPerZombie, so adjustExp works with whatever value that field
	/// already holds.
	/// </summary>
	public virtual void expBoss()
	{
		((LevelS)player.GetComponent(typeof(LevelS))).adjustExp();
	}

	public virtual void Update()
	{
		if (Enemy_Health <= 0)
		{
			// The name and tag check only chooses the experience path; the bossCounter decrement
			// in destroyEnemy follows the separate boss field instead.
			if (gameObject.name == "bossLow" || gameObject.tag == "skeletonDark")
			{
				expBoss();
			}
			else
			{
				exp();
			}
			destroyEnemy();
		}
	}

	public virtual void destroyEnemy()
	{
		if (boss == true)
		{
			((masterSpawnScript)GameSettingsGO.GetComponent(typeof(masterSpawnScript))).bossCounter--;
		}
		((masterSpawnScript)GameSettingsGO.GetComponent(typeof(masterSpawnScript))).enemyCounter--;
		// GetInt returns 0 for a missing key, so the first recorded kill stores 1.
		int lifetimeKills = PlayerPrefs.GetInt("LifetimeKills");
		PlayerPrefs.SetInt("LifetimeKills", lifetimeKills + 1);
		Debug.LogError("LIFE TIME KILLS " + PlayerPrefs.GetInt("LifetimeKills").ToString());
		((LevelS)player.GetComponent(typeof(LevelS))).score++;
		// With doubleG set, the gold roll is doubled: a roll of 7 adds 14.
		if (((LevelS)player.GetComponent(typeof(LevelS))).doubleG)
		{
			((LevelS)player.GetComponent(typeof(LevelS))).gold = ((LevelS)player.GetComponent(typeof(LevelS))).gold + UnityEngine.Random.Range(((newAI)GetComponent(typeof(newAI))).loot_gold_min, ((newAI)GetComponent(typeof(newAI))).loot_gold_max) * 2;
		}
		else
		{
			((LevelS)player.GetComponent(typeof(LevelS))).gold = ((LevelS)player.GetComponent(typeof(LevelS))).gold + UnityEngine.Random.Range(((newAI)GetComponent(typeof(newAI))).loot_gold_min, ((newAI)GetComponent(typeof(newAI))).loot_gold_max);
		}
		csScript.playerScore = ((LevelS)player.GetComponent(typeof(LevelS))).score;
		csScript.scoreAchieve();
		UnityEngine.Object.Instantiate(deathprefab, transform.position, transform.rotation);
		UnityEngine.Object.Destroy(transform.root.gameObject);
	}

	public virtual void Main()
	{
	}
}
