/*
 * Drives one hostile character each frame. It targets whichever is nearer, the player or the first
 * companion listed in RPGSettings, and faces it. Then, by integer distance, it casts a spell,
 * strikes in melee, chases over the NavMesh or idles. Start finds the player, settings, agent and
 * animation, snaps the body to the ground, and only then enables the NavMeshAgent with a random
 * speed and acceleration. While attacking it switches the agent off and the NavMeshObstacle on,
 * and the reverse while chasing. Damage goes through the target's _health.doDamage, and CheckStuck
 * runs every stuckTime seconds during a chase.
 */
using UnityEngine;
using UnityEngine.AI;

[System.Serializable]
public class AI3 : MonoBehaviour
{
    private CharacterController controller;

    /// <summary>
    /// These flags choose where the Animation comes from and which clip names are used. The warrior
    /// reads its Animation and combat from the first child object.
    /// </summary>
    public bool _SPIDER;
    public bool _HUMANWARRIOR;

    public combat _combat;

    public Transform player;

    public bool rangedAttack;
    public int rangeAttackDistance;
    public GameObject rangedProjectile;
    public Transform rangedSpawn;
    public GameObject[] spelleffects;

    /// <summary>
    /// Truncated distance to the current objToAttack, recomputed each Update. Every range test
    /// compares this integer, so 2.9 units counts as 2 and falls within attackRange.
    /// </summary>
    public int range;
    public int attackRange;
    public int chaseRange;

    /// <summary>
    /// Whole-unit bounds for the random agent speed; the constructor truncates 4.5 and 5.5 to 4 and
    /// 5.
    /// </summary>
    public int enemySpeedMin;
    public int enemySpeedMax;

    public int GameWave;

    public GameObject GameSettingsGO;

    /// <summary>
    /// Time.time at the last attack, truncated to whole seconds; every attack cooldown compares the
    /// current Time.time against it.
    /// </summary>
    public int lastShotFired;

    /// <summary>
    /// Seconds since the last CheckStuck. CheckStuck resets it, so the check repeats about every
    /// stuckTime seconds while chasing.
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

    //RANDOM AUDIOS
    public AudioClip attackSound1;
    public AudioClip attackSound2;
    public AudioClip attackSound3;
    public int attackSoundINT;

    public AudioClip chaseSound1;
    public AudioClip chaseSound2;
    public AudioClip chaseSound3;
    public int chaseSoundINT;

    public AudioClip selectedAttack;

    public float soundCounter = 10;

    public AudioClip chaseAttack;
    /// <summary>
    /// Seconds since the last attack sound. Starting at 10 with chaseTime at 10 lets the very first
    /// melee strike play a sound.
    /// </summary>
    public float chaseCounter = 10;

    public int loot_exp_min = 6;
    public int loot_exp_max = 10;

    public int loot_gold_min = 6;
    public int loot_gold_max = 10;

    public int soundTime = 10;
    public int chaseTime = 10;

    public Transform spider;
    public Animation AI_ANI;
    public Rigidbody AI_rBody;

    public NavMeshObstacle agentObstacle;

    public Transform spider2;

    public GameObject scorpAni;

    public bool scorpion;

    public GameObject humanBody;

    public NavMeshAgent agent;
    public RPGSettings SETTINGS;

    /// <summary>
    /// Position samples taken by CheckLocation and saveLocation; Vector3.zero in AIsavePos means no
    /// sample is held yet.
    /// </summary>
    public Vector3 AIpos;
    public Vector3 AIsavePos;

    public Transform target;
    public float enemyRange;
    public float playerRange;

    public GameObject objToAttack;

    public Transform pc_spawn;

