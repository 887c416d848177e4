/*
 * Tracks hit points for the player and for enemies, and handles death. doDamage subtracts, plays a
 * hit sound and updates the optional floating TextMesh label. At zero or below it restores and
 * teleports the player, or for an enemy spawns a ragdoll and, if a spawner made it, updates that
 * spawner's counters and destroys the object. Update catches health that other code has set
 * directly and runs the same death path once.
 */
using UnityEngine;

[System.Serializable]
public class _health : MonoBehaviour
{
    public int health = 25;
    public int maxHealth = 25;
    public bool isPlayer;

    public GameObject healthOBJ;

    public GameObject player;

    public Camera cam;

    public Transform ringSpawn;

    public GameObject defaultRing;

    public GameObject ragDoll;

    public int faction;

    public bool isEnemy;
    public bool wasSpawned;
    public rpg3Spawns spawnedFrom;

    public Transform playerSpawn;

    public bool boss;

    public AudioClip hitAudioClip;

    public AudioSource aSource;

    public GameObject animato;

    public bool dead;

    public _health() {
        this.health = 25;
        maxHealth = 25;

    }
    // Use this for initialization
    public virtual void Awake(){
        // Awake resets health to maxHealth, so any serialized health value is replaced. animato
        // must be set, because doDamage plays hits through its AudioSource.
        this.health = maxHealth;

        aSource = animato.GetComponent<AudioSource>();

        if(ringSpawn != null) defaultRing = ringSpawn.GetChild(0).gameObject;

        if(healthOBJ != null){
            healthOBJ.SetActive(false);
            (healthOBJ.GetComponent(typeof(TextMesh)) as TextMesh).text = this.health.ToString();
        }

        cam = GameObject.FindWithTag("MainCamera").GetComponent(typeof(Camera)) as Camera;

        player = GameObject.FindWithTag("Player");
    }

    // Update is called once per frame
    public virtual void Update(){
        // dead is set first so this runs once. doDamage(-1) raises health by one, so the -1 that
        // AI3 writes becomes 0 and still reaches the death handling.
        if(!dead && this.health <= 0){
            dead = true;
            doDamage(-1);
        }

        if(healthOBJ != null){
            // Aims the label along the camera-to-object direction, so it faces the same way the
            // camera looks.
            if(healthOBJ.active)
                healthOBJ.transform.LookAt(2*transform.position - cam.transform.position, Vector3.up);
        }
    }

    public virtual void doDamage(int amount){

        this.health -= amount;

        aSource.Stop();
        aSource.PlayOneShot(hitAudioClip);

        if(healthOBJ != null) (healthOBJ.GetComponent(typeof(TextMesh)) as TextMesh).text = this.health.ToString();

        if(this.health <= 0){

            // heal adds exactly the deficit. At -4 with maxHealth 25 it adds 29 and restores 25,
            // then the player is moved to playerSpawn.
            if(isPlayer){

                this.heal(maxHealth - this.health);
                player.transform.position = playerSpawn.transform.position;
            }

            if(isEnemy){
                dead = true;

                if(this.ragDoll != null)
                   Instantiate(this.ragDoll, transform.position, transform.rotation);

                // Only spawned enemies are destroyed; others stay in the scene with dead set.
                if(wasSpawned){

                    // rpg3Spawns counts a boss in both bossCounter and enemyCounter.
                    if(boss == true){
                        spawnedFrom.bossCounter -= 1;

                    }
                    spawnedFrom.enemyCounter -= 1;
                    Destroy(gameObject);


                }

            }

        }

    }

    public virtual void heal(int amount){

        this.health += amount;
        // Clamps to maxHealth.
        if(this.health >= maxHealth) this.health = maxHealth;

        if(healthOBJ != null) (healthOBJ.GetComponent(typeof(TextMesh)) as TextMesh).text = this.health.ToString();

    }
}
