using UnityEngine;
using UnityEngine.UI; //this needs to be added to use UI tags!
using System;


/// <summary>
/// Keeps the quest log, its ten UI slots and the hard-coded quest chain; each quest record is seven
/// lines in the database text, starting with its id.
/// </summary>
public class questManager : MonoBehaviour 
{
	//quest datbase
	public string[] qdb;
	/// <summary>
	/// Filled in Awake from the first ten children of the slot holder, so the holder needs at least
	/// ten children and this array needs at least ten entries.
	/// </summary>
	public Transform[] qSlotOB; //our array to store all our quest slot referneces and prevent multiple searches

	//quest progress
	public int[] questLog; // stores our quest ids

	public string[] completedQuests; // used to add quest ui items
	public GameObject player; //finding our player
	public TextAsset questDatabaseDoc; // store our quest doc/database
	public object questDBTXT; //copy of our doc in string format

	public inventoryManager iManager; //ref to inventory manager - to access pickup items

	public npcManager nManager; //ref to the npc manger - deal with npcs/quests
	//quest vars - store specifci quests properties - work with quest selected at specific times.
	public int questID;
	public string questName= String.Empty; //shorthand of String.empty - clears a var
	public string questDesc= String.Empty;
	public int questLevel;
	public int questRewardGold;
	public int questRewardExp;
	public string[] questRewardItemID;
	public GameObject qSlotHolder; //our refence to the holder gameobject
	//properties for the quest slot buttons
	public Sprite icon;
	public int slot;
	//ui menu slots, quest descriptions and targets
	public GameObject qSlotMenu;
	public Text UIquestName;
	public Text UIquestDesc;
	public Text UITargetName;
	public Text UITargetHealth;
	public string rotationString = String.Empty;
	public bool qLogOpen;
	public lootManager2 lManager;

	//player stats - $totalKills_spider
	public stats Stats;

	//quest 1007 properties 
	public int questKills_spiderReq = 5; //amount of spider needed
	/// <summary>
	/// The absolute kill total to reach, not a remaining count: with 12 kills at start and 5
	/// required it holds 17.
	/// </summary>
	public int questKills_spiderNeed; //how many kills is the player at when quest started
	//our quest triggers - hit these to complete quests - $q_1007_completed $q_1007_loot_collected
	public bool q1007_completed; //can we complete the quest? - hit the killspider id trigger
	public bool q1007_loot_collected; //have we got the loot? - get loot from the npc interaction menu

	//prefabs used
	public GameObject UpdateTextPrefab; //update prefab when completeing/adding a quest
	public Transform sMarker;
	public Transform eMarker;
	public GameObject spawn;

	//used to add the quests completed into a string
	public string completedQuestString = String.Empty;
	public int completedQuestsCount;

	//vars very unlikely to keep between maps
	public bool questFound; //did we find a quest - set when we try and find a quest based on quest id
	public bool qCompleted;//can we complete the q?

	public virtual void Awake ()
	{	
		//player and stats
		player = GameObject.FindWithTag("Player");
		Stats = (stats)player.GetComponent(typeof(stats));

		//quest database
		questDBTXT = questDatabaseDoc.text;
		// Splits only on '\n', so a file saved with "\r\n" leaves '\r' on each line and the id
		// match and int.Parse on those lines fail.
		qdb = questDatabaseDoc.text.Split("\n"[0]); // quest daatbase is a text file strings seperated by "\n" used to rapidly search all the quests

		//qslots - UI references
		qSlotHolder = GameObject.FindWithTag("qSlotHolder");	
		UIquestName = (Text)GameObject.FindWithTag("UI_questName").GetComponent(typeof(Text));
		UIquestDesc = (Text)GameObject.FindWithTag("UI_questDesc").GetComponent(typeof(Text));
		qSlotMenu = GameObject.FindWithTag("UI_qSlotMenu");
		//qloot - looting window referene		
		lManager = (lootManager2)GameObject.FindWithTag("UI_lootWindow").GetComponent(typeof(lootManager2));

		// Fixed at ten, so slot indexes 0 to 9 are the only ones questLog and qSlotPress can
		// safely use here.
		for (int i = 0; i < 10; i++) // this only runs once.
		{
			qSlotOB[i] = qSlotHolder.transform.GetChild(i);
		}		
	}
	
	//Find the quest via the questID
	public virtual void findQ(string id)
	{
		Debug.Log("GET QUEST DATA "+id);
		// Id "0" marks an empty slot and resets the current quest fields without searching.
		if(id == "0")
		{
		Debug.Log(id);	
					questID = 0;
					questName = string.Empty;
					questDesc = string.Empty;
					questLevel = 0;
					questRewardGold = 0;
					questRewardExp = 0;
					icon = null;
		}
		else
		{
				// Every line equal to the id matches, so a name or number line that happens to
				// equal the id also loads; the last match wins, and a match within six lines of
				// the end reads past the array.
				for (int i = 0; i < qdb.Length; i++)
					{
						if(qdb[i] == id)
						{
							Debug.Log("QUEST FOUND");
							questID = int.Parse(qdb[i + 0]);
							questName = qdb[i + 1];
							questDesc = qdb[i + 2];
							questLevel = int.Parse(qdb[i + 3]);
							questRewardGold = int.Parse(qdb[i + 4]);
							questRewardExp = int.Parse(qdb[i + 5]);
							icon = (Sprite)Resources.Load(qdb[i + 6], typeof(Sprite));
						}
					}
		}
	}
	
