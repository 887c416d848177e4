/*
 * Controls an allied character that follows the player and fights nearby AI3 enemies. Each Update
 * measures the integer distance to the player; at chaseRange or beyond, the companion idles.
 * Between followRange and chaseRange it either runs back to the player, once farther than
 * playerProximityEnd, or, when close, looks for the nearest AI3 through findTarget and chases or
 * strikes it. The runToPlayer flag keeps the run-back going until the player is within 4 units,
 * when the agent stops and the combatLoop clip plays. Start mirrors AI3's setup, plays one chase
 * sound, and snaps to the ground before enabling the agent.
 */
using UnityEngine;
using UnityEngine.AI;

[System.Serializable]
public class AIcompanion : MonoBehaviour
{
    private CharacterController controller;

    public bool _SPIDER;
    public bool _HUMANWARRIOR;

    public combat _combat;

    public Transform player;

    public bool rangedAttack;
    public int rangeAttackDistance;
    public GameObject rangedProjectile;
    public Transform rangedSpawn;
    public GameObject[] spelleffects;

    public int range;
    public int attackRange;
    public int chaseRange;

    public int enemySpeedMin;
    public int enemySpeedMax;

    public int GameWave;

    public GameObject GameSettingsGO;

    public int lastShotFired;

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

    public GameObject[] targets;
    public Transform target;

    public UnityScript.Lang.Array civTargets = new UnityScript.Lang.Array();
    public bool searchedForTargets;
    /// <summary>
    /// Time.time at which findTarget may scan again; each scan pushes it 3 seconds ahead.
    /// </summary>
    public float nextSearch;

    public Vector3 AIpos;
    public Vector3 AIsavePos;

    /// <summary>
    /// With the defaults, ranges 7 to 14 count as close and 15 to 24 trigger a run back. At 25 or
    /// more the companion idles. Below 7 the only reaction is the stop under 4 that ends a
    /// run-back.
    /// </summary>
    public int followRange = 7;
    public float playerProximityStart = 2;
    public float playerProximityEnd = 15;

    public bool closeToPlayer;
    public bool runToPlayer;

    /// <summary>
    /// Integer distance to target, set by a findTarget hit and refreshed each Update while the
    /// target exists.
    /// </summary>
    public int enemyRange;

    public Transform pc_spawn;

