/*
 * Draws a stats panel with Unity's legacy immediate-mode GUI. Start finds the gun, player and
 * Settings objects by tag and keeps them. OnGUI then reads level, experience, ammo, health, wave
 * and enemy count from their components on every call, so the panel tracks live values. Start must
 * run first, and each tagged object must carry the component read from it.
 */
using UnityEngine;
public class oldGUI : MonoBehaviour
{

	public int ammo;
	public int ammoMax;
	public int score;
	public int PlayerHealth;
    public GameObject player;
    public object masterspawn;
	public Transform masterspawnTRANS;
    public object playerLevel;
	public GUIStyle myStyle;
	public GUIStyle myStyle2;
    //in game stuff
    public int playerLevelEXP;
    public int playerLevelEXPTOLEVEL;

	public GameObject gun;
	// Use this for initialization 
	public oldGUI()
	{
		// ammoMax is still 0 at this point, so ammo starts at 0 before ammoMax becomes 30.
		ammo = ammoMax;
            ammoMax = 30;
	}
    #region FUNCTIONS
    //start
    public virtual void Start()
    {
        gun = GameObject.FindWithTag("gun");
        player = GameObject.FindWithTag("Player");
        masterspawn = GameObject.FindWithTag("Settings").transform; //parent that holds our masterspawner.
        masterspawnTRANS = (Transform)masterspawn;
        // These are copied once at Start; OnGUI reads LevelS again instead of using these fields.
        playerLevelEXP = ((LevelS)player.GetComponent(typeof(LevelS))).experience;
        playerLevelEXPTOLEVEL = ((LevelS)player.GetComponent(typeof(LevelS))).expToLevel;

    }

    //on gui
    public virtual void OnGUI()
    {
          GUI.skin.box = myStyle;
    // This outer box passes myStyle2 itself; the boxes below use the skin's box style set just
    // above.
    GUI.Box(new Rect(10, 20, 150, 165) ,"Stats - " + "LVL:"+((LevelS)player.GetComponent(typeof(LevelS))).level, myStyle2);

	GUI.Box (new Rect (20, 45, 130, 20), "Exp: " + ((LevelS)player.GetComponent(typeof(LevelS))).experience + "/" + ((LevelS)player.GetComponent(typeof(LevelS))).expToLevel);
    GUI.Box(new Rect(20, 65, 130, 20), "Ammo: " + ((gun2)this.gun.GetComponent(typeof(gun2))).ammo + "/" + ((gun2)this.gun.GetComponent(typeof(gun2))).ammoMax);
	GUI.Box (new Rect (20, 85, 130, 20), "Health: " + ((health)player.GetComponent(typeof(health))).bu);
    GUI.Box (new Rect (20, 105, 130, 20), "Kills: " + score);
    GUI.Box(new Rect(20, 125, 130, 20), "Wave: " + ((masterSpawnScript)masterspawnTRANS.GetComponent(typeof(masterSpawnScript))).waveNumber);
    GUI.Box(new Rect(20, 145, 130, 20), "DEBUG: ");
    GUI.Box(new Rect(20, 165, 130, 20), "CUR SPAWNS: " + ((masterSpawnScript)masterspawnTRANS.GetComponent(typeof(masterSpawnScript))).enemyCounter);
    }
    #endregion
}