	//press quest slot in our quest menu : hit quest window, recieve id of quest and lookup name, desc etc
	public virtual void qSlotPress(int slotNum)
	{
		// A slot with qid 0 is empty, so the panel text is blanked instead of looked up.
		if(((qslot)qSlotOB[slotNum].gameObject.GetComponent(typeof(qslot))).qid == 0) //Check that the quest id isnt 0:  clean out previous data - type 0 = quest empty
		{
			UIquestName.text = String.Empty;
			UIquestDesc.text = String.Empty;
		}
		else if(((qslot)qSlotOB[slotNum].gameObject.GetComponent(typeof(qslot))).qid != 0) // we have qid that isnt 0
		{
			findQ(((qslot)qSlotOB[slotNum].gameObject.GetComponent(typeof(qslot))).qid.ToString());
			Debug.LogError("QUEST FOUND - " + questID + " " + questName+ "\n" + questDesc);
			UIquestName.text = questName;
			// The database stores line breaks as the two characters backslash and n, which are
			// turned into real newlines here.
			UIquestDesc.text = questDesc.Replace("\\n","\n"); // wasnt replacing on its own.
		}
	}

	//used when finishing a quest to add our loot - !! haard code item ids here : npc controls which quest items given
	public virtual void questLoot(int id)
	{
		// Only quests 1006 and 1007 grant items; any other id adds nothing.
		switch(id)
		{
			case 1006: //quest Find Your Head!
			{
			// questPickup is set before the pickups and hideUpdate cleared after the refresh,
			// keeping that order for every reward.
			iManager.questPickup = true;
			iManager.pickUpItem("1023");
			iManager.pickUpItem("1015");
			iManager.pickUpItem("1030");				
			iManager.setupInv3();
			iManager.hideUpdate = false;
			}
			break;
				case 1007: //quest kill spiders
			{
			iManager.questPickup = true;
			iManager.pickUpItem("1009");
			iManager.pickUpItem("1013");
			iManager.pickUpItem("1031");				
			iManager.setupInv3();
			iManager.hideUpdate = false;
			}
			break;
			default:
			{
			} 
			break; 
		} 	
	}
	
//add a quest once acceppted from the npc - finds blank quest slot and adds ref to the UI
	public virtual void addQuest(int id)
	{
		bool newQFound = false;
		// Runs first so questName and icon are ready for the slot written below.
		findQ(id.ToString());

		if(id == 1001) //if 1001 clear quest 1006 #HardCode
			{
				// Accepting 1001 closes 1006, so both quests are never shown at once.
				questCompleted(1006);
				Debug.LogError("COMPLETED Q 1001");
			}
		//start kill quest
		if(id == 1007)
				questKills_spiderNeed = Stats.totalKills_spider + questKills_spiderReq;
	//display to player :
		for (int i = 0; i < this.questLog.Length; i++)
		{	
			// The flag stops the quest filling every empty slot; if none is empty the quest is not
			// recorded, yet the message still shows.
			if(this.questLog[i] == 0 && !newQFound)
			{
				newQFound = true;
			//place text on the button
			Debug.LogError("ADDING QUEST" + id + " "+ questName);
			//find qslot reference and change qid/slot
			this.questLog[i] = id; // set questlog[] to id
			((qslot)qSlotOB[i].gameObject.GetComponent(typeof(qslot))).qid = id;
			((Text)qSlotOB[i].transform.GetChild(0).gameObject.GetComponent(typeof(Text))).text =	questName;
			((qslot)qSlotOB[i].gameObject.GetComponent(typeof(qslot))).slotSprite = icon;
			((Image)qSlotOB[i].gameObject.GetComponent(typeof(Image))).sprite = icon;
			}
		}
				//update text
		iManager.updateText("QUEST ADDED");
	}

	//open close our quest windows
	public virtual void openWindow()
	{
		this.gameObject.SetActive(true);
		qLogOpen = true;
	}
	public virtual void closeWindow()
	{
		qLogOpen = false;
		this.gameObject.SetActive(false);
	}

