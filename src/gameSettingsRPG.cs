using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class gameSettingsRPG : MonoBehaviour 
{
	
	public MouseLook[] mouseLook;
	public bool canLook = true;
	public Texture2D crosshairTexture;
	public Rect position;
	public bool dead = false;
    public bool autoSave;
	
	
	public  GameObject shop;
    public GameObject highScores;
    public GameObject submitScore;
	
	public GameObject Player;

    public bool PCMODE = false;

    public int qLevels = 4;
    public GameObject qualityOB;
    public GameObject senseSlider;

    public int global_spiderKills = 0;		//GLOBAL

    //SCRIPTS
    public inventoryManager iManager;
	public lootManager2 lManager;
	public combatManager cManager;
    public charjs abManager;
    public questManager qManager;

    public Camera cam;

    [System.NonSerialized]
    public static bool OriginalOn = true;

    void Awake()
	{
		Player = GameObject.FindWithTag("Player");
		lManager = (lootManager2)GameObject.FindWithTag("UI_lootWindow").GetComponent(typeof(lootManager2));
		iManager = (inventoryManager)GameObject.FindWithTag("UI_inventory").GetComponent(typeof(inventoryManager));
		cManager = (combatManager)Player.GetComponent(typeof(combatManager));
        abManager = (charjs)GameObject.FindWithTag("charHolder").GetComponent(typeof(charjs));
        qManager = (questManager)GameObject.FindWithTag("UI_quests").GetComponent(typeof(questManager));

        Screen.lockCursor = true;
    }
	
	void Update ()
	{
        if (PCMODE == true)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Clicks are ignored while the character window or the loot window is open. A
                // chest target is only picked up when it is not already being looted, and with no
                // chest target the click always goes through.
                if (!abManager.isOpen && !lManager.chestOpen)
                {
                    if (cManager.targetChest != null && !((chest)cManager.targetChest.GetComponent(typeof(chest))).looting)
                        iManager.pickUpTarget();
                    else if (cManager.targetChest == null)
                        iManager.pickUpTarget();
                }
            }
        }

		if (Input.GetKeyDown(KeyCode.B)|| Input.GetKeyDown(KeyCode.I))
		{
			if (canLook)
				disableMouseLook();
			else
				enableMouseLook();
		}
	}

	public void enableMouseLook()
	{
		canLook = true;
		Screen.lockCursor = true;
		((MouseLook)Player.GetComponent(typeof(MouseLook))).enabled = true;
		((MouseLook)GameObject.FindWithTag("MainCamera").GetComponent(typeof(MouseLook))).enabled = true;
	}

	/// <summary>
	/// Unlocks the cursor and turns off the MouseLook components on both the player and the main
	/// camera, so the view stops turning while menus are used.
	/// </summary>
	public void disableMouseLook()
	{
		canLook = false;
		Screen.lockCursor = false;
		((MouseLook)Player.GetComponent(typeof(MouseLook))).enabled = false;
		((MouseLook)GameObject.FindWithTag("MainCamera").GetComponent(typeof(MouseLook))).enabled = false;
	}
}