    /// <summary>
    /// Same defaults as AI3; serialized Inspector values replace them.
    /// </summary>
    public AIcompanion(){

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

    /// <summary>
    /// Scans only when no target is held, and at most once every 3 seconds. Among colliders in the
    /// sphere, only those with an AI3 component count. nearestDistance starts at radius, so the
    /// nearest one strictly inside the radius wins. An enemy with several colliders is measured
    /// from each collider's transform. Finding none leaves target null until the next allowed scan.
    /// </summary>
    public virtual void findTarget(Vector3 center, float radius){

        if(Time.time >= nextSearch && target == null){
            Debug.LogError("SEARCHING FOR TARGET");
        nextSearch = Time.time + 3;

            Collider[] hitColliders = Physics.OverlapSphere(center, radius);
				float currentDistance = 0;
				float nearestDistance = radius;
				Transform nearestTarget = null;
				for (int i = 0; i < hitColliders.Length; i++) {
                    if(hitColliders[i].gameObject.GetComponent<AI3>()){

						currentDistance = Vector3.Distance(hitColliders[i].transform.position, transform.position);
						if (currentDistance < nearestDistance) {
							nearestDistance = currentDistance;
							nearestTarget = hitColliders[i].transform;
						}
					}

				}

                if (nearestTarget != null) {
					target = nearestTarget;
					enemyRange = (int)nearestDistance;
					nearestTarget = null;
				}
        }

        // Plays on every call, whether or not a scan ran, so the companion shows its combat stance
        // while it waits in place.
        AI_ANI.Play("combatLoop", PlayMode.StopAll);
        new WaitForSeconds(AI_ANI["combatLoop"].length);
    }

    public virtual void Start(){

        controller = GetComponent(typeof(CharacterController)) as CharacterController;
        // As in AI3, Start throws if nothing is tagged Player.
        player = GameObject.FindWithTag("Player").transform;

        attackSource = GetComponent(typeof(AudioSource)) as AudioSource;

        GameSettingsGO = GameObject.FindWithTag("Settings");

        agent = GetComponent<NavMeshAgent>();
        agentObstacle = GetComponent<NavMeshObstacle>();




        int soundRand = Random.Range(0,3);
        // Warriors take their Animation from the first child and spiders from this object. The
        // clip setup needs the named clip to exist.
        if(_HUMANWARRIOR){
            humanBody = transform.GetChild(0).gameObject;
            AI_ANI = humanBody.GetComponent<Animation>();
            AI_ANI["running"].wrapMode = WrapMode.Loop;
            AI_ANI["running"].speed = 2;

        }

        if(_SPIDER){
            AI_ANI = GetComponent<Animation>();

            AI_ANI["Run"].wrapMode = WrapMode.Loop;
            AI_ANI["Run"].speed = 1;

        }

        // soundRand is 0 to 2, so one chase clip is always chosen and played once on spawn.
        if(soundRand == 0) chaseAttack = chaseSound1;
        if(soundRand == 1) chaseAttack = chaseSound2;
        if(soundRand == 2) chaseAttack = chaseSound3;

        attackSource.Stop();
        attackSource.clip = chaseAttack;
        attackSource.PlayOneShot(chaseAttack);



        GameWave = 1;

        rangeAttackDistance = Random.Range(10,30);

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
        // The agent is enabled only after the body is snapped onto ground found by a downward ray.
        // With the defaults this gives speed 4 or 5 and acceleration 3 to 9.
        if(Physics.Raycast(transform.position,-Vector3.up, out hit)){
                transform.position = hit.point;
                agent.enabled = true;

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

    public virtual void spell01(){

    }

    public virtual void jump(){
         transform.LookAt(player);
         if(range >= 7){
            Debug.LogError("SPIDER JUMP CLOSER");
         }else{
            Debug.LogError("SPIDER JUMP AWAY");
         }
    }

    public virtual void jumpsettings(){

         GetComponent<NavMeshAgent>().enabled = false;
         jump();

    }

    // Update is called once per frame
    public virtual void Update() {
        stuckCounter += Time.deltaTime;

        soundCounter += Time.deltaTime;

        chaseCounter += Time.deltaTime;

        // Updated before the player logic, so the attack check below uses this frame's distance to
        // the enemy.
        if(target != null) enemyRange = (int)Vector3.Distance(target.position,transform.position);

        if(player != null){

             range = (int)Vector3.Distance(player.position,transform.position);
            ///LOGIC TO ALLOW COMPANION TO FOLLOW THE PLAYER
            if(runToPlayer && range < 4){
                runToPlayer = false;
                agent.enabled = false;
                 AI_ANI.Play("combatLoop", PlayMode.StopAll);
            }

            if(range < playerProximityEnd){
                closeToPlayer = true;
            }else{closeToPlayer = false;}

            if(range >= chaseRange){

                if(_SPIDER)
                        AI_ANI.Play("Idle", PlayMode.StopAll);

                if(_HUMANWARRIOR)
                        AI_ANI.Play("idle", PlayMode.StopAll);

            }else if(range >= followRange && range <= chaseRange){
                // Too far from the player: the companion drops any enemy, heads for the player's
                // current position and sets runToPlayer. For example, range 20 sets the flag, at
                // range 10 the companion still runs, and at 3 it stops.
                if(closeToPlayer == false){
                        target = null;
                        agent.enabled = true;
                        agent.destination = player.position;
                        AI_ANI.Play(_SPIDER ? "Run" : "running", PlayMode.StopAll);
                        runToPlayer = true;
                    }

                    if(closeToPlayer){
                        if(runToPlayer){
                            agent.enabled = true;
                            agent.destination = player.position;
                            AI_ANI.Play(_SPIDER ? "Run" : "running", PlayMode.StopAll);
                        }else{

                            // With runToPlayer clear and no target, the companion stands still and
                            // scans a 10-unit sphere around itself; findTarget limits how often
                            // the scan runs.
                            if(target == null){
                                agent.enabled = false;
                                findTarget(transform.position, 10);
                            }


                                 // Attacking and pursuing use enemyRange, which a fresh findTarget
                                 // hit sets this frame and the top of Update refreshes in later
                                 // frames.
                                 if(target != null)
                                    if(enemyRange <= attackRange){
                                        transform.LookAt(target);
                                        // This starts a new coroutine every frame while in range;
                                        // humanBody is set only for the warrior type, so a spider bites
                                        // through _health once per attackTime.
                                        if(_HUMANWARRIOR)
                                            StartCoroutine(humanBody.GetComponent<combat>().meleeAttack());
                                        else if(Time.time > lastShotFired + attackTime){
                                            lastShotFired = (int)Time.time;
                                            AI_ANI.Play("Attack", PlayMode.StopAll);
                                            ((_health)target.GetComponent(typeof(_health))).doDamage(Random.Range(minEnemyDamage,maxEnemyDamage));
                                        }


                                    }else if(target != null && enemyRange > attackRange){
                                            // Pursues the enemy while it is beyond attackRange,
                                            // moving the destination with it every frame.
                                            agent.enabled = true;
                                            agent.destination = target.position;

                                                AI_ANI.Play(_SPIDER ? "Run" : "running", PlayMode.StopAll);


                                }

                        }



                    }
            }

        }
    }

    /// <summary>
    /// Uses the same stuck test as AI3. It stores a sample when none is held or the body has moved,
    /// and otherwise drops the body to the ground and enables the agent again. Here range is the
    /// distance to the player.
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
