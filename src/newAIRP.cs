/*
 * Drives one enemy through death, attack, chase and idle according to its distance to the tagged
 * Player. Start looks up its components, scales speed and damage by GameWave, finds the animated
 * nodes by tag and drops onto the ground below. Each Update measures the distance to the player
 * and picks one branch. At zero health it runs die; within attackRange it stands still and strikes
 * every attackTime seconds; within chaseRange it steers the NavMeshAgent and runs CheckStuck every
 * stuckTime seconds; otherwise it idles. The timers soundCounter, chaseCounter and stuckCounter
 * grow in Update and are reset only when their action fires.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.AI;

[System.Serializable]
public class newAIRP : MonoBehaviour {
	private CharacterController controller;
	public Transform player;
	public stats Stats;
	public string enemyName = string.Empty;
	/// <summary>
	/// Copied unchanged into the chestLootString of the chest that dropLoot spawns.
	/// </summary>
	public string lootString = "1019|1018|1015";
	/// <summary>
	/// Whole units to the player, truncated, so a distance of 2.9 counts as 2 and falls inside the
	/// default attackRange.
	/// </summary>
	public int range;
	public int attackRange = 2;
	public int chaseRange = 25;
	/// <summary>
	/// The casts truncate, so the min is 4 and the max is 5. Random.Range with two ints excludes
	/// the max, so it is called with the max plus one and the base speed rolls 4 or 5.
	/// </summary>
	public int enemySpeedMin = (int)4.5;
	public int enemySpeedMax = (int)5.5;
	public int GameWave = 1;
	public GameObject GameSettingsGO;
	/// <summary>
	/// Time of the last hit in whole seconds, truncated from Time.time, which shortens the real gap
	/// between hits.
	/// </summary>
	public int lastShotFired;
	/// <summary>
	/// Seconds since the last stuck check; CheckStuck resets it to zero on every call.
	/// </summary>
	public float stuckCounter;
	public float stuckTime = 3;
	public int attackTime = 2;
	public bool isStuck;
	public int enemyDamage = 10;
	public int minEnemyDamage = 2;
	public int maxEnemyDamage = 7;
	public float enemyHealth = 10;
	public float enemyMaxHealth = 10;
	public AudioClip deathSound;
	public AudioClip lootSound;
	public AudioSource attackSource;
	public AudioClip attackSound1;
	public AudioClip attackSound2;
	public AudioClip attackSound3;
	public int attackSoundINT;
	public AudioClip chaseSound1;
	public AudioClip chaseSound2;
	public AudioClip chaseSound3;
	public int chaseSoundINT;
	public AudioClip selectedAttack;
	/// <summary>
	/// Starting at the same value as soundTime lets the first chase frame play a clip at once;
	/// chaseCounter does the same against chaseTime.
	/// </summary>
	public float soundCounter = 10F;
	public AudioClip chaseAttack;
	public float chaseCounter = 10F;
	public int loot_exp_min = 6;
	public int loot_exp_max = 10;
	public int loot_gold_min = 6;
	public int loot_gold_max = 10;
	public int soundTime = 10;
	public int chaseTime = 10;
	public Transform spider;
	public Transform spider2;
	/// <summary>
	/// Optional; when set, die lowers the enemyCounter of its masterSpawnScript2 by one.
	/// </summary>
	public GameObject originalSpawn;
	public gameSettingsRPG gSettings;
	public Transform startingMarker;
	public Transform endingMarker;
	public NavMeshAgent agent;
	public Vector3 AIpos;
	/// <summary>
	/// CheckStuck treats Vector3.zero here as meaning no position has been saved yet.
	/// </summary>
	public Vector3 AIsavePos;
	/// <summary>
	/// Set by the first die coroutine to finish, so kill count, quest, spawner and loot are updated
	/// once.
	/// </summary>
	public bool dying;
	public bool playAudio = true;

	public void Start()
	{
		enemyHealth = enemyMaxHealth;
		agent = GetComponent(typeof(NavMeshAgent)) as NavMeshAgent;
		controller = GetComponent(typeof(CharacterController)) as CharacterController;
		player = GameObject.FindWithTag("Player").transform;
		Stats = player.GetComponent(typeof(stats)) as stats;
		attackSource = GetComponent(typeof(AudioSource)) as AudioSource;
		GameSettingsGO = GameObject.FindWithTag("GameSettings");
		gSettings = GameSettingsGO.GetComponent(typeof(gameSettingsRPG)) as gameSettingsRPG;
		// 0 to 2, so one of the three chase clips is always chosen.
		int soundRand = UnityEngine.Random.Range(0,3);
		if (soundRand == 0)
		{
			chaseAttack = chaseSound1;
		}
		else if (soundRand == 1)
		{
			chaseAttack = chaseSound2;
		}
		else if (soundRand == 2)
		{
			chaseAttack = chaseSound3;
		}
		attackSource.Stop();
		attackSource.clip = chaseAttack;
		attackSource.PlayOneShot(chaseAttack);
		// Waves 3 to 5 keep the base values. Wave 2 moves damage from 2 to 7 up to 7 to 12 and
		// speed to 5 or 6.
		if (GameWave == 2)
		{
			enemySpeedMin += 1;
			enemySpeedMax += 1;
			minEnemyDamage += 5;
			maxEnemyDamage += 5;
		}
		else if (GameWave >= 6)
		{
			enemySpeedMin += 1;
			enemySpeedMax += 2;
			// This adds the value to itself plus 10, so at wave 6 or later min becomes 2+2+10 = 14
			// and max 7+7+10 = 24, and speed rolls 5 to 7.
			minEnemyDamage += minEnemyDamage + 10;
			maxEnemyDamage += maxEnemyDamage + 10;
		}
		// The int overload excludes the max, so it is raised by one: a 4 to 5 range gives 4 or 5,
		// and a 5 to 7 range gives 5 to 7.
		agent.speed = UnityEngine.Random.Range(enemySpeedMin,enemySpeedMax + 1);
		// Int overload, so acceleration is 5, 6 or 7.
		agent.acceleration = UnityEngine.Random.Range(5,8);
		// spider is the node that holds the rig and spider2 is the animated child. The Update
		// branches that animate spider2 depend on these lookups. A spider is animated on its root,
		// as die() plays Death there for every tag.
		if (gameObject.tag == "Enemy")
		{
			spider = transform;
			spider2 = spider.FindChild("Enemy");
		}
		else
		if (gameObject.tag == "goblin")
		{
			spider = transform.FindChild("enemy");
			spider2 = spider.FindChild("goblin");
		}
		else
		if (gameObject.tag == "goblinRider")
		{
			spider = transform.FindChild("enemy");
			spider2 = spider.FindChild("goblinRider");
		}
		else
		if (gameObject.tag == "sspider" || gameObject.tag == "spider")
		{
			spider = transform;
			spider2 = transform;
		}
		// Casts straight down and moves the enemy onto the hit point, so it starts on the ground.
		RaycastHit aboveHit = new RaycastHit();
		if (Physics.Raycast(transform.position, -Vector3.up, out aboveHit))
		{
			transform.position = aboveHit.point;
			// The agent is enabled here only when the ray hits something, and the speed is rolled
			// again.
			agent.enabled = true;
			agent.speed = UnityEngine.Random.Range(enemySpeedMin,enemySpeedMax + 1);
		}
	}

	public void CheckLocation()
	{
		AIpos = transform.position;
	}

	public void saveLocation()
	{
		AIsavePos = transform.position;
	}

	/// <summary>
	/// Every call drops a chest. The die guard is what limits the drop to one chest.
	/// </summary>
	public void dropLoot()
	{
		Debug.LogError("LOOT SHOULD HAVE DROPPED!!");
		var lootDummy = Object.Instantiate(Resources.Load("LOOTCHEST", typeof(GameObject)) as GameObject, transform.position, transform.rotation) as GameObject;
		(lootDummy.GetComponent(typeof(chest)) as chest).chestLootString = lootString;
	}

	/// <summary>
	/// Plays Death on the root Animation and waits its full length before any bookkeeping. Update
	/// starts one of these each frame while health is zero, so several may be waiting; all of them
	/// reach Destroy.
	/// </summary>
	public IEnumerator die()
	{
		GetComponent<Animation>().Play("Death");
		GetComponent<Animation>()["Death"].speed = 1;
		yield return new WaitForSeconds(GetComponent<Animation>()["Death"].length);
		if (dying == false)
		{
			dying = true;
			Stats.totalKills_spider = Stats.totalKills_spider + 1;
			// Quest 1007 is looked up in the log; only when questFound is set does it update and
			// report progress, then clear the flag for the next lookup.
			Stats.qManager.findQinLog(1007);
			if (Stats.qManager.questFound == true)
			{
				Stats.qManager.checkQStatus(1007);
				// The count shown is questKills_spiderNeed minus totalKills_spider, e.g. 10 needed
				// with 7 kills gives 3 more required.
				Stats.qManager.iManager.updateText("Quest updated " + (Stats.qManager.questKills_spiderNeed - Stats.totalKills_spider) + " more required!");
				Stats.qManager.questFound = false;
			}
			if (originalSpawn == null) {} else (originalSpawn.GetComponent(typeof(masterSpawnScript2)) as masterSpawnScript2).enemyCounter = (originalSpawn.GetComponent(typeof(masterSpawnScript2)) as masterSpawnScript2).enemyCounter - 1;
			dropLoot();
			// Clears the combat damage labels and hides the received-damage label.
			gSettings.cManager.damageDealt.text = string.Empty;
			gSettings.cManager.damageRecieved.text = string.Empty;
			gSettings.cManager.damageRecieved.gameObject.SetActive(false);
		}
		Object.Destroy(gameObject);
	}

	public void Update()
	{
		stuckCounter += Time.deltaTime;
		soundCounter += Time.deltaTime;
		chaseCounter += Time.deltaTime;
		if (player != null)
		{
			// Truncated to whole units, so it matches the int ranges below.
			range = (int)Vector3.Distance(player.position, transform.position);
			if (!(enemyHealth > 0))
			{
				enemyHealth = 0;
				StartCoroutine(die());
			}
			else if (range <= attackRange)
			{
				// The agent is turned off so the enemy holds its place while it faces and hits the
				// player.
				agent.enabled = false;
				transform.LookAt(player);
				// With attackTime 2, a hit at 3.7 stores 3, so the next hit comes once Time.time
				// passes 5.0, about 1.3 seconds later.
				if (Time.time > lastShotFired + attackTime)
				{
					if (gameObject.tag == "Spider")
					{
						// 0 to 3; case 3 replays Attack at double speed.
						int attackRand = UnityEngine.Random.Range(0,4);
						if (attackRand == 0)
						{
							GetComponent<Animation>().Play("Attack", PlayMode.StopAll);
							GetComponent<Animation>()["Attack"].speed = 1;
						}
						else if (attackRand == 1)
						{
							GetComponent<Animation>().Play("Attack_Left", PlayMode.StopAll);
							GetComponent<Animation>()["Attack_Left"].speed = 1;
						}
						else if (attackRand == 2)
						{
							GetComponent<Animation>().Play("Attack_Right", PlayMode.StopAll);
							GetComponent<Animation>()["Attack_Right"].speed = 1;
						}
						else if (attackRand == 3)
						{
							GetComponent<Animation>().Play("Attack", PlayMode.StopAll);
							GetComponent<Animation>()["Attack"].speed = 2;
						}
						if (chaseCounter >= chaseTime)
						{
							// 0 to 3, and 3 matches no clip, so the previous chaseAttack clip is
							// played again.
							chaseSoundINT = UnityEngine.Random.Range(0,4);
							if (chaseSoundINT == 0)
							{
								chaseAttack = attackSound1;
							}
							else if (chaseSoundINT == 1)
							{
								chaseAttack = attackSound2;
							}
							else if (chaseSoundINT == 2)
							{
								chaseAttack = attackSound3;
							}
							attackSource.Stop();
							attackSource.clip = chaseAttack;
							attackSource.PlayOneShot(chaseAttack);
							chaseCounter = 0;
						}
					}
					if (gameObject.tag == "zombnew")
					{
						GetComponent<Animation>().Play("attack");
						GetComponent<Animation>()["attack"].speed = 1;
					}
					if (gameObject.tag == "sspider")
					{
						spider2.GetComponent<Animation>().Play("Attack");
						spider2.GetComponent<Animation>()["Attack"].speed = 1;
					}
					if (gameObject.tag == "goblinRider")
					{
						spider2.GetComponent<Animation>().Play("attack2");
						spider2.GetComponent<Animation>()["attack2"].speed = 1;
					}
					// The int overload excludes the max, so the default 2 to 7 deals 2 to 6.
					enemyDamage = UnityEngine.Random.Range(minEnemyDamage,maxEnemyDamage);
					lastShotFired = (int)Time.time;
					Debug.Log("REMEMBER TO ADD ENEMY DAMAGE HERE");
					Stats.adjustHealth(enemyDamage);
					gSettings.cManager.damageRecieved.text = enemyDamage.ToString();
				}
			}
			else if (range <= chaseRange && range > attackRange)
			{
				// stuckCounter reaching stuckTime, 3 seconds by default, triggers a position
				// check.
				if (stuckCounter >= stuckTime)
				{
					CheckStuck();
				}
				if (gameObject.tag == "Spider")
				{
					GetComponent<Animation>()["Run"].speed = 1;
					GetComponent<Animation>().Play("Run", PlayMode.StopAll);
					if (soundCounter >= soundTime)
					{
						// 0 to 2, so one of the three clips is always selected.
						attackSoundINT = UnityEngine.Random.Range(0,3);
						if (attackSoundINT == 0)
						{
							selectedAttack = chaseSound1;
						}
						else if (attackSoundINT == 1)
						{
							selectedAttack = chaseSound2;
						}
						else if (attackSoundINT == 2)
						{
							selectedAttack = chaseSound3;
						}
						attackSource.Stop();
						attackSource.clip = selectedAttack;
						attackSource.PlayOneShot(selectedAttack);
						soundCounter = 0;
					}
				}
				if (gameObject.tag == "zombnew")
				{
					GetComponent<Animation>()["walk"].speed = 2;
					GetComponent<Animation>().Play("walk");
				}
				if (gameObject.tag == "goblin")
				{
					spider2.GetComponent<Animation>()["run"].speed = 1;
					spider2.GetComponent<Animation>().Play("run");
				}
				if (gameObject.tag == "goblinRider")
				{
					spider2.GetComponent<Animation>()["run"].speed = 1;
					spider2.GetComponent<Animation>().Play("run");
				}
				// Turned back on after the attack branch disabled it.
				agent.enabled = true;
				if (range <= attackRange) {}
				else
				{
					RaycastHit aboveHit = new RaycastHit();
					// This branch only runs when range is above attackRange, so the destination is
					// set on every chase frame, followed by a downward snap onto the ground.
					agent.destination = player.position;
					if (Physics.Raycast(transform.position, -Vector3.up, out aboveHit))
					{
						transform.position = aboveHit.point;
					}
				}
				// The branch requires range to be at most chaseRange, so only a range of exactly
				// chaseRange gets here.
				if (range >= chaseRange)
				{
					if (gameObject.tag == "Zomb")
					GetComponent<Animation>().Play("idle", PlayMode.StopAll);
					if (gameObject.tag == "zombnew")
					GetComponent<Animation>().Play(PlayMode.StopAll);
					if (gameObject.tag == "goblin")
					spider2.GetComponent<Animation>().Play("idle", PlayMode.StopAll);
				}
			}
			else
			{
				if (gameObject.tag == "skeleton")
				{
					GetComponent<Animation>().Play("idle");
					GetComponent<Animation>()["idle"].speed = 2;
				}
				if (gameObject.tag == "spider")
				{
					spider2.GetComponent<Animation>().Play("idle");
					spider2.GetComponent<Animation>()["idle"].speed = 1;
				}
				if (gameObject.tag == "goblin")
				{
					spider2.GetComponent<Animation>().Play("idle");
					spider2.GetComponent<Animation>()["idle"].speed = 1;
				}
				if (gameObject.tag == "goblinRider")
				{
					spider2.GetComponent<Animation>().Play("idle");
					spider2.GetComponent<Animation>()["idle"].speed = 1;
				}
			}
		}
	}

	/// <summary>
	/// Called from the chase branch. The first call saves the position. A later call that finds the
	/// position changed saves the new one. When the position is exactly the saved one, every axis
	/// is within tolerance, so the enemy is moved by +1 x, +5 y and +10 z and both saved positions
	/// are cleared, which restarts the cycle.
	/// </summary>
	public void CheckStuck()
	{
		if (range <= chaseRange && range > attackRange)
		{
			CheckLocation();
			if (AIsavePos == Vector3.zero || AIpos != AIsavePos)
			{
				saveLocation();
			}
			else if ((AIpos.y <= AIsavePos.y + 5 && AIpos.y >= AIsavePos.y - 5) || (AIpos.x <= AIsavePos.x + 5 && AIpos.x >= AIsavePos.x - 5) || (AIpos.z <= AIsavePos.z + 2 && AIpos.z >= AIsavePos.z - 2))
			{
				// The three axes are shifted one at a time, each reading the position the previous
				// step wrote.
				Vector3 pos = transform.position;
				pos.x = (transform.position.x + 1);
				transform.position = pos;
				Vector3 posY = transform.position;
				posY.y = (transform.position.y + 5);
				transform.position = posY;
				Vector3 posZ = transform.position;
				posZ.z = (transform.position.z + 10);
				transform.position = posZ;
				AIpos = Vector3.zero;
				AIsavePos = Vector3.zero;
				stuckCounter = 0;
			}
		}
		// Runs on every call, so the next check comes stuckTime seconds later whatever the
		// outcome.
		stuckCounter = 0;
	}
}