	public virtual void questCompleted(int id)
	{
		UIquestName.text = string.Empty;
		UIquestDesc.text = string.Empty;
	
//ADDS the quest id to our string of completed quests
			if(completedQuestsCount == 0) // add to start of string
			{
				// The first id has no leading separator; later ids add "|" before them, giving
				// "1005|1006".
				completedQuestString = id.ToString();
				completedQuestsCount++;
			}
			else //otherisdw just add it ontop
				completedQuestString += "|" + id.ToString();
		
		Debug.LogError("Quests Completed: "+ completedQuestString);//testing
		completedQuests = completedQuestString.Split("|"[0]);//splip the quest new completed quest into an array
		iManager.updateText("QUEST COMPLETED");
		int i = 0;
//REMOVES the complete quest from our UI list	
	//unblanks the targer/title etc
		for (i = 0; i < this.questLog.Length; i++)
		{
			if(this.questLog[i] == id)
			{
		((qslot)qSlotOB[i].gameObject.GetComponent(typeof(qslot))).qid = 0;
		((Text)qSlotOB[i].transform.GetChild(0).gameObject.GetComponent(typeof(Text))).text = string.Empty;
		((qslot)qSlotOB[i].gameObject.GetComponent(typeof(qslot))).slotSprite = ((qslot)qSlotOB[i].gameObject.GetComponent(typeof(qslot))).defaultSlotSpr;
		((Image)qSlotOB[i].gameObject.GetComponent(typeof(Image))).sprite = ((qslot)qSlotOB[i].gameObject.GetComponent(typeof(qslot))).defaultSlotSpr;
		//show UI message
		Debug.LogError("Q completed");
		questLog[i] = 0;				
		}
		}
		
		// if we completed the quest add the next quest to our list: NPC HARD CODE SECTION
		if(id == 1005) //complete find your head quest
		{
		addQuest(1006); //add our quest number - if we have a exsisting quest story will conflict
		Debug.LogError("QUEST ADDED TO NPC");
nManager.npcOBJ = nManager.questGivers[0]; // set NPC to the village leader
		nManager.npcOBJ.GetComponent<NPC>().questIcon.SetActive(true);
		i = 0;
		// Only the first empty quest slot on that giver gets the id, so 1001 is offered once.
		for (; i < nManager.questGivers[0].GetComponent<NPC>().questID.Length; i++) // put find head quest into open npc slot
			 if(nManager.questGivers[0].GetComponent<NPC>().questID[i] == 0)
			{	nManager.questGivers[0].GetComponent<NPC>().questID[i] = 1001; break; }

		nManager.setupQuests();
		// Cleared after setupQuests, which uses npcOBJ to know which giver to rebuild.
		nManager.npcOBJ = null;
		}
		if(id == 1006) //finish quest find head
			questLoot(1006);
		if(id == 1001) //complete find your head quest
		{
		// The village leader gets 1007 and shows its quest icon.
		nManager.questGivers[0].GetComponent<NPC>().questIcon.SetActive(true);
		
		nManager.npcOBJ = nManager.questGivers[0];
		Debug.LogError("QUEST ADDED TO NPC");
		i = 0;
		// Every empty slot gets 1007: the copy left after accepting is where its reward is collected.
		for (; i < nManager.questGivers[0].GetComponent<NPC>().questID.Length; i++) // put spider quest into open npc slot
			 if(nManager.questGivers[0].GetComponent<NPC>().questID[i] == 0)
				nManager.questGivers[0].GetComponent<NPC>().questID[i] = 1007;

		nManager.setupQuests();
		nManager.npcOBJ = null;
		}
		if(id == 1007) //1007 spider kill quest
			questLoot(1007);		

	}

	/// <summary>
	/// Only ever sets questFound to true; callers must reset it to false after reading it.
	/// </summary>
	public virtual void findQinLog(int id)
	{
		int i;
		for (i = 0; i < this.questLog.Length; i++) // look for the deisred quest id through our queststat array
		{			
			if(this.questLog[i] == id)
				questFound = true;

		}
	}
	/// <summary>
	/// Each case checks its own completion rule only while the quest is still in the log.
	/// </summary>
	public virtual void checkQStatus(int questID)
	{
		int i;
		for (i = 0; i < this.questLog.Length; i++) // look for the deisred quest id through our queststat array
		{
			if(this.questLog[i] == questID)
			{	
//find head check our cur no of quest items equipped is three +
				if(questID == 1001)
					if(Stats.quest_EquippedPieces >= 3)
				{
				questCompleted(questID);
				iManager.updateText("REWARD OPENED");
				lManager.setupLoot();
				}
				if(questID == 1005)
					if(Stats.spent_points >= 5)
						questCompleted(questID);
				if(questID == 1007)
					if(Stats.totalKills_spider >= questKills_spiderNeed)
					{
							// questCompleted removes 1007 from the log first, so once
							// q1007_completed is set, later calls find nothing to complete.
							if(!q1007_loot_collected)
						{
						questCompleted(questID);
						iManager.updateText("REWARD OPENED");
						q1007_completed = true;
						if(q1007_loot_collected)
							questCompleted(questID);
						}
					}				
				Debug.LogError("QFOUND");
				
			}
		}
	}
}