    /// <summary>
    /// Sets defaults before Unity applies serialized Inspector values, which replace any of these
    /// that the prefab or scene stores.
    /// </summary>
    public AI3(){

        float enemySpeedMin_ = 4.5f;
        float enemySpeedMax_ = 5.5f;

        rangeAttackDistance = 15;

        attackRange = 2;
        chaseRange = 25;

        enemySpeedMin = (int)enemySpeedMin_;
        enemySpeedMax = (int)enemySpeedMax_;

        GameWave = 1;

        stuckTime= 3;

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

    // Use this for initialization
    public virtual void Start(){

        controller = GetComponent(typeof(CharacterController)) as CharacterController;
        // Start throws if no object is tagged Player or Settings, or if companionOBJ is empty,
        // because each result is dereferenced at once.
        player = GameObject.FindWithTag("Player").transform;

        attackSource = GetComponent(typeof(AudioSource)) as AudioSource;

        GameSettingsGO = GameObject.FindWithTag("Settings");
        SETTINGS = GameSettingsGO.GetComponent(typeof(RPGSettings)) as RPGSettings;

        agent = GetComponent<NavMeshAgent>();

        target = SETTINGS.companionOBJ[0].transform;

        // The Animation must be found before the clip setup below, which indexes AI_ANI by clip
        // name and needs that clip to exist.
        if(_SPIDER){
            AI_ANI = GetComponent<Animation>();
        }

        if(_HUMANWARRIOR){
            humanBody = transform.GetChild(0).gameObject;
            AI_ANI = humanBody.GetComponent<Animation>();
        }

        agentObstacle = GetComponent<NavMeshObstacle>();

        int soundRand = Random.Range(0,3);

        if(_HUMANWARRIOR){
            AI_ANI["running"].wrapMode = WrapMode.Loop;
            AI_ANI["running"].speed = 2;
        }

        if(_SPIDER){
            AI_ANI["Run"].wrapMode = WrapMode.Loop;
            AI_ANI["Run"].speed = 1;
        }

        GameWave = 1;

        // Gives each enemy its own spell reach from 10 to 29, replacing the constructor's 15.
        rangeAttackDistance = Random.Range(10,30);

        // Wave tiers raise the speed and damage bounds, and (int)2.5f adds 2. Wave 1 matches no
        // tier and keeps the defaults.
        if(GameWave <= 5 && GameWave >= 2){
            enemySpeedMin += 1;
            enemySpeedMax += 1;

            minEnemyDamage += 5;
            maxEnemyDamage += 5;

        }else if(GameWave <= 8 && GameWave >= 6){
            enemySpeedMin += 1;
            enemySpeedMax += (int)2.5f;

            minEnemyDamage += 5;
            maxEnemyDamage += 5;
        }else if(GameWave <= 12 && GameWave >= 9){
            enemySpeedMin += 1;
            enemySpeedMax += (int)2.5f;

            minEnemyDamage += 6;
            maxEnemyDamage += 6;

        }else if(GameWave <= 16 && GameWave >= 13){
            enemySpeedMin += 1;
            enemySpeedMax += 3;

            minEnemyDamage += 10;
            maxEnemyDamage += 10;
        }else if(GameWave >= 17){
            enemySpeedMin += 1;
            enemySpeedMax += 3;

            minEnemyDamage += 10;
            maxEnemyDamage += 10;

        }

        RaycastHit hit = new RaycastHit();
        // The body is first moved onto the point a downward ray hits, so the agent is enabled on a
        // surface. With no ground below, the agent is left as it was and no speed is set.
        if(Physics.Raycast(transform.position,-Vector3.up, out hit)){
                Debug.LogError("LOWERING ENEMY");
                transform.position = hit.point;
                agent.enabled = true;

            // The int overload excludes the max, so it is raised by one; the defaults of 4 and 5
            // give 4 or 5.
            agent.speed = Random.Range(enemySpeedMin,enemySpeedMax + 1);
            agent.acceleration = Random.Range(3,10);
        }

    }

    public virtual void CheckLocation(){
        AIpos = transform.position;
    }
    public virtual void saveLocation(){
        AIsavePos = transform.position;
    }

    /// <summary>
    /// Spawns the first spell effect as a child so it moves with the caster, plays Attack, and
    /// deals 2 to 6 damage with the defaults, since the int Random.Range excludes maxEnemyDamage.
    /// objToAttack must already be set by Update and must carry a _health.
    /// </summary>
    public virtual void spell01(){
        GameObject effect01 = (GameObject)Instantiate(spelleffects[0], transform.position, transform.rotation);
        effect01.transform.parent = transform;
        AI_ANI.Play("Attack", PlayMode.StopAll);
        enemyDamage = Random.Range(minEnemyDamage,maxEnemyDamage);
        ((_health)objToAttack.GetComponent(typeof(_health))).doDamage(enemyDamage);
    }

    /// <summary>
    /// Only turns toward the player and logs a direction, split at a range of 7.
    /// </summary>
    public virtual void jump(){
         transform.LookAt(player);
         if(range >= 7){
            Debug.LogError("SPIDER JUMP CLOSER");
         }else{
            Debug.LogError("SPIDER JUMP AWAY");
         }
    }

    /// <summary>
    /// Switches the agent off, then calls jump. The chase branch of Update turns the agent back on.
    /// </summary>
    public virtual void jumpsettings(){

         GetComponent<NavMeshAgent>().enabled = false;
         jump();

    }

    // Update is called once per frame
    public virtual void Update() {

        // All three counters add real seconds every frame, whichever branch runs below.
        stuckCounter += Time.deltaTime;

        soundCounter += Time.deltaTime;

        chaseCounter += Time.deltaTime;

        if(player != null){

            // If the companion target is gone, enemyRange keeps its previous value; the null check
            // in the chain below then sends the enemy at the player.
            if(target != null)
                enemyRange = Vector3.Distance(target.position,transform.position);

            playerRange = Vector3.Distance(player.position,transform.position);

            // Ties go to the companion, because the player is chosen only when strictly nearer.
            // This branch aims at the player's first child, so the Player object needs one.
            if(playerRange < enemyRange){
                range = (int)Vector3.Distance(player.position,transform.position);

                 transform.LookAt(player.GetChild(0));
                objToAttack = player.gameObject;
            }else if(target == null){

                   range = (int)Vector3.Distance(player.position,transform.position);
                transform.LookAt(player);

                objToAttack = player.gameObject;

            }else{
                range = (int)Vector3.Distance(target.position,transform.position);
                transform.LookAt(target);
                objToAttack = target.gameObject;
            }

            // Ranged attackers stop as soon as they are within rangeAttackDistance, trading the
            // agent for an obstacle so other agents steer around them. Random.Range(2,3) with ints
            // always returns 2, so a spell is cast about every 2 seconds.
            if(rangedAttack && range <= rangeAttackDistance){

                    agent.enabled = false;
                    agentObstacle.enabled = true;

                //turn off nav mesh
                //add obstacle collider to the gameobject
                if(Time.time > lastShotFired + Random.Range(2,3)){
                    lastShotFired = (int)Time.time;
                    spell01();
                }

            }else if(range <= attackRange){
                // In melee range the same swap from agent to obstacle holds the enemy still while
                // it strikes.
                agent.enabled = false;
                agentObstacle.enabled = true;

                     if(range >= 1000 || range <= -1000){

                        _health health = GetComponent(typeof(_health)) as _health;
                           health.health = -1;
                    }

                 // Warriors hand the swing to the child's combat coroutine, spaced by its meleeCD.
                 // This happens only when rangedAttack is off.
                 if(_HUMANWARRIOR){

                    if(rangedAttack == false){
                         if(Time.time > lastShotFired + humanBody.GetComponent<combat>().meleeCD){
                            StartCoroutine(humanBody.GetComponent<combat>().meleeAttack());
                            lastShotFired = (int)Time.time;
                         }
                    }


                 }else{

                    // Other types strike every attackTime seconds. A sound, and for spiders the
                    // Attack clip, plays only once chaseCounter reaches chaseTime. With the
                    // defaults, hits land every 2 seconds but a sound plays at most every 10.
                    if(Time.time > lastShotFired + attackTime){

                        if(chaseCounter >= chaseTime){
                         // Range(0,3) yields 0 to 2, so one of the three clips is always assigned.
                         chaseSoundINT = Random.Range(0,3);
                         if(chaseSoundINT == 0) chaseAttack = attackSound1;
                         if(chaseSoundINT == 1) chaseAttack = attackSound2;
                         if(chaseSoundINT == 2) chaseAttack = attackSound3;

                         if(_SPIDER){
                            AI_ANI["Attack"].speed = 1;
                            AI_ANI.Play("Attack", PlayMode.StopAll);
                         }

                         attackSource.Stop();
                         attackSource.clip = chaseAttack;
                         attackSource.PlayOneShot(chaseAttack);

                         chaseCounter = 0;
                     }

                        lastShotFired = (int)Time.time;
                        if(rangedAttack == false){

                            enemyDamage = Random.Range(minEnemyDamage,maxEnemyDamage);
                            ((_health)objToAttack.GetComponent(typeof(_health))).doDamage(enemyDamage);

                         if(_HUMANWARRIOR)
                           StartCoroutine(humanBody.GetComponent<combat>().meleeAttack());
                        }
                    }
                 }
            }else if(range <= chaseRange && range > attackRange){

                    // Chasing covers ranges above attackRange up to and including chaseRange.
                    // CheckStuck runs once stuckCounter reaches stuckTime and resets that counter
                    // itself.
                    if(stuckCounter >= stuckTime)
                        CheckStuck();

                 // Reverses the attack-state swap so the enemy can move again.
                 agentObstacle.enabled = false;
                agent.enabled = true;

                    if(_SPIDER)
                        AI_ANI.Play("Run", PlayMode.StopAll);

                    if(_HUMANWARRIOR)
                        AI_ANI.Play("running", PlayMode.StopAll);

                    // The destination is refreshed every frame to the target's current position.
                    if(range >= attackRange)
                        agent.destination = objToAttack.transform.position;


             }

                // This test is outside the chain above, so at a range of exactly 25 both the chase
                // and this block run, and the idle clip, played last, replaces the run clip.
                if(range >= chaseRange){
                    if(_SPIDER)
                        AI_ANI.Play("Idle", PlayMode.StopAll);

                    if(_HUMANWARRIOR)
                        AI_ANI.Play("idle", PlayMode.StopAll);
                }

        }

	}

    /// <summary>
    /// Compares positions taken about stuckTime seconds apart. The first call, or any call after
    /// the body moved, only stores the current position. If the body has not moved since the stored
    /// sample, a downward ray drops it onto the ground and the agent is enabled again. Both samples
    /// are then cleared so the next call starts over. Outside the chase band nothing is sampled,
    /// but the counter is still reset.
    /// </summary>
    public virtual void CheckStuck(){
        if(range <= chaseRange && range > attackRange){
            CheckLocation();

            if(AIsavePos == Vector3.zero || AIpos != AIsavePos){
                saveLocation();
             }else if((AIpos.y <= AIsavePos.y + 5 && AIpos.y >= AIsavePos.y - 5) || (AIpos.x <= AIsavePos.x + 5 && AIpos.x >= AIsavePos.x - 5) || (AIpos.z <= AIsavePos.z + 2 && AIpos.z >= AIsavePos.z - 2)){

                RaycastHit hit = new RaycastHit();
                      if(Physics.Raycast(transform.position,-Vector3.up, out hit)){
                          transform.position = hit.point;

                          agent.enabled = true;
                     }

                AIpos = Vector3.zero;
                AIsavePos = Vector3.zero;
                stuckCounter = 0;
            }

        }

        stuckCounter = 0;

    }
}
