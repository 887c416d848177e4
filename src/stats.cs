using UnityEngine;
using UnityEngine.UI; 

//A persistant script that sits on the player that doesnt need to know about the monster, travels between levels
//handles our player variables, constant or changing
//combat functions

public class stats : MonoBehaviour 
{

	//cur and max health
	public bool devTest;// gives a bit of cash and front end testing!
	public float curHealth;
	public float maxHealth;
	//Level, gold related
	public int level;
	public float gold;
	//skill points per level and kp
	public int skill_points;
	public int spent_points;

	public bool dead;

	//UI objects
	public GameObject UIcurHealthOB;
	public Text UIcurHealthText;

	//player variables
	//str,con,def,dex,int
	public int str1;
	public int con1;
	public int def1;
	public int dex1;
	public int intel1;

	//skill points stuff in equipmetnmanager
	public int SP_str;
	public int SP_con;
	public int SP_def;
	public int SP_dex;
	public int SP_int;
	public GameObject damagePrefab;
	public Transform damageSpawn;
	//this player only levels and ref
	public equipmentManager eqpManager;
	//----^^new stats to feed into our player from equipment/server/expmanager
	//vars - quest related ones
	public int quest_EquippedPieces;//find head quest, only habing one at a time. maintained in equipment manager
	public int quest_SpiderKillsReq; //kill spider quest -> figures out what thie quest players killcount is
	public int totalKills_spider; // got this somwhere else too :S


	//unitxs script/weapon slots
	public equipment eqp;

	//ref to the items in the character status window.. used to only change the text
	public Text strOB;
	public Text conOB;
	public Text defOB;
	public Text dexOB;
	public Text intellOB;

	public questManager qManager;

	public Transform sMarker;
	public Transform eMarker;
	/// <summary>
	/// Default values; Awake then sets curHealth to maxHealth, so the player starts at 100.
	/// </summary>
	public stats()
	{
		curHealth = 50f;
		maxHealth = 100f;
		level = 1;
		gold = 764.95f;
		skill_points = 5;
	}

	public virtual void spendSkillPoint(int skill)
	{
		// A point is spent only when one is left; an unknown skill index still uses up a point
		// without raising a stat.
		if(skill_points > 0)
		{
	switch(skill)
	{
		case 0: //str up
	{
		str1++;
	}
	break;
		case 1: //int
		intel1++;
		break;
		case 2: //def
		def1++;
		break;
		case 3: //dex
		dex1++;
		break;
		case 4: //con
		con1++;
		break;
	default:
	{
	} 
	break; 
	}
			skill_points--;
			// spent_points drives quest 1005, which completes at five points spent.
			spent_points++;
			eqpManager.charAttributes();
			// The quest log check runs first so checkQStatus is only called when 1005 is active;
			// the flag is then reset since findQinLog never clears it.
			qManager.findQinLog(1005);
			if(qManager.questFound)
			{
				Debug.LogError("QFOUND");
				qManager.checkQStatus(1005);
				qManager.questFound = false;
			}

		}
	}

	// Use this for initialization
	public virtual void Awake()
	{
		//ref to equipment manager
			strOB = (Text)GameObject.FindWithTag("UI_str").GetComponent(typeof(Text));
			conOB = (Text)GameObject.FindWithTag("UI_con").GetComponent(typeof(Text));
			defOB = (Text)GameObject.FindWithTag("UI_def").GetComponent(typeof(Text));
			dexOB = (Text)GameObject.FindWithTag("UI_dex").GetComponent(typeof(Text));
			intellOB = (Text)GameObject.FindWithTag("UI_intel").GetComponent(typeof(Text));			
			eqpManager = (equipmentManager)GameObject.FindWithTag("UI_inventory").GetComponent(typeof(equipmentManager));
			//ref to quest manager
			qManager = (questManager)GameObject.FindWithTag("UI_quests").GetComponent(typeof(questManager));
			UIcurHealthOB = GameObject.FindWithTag("UI_curHealth");
			curHealth = maxHealth;
			UIcurHealthText = (Text)UIcurHealthOB.GetComponent(typeof(Text));
			UIcurHealthText.text = curHealth.ToString();

	}
		//start up  and charAttis
		public virtual void Start()
		{
		//dev testing only!
		// Adds 100 to every base stat before charAttributes computes the totals.
		if(devTest)
		{
			str1 += 100;
			con1 += 100;
			def1 += 100;
			dex1 += 100;
			intel1 += 100;
		} 		
		
		eqpManager.charAttributes();
		}
		
		//function to update stats in front end (GUI)
		public virtual void updateStats()
		{
				strOB.text = str1.ToString();
				conOB.text = con1.ToString();
				defOB.text = def1.ToString();
				dexOB.text = dex1.ToString();
				intellOB.text = intel1.ToString();
	
		}

		//this function determines how to kill the player
		public virtual void adjustHealth(float damage)
		{
			curHealth -= damage;
			//create a damage update popup when we hit, independant from the GUI stats manager.
			GameObject UIdamageUpdate = (GameObject)Instantiate(damagePrefab,new Vector3(sMarker.position.x + Random.Range(-5,5) ,sMarker.position.y,sMarker.position.z), sMarker.rotation);
			UIdamageUpdate.transform.parent = sMarker; //update stats
			((TextMesh)UIdamageUpdate.GetComponent(typeof(TextMesh))).text = "-" + damage;
			//this will be the trigger to a dead script
			UIcurHealthText.text = curHealth.ToString();
			// Zero or less counts as dead, which reloads scene 0.
			if(curHealth <= 0)
				dead = true;
			if(dead)
				Application.LoadLevel(0);

		}
		

}
