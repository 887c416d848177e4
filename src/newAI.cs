/*
 * Controls one enemy through a NavMesh agent. Start finds the player, the Settings object and its
 * own components, scales speed and damage by the wave read from masterSpawnScript, and drops the
 * enemy onto the ground below. On each physics step FixedUpdate measures the distance to the
 * player and picks ranged attack, melee attack, chase or idle. It chooses animations by the
 * GameObject's tag and spaces attacks with lastShotFired. Update only advances timers that
 * FixedUpdate checks. During a chase, CheckStuck compares the current and saved positions and
 * moves an enemy that has not moved to the gameSettings spawn point.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using Random = System.Random;


[Serializable]
public class newAI : MonoBehaviour
{
    private CharacterController controller;
    public Transform player;
    public bool rangedAttack;
    public int rangeAttackDistance;
    public GameObject rangedProjectile;
    public Transform rangedSpawn;
    public GameObject[] spelleffects;
    /// <summary>
    /// Distance to the player, truncated to whole units in FixedUpdate and read by jump and
    /// CheckStuck.
    /// </summary>
    public int range;
    public int attackRange;
    public int chaseRange;
    public int enemySpeedMin;
    public int enemySpeedMax;
    public int GameWave;
    public GameObject GameSettingsGO;
    /// <summary>
    /// Time.time of the last attack, truncated to whole seconds and shared by the ranged and melee
    /// cooldowns.
    /// </summary>
    public int lastShotFired;
    /// <summary>
    /// Seconds since the last stuck check. CheckStuck runs once this reaches stuckTime and resets
    /// it.
    /// </summary>
    public float stuckCounter;
    public float stuckTime;
    public int attackTime;
    public bool isStuck;
    public int enemyDamage;
    public int minEnemyDamage;
    public int maxEnemyDamage;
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
    /// Starts equal to soundTime (10), so the first chase sound plays on the first chase step
    /// without waiting. chaseCounter does the same for the first melee sound.
    /// </summary>
    public float soundCounter;
    public AudioClip chaseAttack;
    public float chaseCounter;
    public int loot_exp_min;
    public int loot_exp_max;
    public int loot_gold_min;
    public int loot_gold_max;
    public int soundTime;
    public int chaseTime;
    public Transform spider;
    public Animation AI_ANI;
    public Rigidbody AI_rBody;
    public NavMeshObstacle agentObstacle;
    public Transform spider2;
    public GameObject scorpAni;
    public bool scorpion;
    public NavMeshAgent agent;
    /// <summary>
    /// Position at the current stuck check. AIsavePos holds the position from the previous check,
    /// and Vector3.zero there means nothing is saved yet.
    /// </summary>
    public Vector3 AIpos;
    public Vector3 AIsavePos;
    public Transform pc_spawn;

    public newAI()
    {
        // The float literals are truncated to 4 and 5 when stored in the int fields.
        var enemySpeedMin_ = 4.5f;
        var enemySpeedMax_ = 5.5f;

        rangeAttackDistance = 15;
        attackRange = 2;
        chaseRange = 25;
        enemySpeedMin = (int)enemySpeedMin_;
        enemySpeedMax = (int)enemySpeedMax_;
        GameWave = 1;
        stuckTime = 3;
        attackTime = 2;
        enemyDamage = 10;
        minEnemyDamage = 2;
        maxEnemyDamage = 7;
        soundCounter = 10;
        chaseCounter = 10;
        loot_exp_min = 6;
        loot_exp_max = 10;
        loot_gold_min = 6;
        loot_gold_max = 10;
        soundTime = 10;
        chaseTime = 10;
    }

    public virtual void Start()
    {
        controller = (CharacterController)GetComponent(typeof(CharacterController));
        // The scene needs objects tagged Player and Settings. FindWithTag returns null otherwise,
        // and the member accesses that follow throw.
        player = GameObject.FindWithTag("Player").transform;
        attackSource = (AudioSource)GetComponent(typeof(AudioSource));
        GameSettingsGO = GameObject.FindWithTag("Settings");
        agent = GetComponent<NavMeshAgent>();
        AI_ANI = GetComponent<Animation>();
        AI_rBody = GetComponent<Rigidbody>();
        agentObstacle = GetComponent<NavMeshObstacle>();


        // Range(0, 3) returns 0, 1 or 2, so one of the three chase clips is always chosen.
        var soundRand = UnityEngine.Random.Range(0, 3);
        switch (soundRand)
        {
            case 0:
                chaseAttack = chaseSound1;
                break;
            case 1:
                chaseAttack = chaseSound2;
                break;
            case 2:
                chaseAttack = chaseSound3;
                break;
            default:
                break;
        }

        attackSource.Stop();
        attackSource.clip = chaseAttack;
        attackSource.PlayOneShot(chaseAttack);
        GameWave = ((masterSpawnScript)GameSettingsGO.GetComponent(typeof(masterSpawnScript))).waveNumber;
        // Replaces the constructor's 15 with a whole number from 10 to 29.
        rangeAttackDistance = UnityEngine.Random.Range(10, 30);


        // Scales by wave, and wave 1 or lower changes nothing. For waves 2 to 5 the speed bounds
        // go from 4 and 5 to 5 and 6, and the damage bounds from 2 and 7 to 7 and 12.
        if (GameWave <= 5 && GameWave >= 2)
        {
            enemySpeedMin++;
            enemySpeedMax++;
            minEnemyDamage += 5;
            maxEnemyDamage += 5;
        }
        else if (GameWave <= 8 && GameWave >= 6)
        {
            enemySpeedMin++;
            // 5 plus 2.5 is truncated to 7, so waves 6 to 12 give speed bounds of 5 and 7. From
            // wave 13 the bounds become 5 and 8.
            enemySpeedMax = (int)(enemySpeedMax + (3 - 0.5f));
            minEnemyDamage += 5;
            maxEnemyDamage += 5;
        }
        else if (GameWave <= 12 && GameWave >= 9)
        {
            enemySpeedMin++;
            enemySpeedMax = (int)(enemySpeedMax + (3 - 0.5f));
            minEnemyDamage += 6;
            maxEnemyDamage += 6;
        }
        else if (GameWave <= 16 && GameWave >= 13)
        {
            enemySpeedMin++;
            enemySpeedMax = enemySpeedMax + 3;
            minEnemyDamage += 10;
            maxEnemyDamage += 10;
        }
        else if (GameWave >= 17)
        {
            enemySpeedMin++;
            enemySpeedMax = enemySpeedMax + 3;
            minEnemyDamage += 10;
            maxEnemyDamage += 10;
        }

        // spider is the transform holding the model, and spider2 is its named child. The goblin
        // tags play their attack clips on spider2's Animation.
        if (gameObject.tag == "Enemy")
        {
            spider = transform;
            spider2 = spider.FindChild("Enemy");
        }
        else if (gameObject.tag == "goblin")
        {
            spider = transform.FindChild("enemy");
            spider2 = spider.FindChild("goblin");
        }
        else if (gameObject.tag == "goblinRider")
        {
            spider = transform.FindChild("enemy");
            spider2 = spider.FindChild("goblinRider");
        }

        var hit = new RaycastHit();
        // Snaps the enemy to the first surface below it before enabling the agent. With no hit,
        // the agent is left as it was. The int Range excludes its maximum, so wave 1 bounds of 4
        // and 5 give a speed of 4, and acceleration falls between 3 and 9.
        if (UnityEngine.Physics.Raycast(transform.position, -Vector3.up, out hit))
        {
            transform.position = hit.point;
            agent.enabled = true;
            agent.speed = UnityEngine.Random.Range(enemySpeedMin, enemySpeedMax);
            agent.acceleration = UnityEngine.Random.Range(3, 10);
        }
    }

    public virtual void CheckLocation()
    {
        AIpos = transform.position;
    }

    public virtual void saveLocation()
    {
        AIsavePos = transform.position;
    }

    /// <summary>
    /// Ranged attack coroutine. It spawns spell effect 0 as a child of this enemy, plays the tag's
    /// attack clip, and fires rangedProjectile from rangedSpawn with damage from minEnemyDamage up
    /// to maxEnemyDamage minus one. The closing waits only delay the end of the coroutine, because
    /// FixedUpdate's cooldown is what spaces the shots.
    /// </summary>
    public virtual System.Collections.IEnumerator spell01()
    {
        var effect01 = (GameObject)Instantiate(spelleffects[0], transform.position, transform.rotation);
        // Parenting makes the effect follow the enemy. For Zomb and Spider, the effect's destroy1
        // time is set to the attack clip length truncated to whole seconds.
        effect01.transform.parent = transform;
        if (gameObject.tag == "Zomb")
        {
            ((destroy1)effect01.GetComponent(typeof(destroy1))).time = (int)AI_ANI["headbutt"].length;
            AI_ANI.Play("headbutt", PlayMode.StopAll);
            AI_ANI["headbutt"].speed = 1;
        }

        if (gameObject.tag == "Spider")
        {
            ((destroy1)effect01.GetComponent(typeof(destroy1))).time = (int)AI_ANI["Attack"].length;
            AI_ANI.Play("Attack", PlayMode.StopAll);
            AI_ANI["Attack"].speed = 1;
        }

        var RProjectile = (GameObject)Instantiate(rangedProjectile, rangedSpawn.position, rangedSpawn.rotation);
        ((bulletTrace)RProjectile.GetComponent(typeof(bulletTrace))).rangedDamage =
            UnityEngine.Random.Range(minEnemyDamage, maxEnemyDamage);


        if (gameObject.tag == "Zomb")
        {
            yield return new WaitForSeconds(AI_ANI["headbutt"].length);
        }

        if (gameObject.tag == "Spider")
        {
            // Spider: jumpsettings disables the agent, then the spider returns to idle and waits 1
            // or 2 seconds.
            jumpsettings();
            AI_ANI.Play("Idle", PlayMode.StopAll);
            yield return new WaitForSeconds(UnityEngine.Random.Range(1, 3));
        }
    }

    /// <summary>
    /// Only turns toward the player and logs a direction chosen by range, where 7 or more means
    /// closer.
    /// </summary>
    public virtual void jump()
    {
        transform.LookAt(player);
        if (range >= 7)
            Debug.LogError("SPIDER JUMP CLOSER");
        else
            Debug.LogError("SPIDER JUMP AWAY");
    }

    public virtual void jumpsettings()
    {
        ((NavMeshAgent)GetComponent(typeof(NavMeshAgent))).enabled = false;
        jump();
    }

    public virtual void Update()
    {
        // Timers advance by frame time here and are compared and reset in FixedUpdate and
        // CheckStuck.
        stuckCounter += Time.deltaTime;
        soundCounter += Time.deltaTime;
        chaseCounter += Time.deltaTime;
    }

    public virtual void FixedUpdate()
    {
        if (player != null)
        {
            // The distance is truncated, so 2.9 counts as 2 and falls in melee range with
            // attackRange 2.
            range = (int)UnityEngine.Vector3.Distance(player.position, transform.position);
            // Checked first, so a ranged enemy within rangeAttackDistance, which is at least 10
            // after Start, never reaches the melee branch. Turning the agent off and the obstacle
            // on keeps the enemy still while other agents path around it.
            if (rangedAttack && range <= rangeAttackDistance)
            {
                agent.enabled = false;
                agentObstacle.enabled = true;
                transform.LookAt(player);

                if (gameObject.tag == "Zomb")
                {
                    if (Time.time > lastShotFired + AI_ANI["headbutt"].length)
                    {
                        lastShotFired = (int)Time.time;
                        StartCoroutine(spell01());
                    }
                }
                else if (gameObject.tag == "Spider")
                {
                    // Range(2, 3) is always 2. Because lastShotFired is truncated, a shot at 12.7
                    // s allows the next one after 14.0 s, which is 1.3 s later.
                    if (Time.time > lastShotFired + UnityEngine.Random.Range(2, 3))
                    {
                        lastShotFired = (int)Time.time;
                        StartCoroutine(spell01());
                    }
                }
            }
            else if (range <= attackRange)
            {
                // Melee uses the same stop-and-face steps, then attacks once every attackTime
                // seconds.
                agent.enabled = false;
                agentObstacle.enabled = true;
                transform.LookAt(player);
                if (Time.time > lastShotFired + attackTime)
                {
                    if (gameObject.tag == "scorpion")
                    {
                        int attackRand;
                        attackRand = UnityEngine.Random.Range(0, 4);
                        switch (attackRand)
                        {
                            case 0:
                                scorpAni.GetComponent<Animation>().Play("big attack", PlayMode.StopAll);
                                scorpAni.GetComponent<Animation>()["big attack"].speed = 1;
                                break;
                            case 1:
                                scorpAni.GetComponent<Animation>().Play("attack01", PlayMode.StopAll);
                                scorpAni.GetComponent<Animation>()["attack01"].speed = 1;
                                break;
                            case 2:
                                scorpAni.GetComponent<Animation>().Play("attack02", PlayMode.StopAll);
                                scorpAni.GetComponent<Animation>()["attack02"].speed = 1;
                                break;
                            case 3:
                                scorpAni.GetComponent<Animation>().Play("short attack", PlayMode.StopAll);
                                scorpAni.GetComponent<Animation>()["short attack"].speed = 1;
                                break;
                            default:
                                scorpAni.GetComponent<Animation>().Play("big attack", PlayMode.StopAll);
                                scorpAni.GetComponent<Animation>()["big attack"].speed = 1;
                                break;
                        }
                    }

                    if (gameObject.tag == "Zomb")
                    {
                        int attackRand;
                        // Rolls 0 to 3. A roll of 0 plays attack and 1 to 3 play headbutt, so
                        // headbutt is three times as likely; both play at double speed.
                        attackRand = UnityEngine.Random.Range(0, 4);
                        switch (attackRand)
                        {
                            case 0:
                                AI_ANI.Play("attack", PlayMode.StopAll);
                                AI_ANI["attack"].speed = 2;
                                break;
                            case 1:
                                AI_ANI.Play("headbutt", PlayMode.StopAll);
                                AI_ANI["headbutt"].speed = 2;
                                break;
                            case 2:
                                AI_ANI.Play("headbutt", PlayMode.StopAll);
                                AI_ANI["headbutt"].speed = 2;
                                break;
                            case 3:
                                AI_ANI.Play("headbutt", PlayMode.StopAll);
                                AI_ANI["headbutt"].speed = 2;
                                break;
                            default:
                                break;
                        }
                    }

                    if (gameObject.tag == "zombnew")
                    {
                        // These tags are checked after the scorpion and Zomb rolls, and each plays
                        // one fixed clip.
                        AI_ANI.Play("attack");
                        AI_ANI["attack"].speed = 1;
                    }
                    else if (gameObject.tag == "goblin")
                    {
                        spider2.GetComponent<Animation>().Play("attack1");
                        spider2.GetComponent<Animation>()["attack1"].speed = 1;
                    }
                    else if (gameObject.tag == "goblinRider")
                    {
                        spider2.GetComponent<Animation>().Play("attack2");
                        spider2.GetComponent<Animation>()["attack2"].speed = 1;
                    }
                    else if (gameObject.tag == "Skeleton" || gameObject.tag == "skeletonDark")
                    {
                        AI_ANI.Play("attack");
                        AI_ANI["attack"].speed = 1;
                    }

                    if (chaseCounter >= chaseTime)
                    {
                        // A roll of 3 falls to the default case and leaves chaseAttack unchanged.
                        // The previous clip, at first the chase clip chosen in Start, then plays
                        // again.
                        chaseSoundINT = UnityEngine.Random.Range(0, 4);
                        switch (chaseSoundINT)
                        {
                            case 0:
                                chaseAttack = attackSound1;
                                break;
                            case 1:
                                chaseAttack = attackSound2;
                                break;
                            case 2:
                                chaseAttack = attackSound3;
                                break;
                            default:
                                break;
                        }

                        attackSource.Stop();
                        attackSource.clip = chaseAttack;
                        attackSource.PlayOneShot(chaseAttack);
                        chaseCounter = 0;
                    }

                    // Starts the cooldown and subtracts the fixed enemyDamage (10 by default) from
                    // bu on the player's health component. The wave-scaled min and max damage
                    // apply only to projectiles.
                    lastShotFired = (int)Time.time;
                    if (!rangedAttack)
                        ((health)player.GetComponent(typeof(health))).bu =
                            ((health)player.GetComponent(typeof(health))).bu - enemyDamage;
                }
            }
            else if (range <= chaseRange && range > attackRange)
            {
                // With the defaults, the chase covers whole ranges from 3 to 25. A stuck check
                // runs at most once every stuckTime seconds.
                if (stuckCounter >= stuckTime)
                    CheckStuck();
                // The obstacle is turned off before the agent is turned back on, because an agent
                // and an obstacle should not be active on one object together.
                agentObstacle.enabled = false;

                // Each tag plays its run or walk clip, with Zomb and zombnew at double speed.
                if (gameObject.tag == "Spider")
                {
                    AI_ANI["Run"].speed = 1;
                    AI_ANI.Play("Run", PlayMode.StopAll);
                }

                if (gameObject.tag == "scorpion")
                {
                    scorpAni.GetComponent<Animation>()["walk"].speed = 1;
                    scorpAni.GetComponent<Animation>().Play("walk", PlayMode.StopAll);
                }

                if (gameObject.tag == "Zomb")
                {
                    AI_ANI["RunninInPlace"].speed = 2;
                    AI_ANI.Play("RunninInPlace", PlayMode.StopAll);
                }

                if (gameObject.tag == "zombnew")
                {
                    AI_ANI["walk"].speed = 2;
                    AI_ANI.Play("walk");
                }

                if (gameObject.tag == "Skeleton")
                {
                    AI_ANI["run"].speed = 1;
                    AI_ANI.Play("run");
                }

                if (gameObject.tag == "skeletonDark")
                {
                    AI_ANI["run"].speed = 1;
                    AI_ANI.Play("run");
                }

                if (soundCounter >= soundTime)
                {
                    // Uses the same roll as the melee sound: a 3 keeps the last selectedAttack.
                    attackSoundINT = UnityEngine.Random.Range(0, 4);
                    switch (attackSoundINT)
                    {
                        case 0:
                            selectedAttack = chaseSound1;
                            break;
                        case 1:
                            selectedAttack = chaseSound2;
                            break;
                        case 2:
                            selectedAttack = chaseSound3;
                            break;
                        default:
                            break;
                    }

                    attackSource.Stop();
                    attackSource.clip = selectedAttack;
                    attackSource.PlayOneShot(selectedAttack);
                    soundCounter = 0;
                }

                // Re-enabled on every chase step because the attack branches and jumpsettings turn
                // it off.
                agent.enabled = true;

                if (range >= attackRange)
                    agent.destination = player.position;
            }

            // A separate check, not part of the chain above. At a range of exactly 25, the chase
            // steps run first and then this idle animation replaces the run. The agent is not
            // touched here, so it keeps its last destination.
            if (range >= chaseRange)
            {
                if (gameObject.tag == "Spider")
                    AI_ANI.Play("Idle", PlayMode.StopAll);
                if (gameObject.tag == "Zomb")
                    AI_ANI.Play("idle", PlayMode.StopAll);
                if (gameObject.tag == "scorpion")
                    scorpAni.GetComponent<Animation>().Play("idle", PlayMode.StopAll);
                if (gameObject.tag == "zombnew")
                {
                    // Plays the default clip and slows walk to a quarter speed.
                    AI_ANI.Play(PlayMode.StopAll);
                    AI_ANI["walk"].speed = 0.25f;
                }
            }
        }
    }

    /// <summary>
    /// Runs every stuckTime seconds during a chase. The first call saves the position. If the next
    /// call finds the same position, the enemy has not moved in that interval and is relocated.
    /// </summary>
    public virtual void CheckStuck()
    {
        if (range <= chaseRange && range > attackRange)
        {
            CheckLocation();
            // Vector3.zero marks that no position is saved. Any movement since the save just
            // records the new position, and Unity's Vector3 equality treats tiny differences as
            // equal.
            if (AIsavePos == Vector3.zero || AIpos != AIsavePos)
                saveLocation();
            else if ((AIpos.y <= AIsavePos.y + 5 && AIpos.y >= AIsavePos.y - 5) ||
                     (AIpos.x <= AIsavePos.x + 5 && AIpos.x >= AIsavePos.x - 5) ||
                     (AIpos.z <= AIsavePos.z + 2 && AIpos.z >= AIsavePos.z - 2))
            {
                // Reached only when the two positions are equal, so the axis tests above all pass.
                // The enemy moves to the spawn point and is dropped onto the ground. Both
                // positions are then cleared so the next check starts over.
                transform.position = ((gameSettings)GameSettingsGO.GetComponent(typeof(gameSettings))).pc_spawn.transform
                    .position;
                var hit = new RaycastHit();
                if (UnityEngine.Physics.Raycast(transform.position, -Vector3.up, out hit))
                {
                    transform.position = hit.point;
                    agent.enabled = true;
                }

                AIpos = Vector3.zero;
                AIsavePos = Vector3.zero;
                stuckCounter = 0;
            }
        }

        // Reset even when no relocation happens, so the next check is stuckTime seconds away.
        stuckCounter = 0;
    }

    public virtual void Main()
    {
    }
}
