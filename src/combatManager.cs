/*
 * Each frame, this casts a ray from the centre of the main camera's view and sorts whatever it
 * hits into item, enemy, chest, NPC or anything else. It then fills the shared target panel owned
 * by the inventory manager to match. A left click on an enemy goes through Attack, which picks an
 * action by selectedCombatType. Melee checks range and cooldown, rolls damage from the equipped
 * weapon and the player's stats, subtracts it from the enemy's health and spawns a floating damage
 * number. Awake must find every tagged UI and player object before Update runs, since all later
 * calls use those references.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
[System.Serializable]

public class combatManager : MonoBehaviour 
{
	public inventoryManager iManager;
	public equipmentManager eManager;
	public lootManager2 lManager;
	public stats stat;
	
	/// <summary>
	/// Holds a boxed Ray; setTarget casts it back to Ray before raycasting.
	/// </summary>
	public object ray;
	public RaycastHit hit;
	public GameObject curTarget;
	public GameObject targetChest;
	public float distance;
	public int selectedCombatType = 1;
	/// <summary>
	/// Grows by frame time in Update and is zeroed on each melee hit, so with meleeCoolDown 2 a new
	/// hit needs two seconds since the last one.
	/// </summary>
	public float meleeCounter;
	public float meleeCoolDown = 2;
	public float damage;
	public float minDam = 1;
	public float maxDam = 1.5f;
	public Text damageDealt;
	public Text damageRecieved;
	
	public npcManager nManager;
	
	public int sID; //SPELL ID
	
	public bool attacking;
	
	public bool setAppearanceComplete;
	public bool damageUI;
	public bool oneShot;
	
	public GameObject damagePrefab;
	
	public Transform sMarker;
	public Transform eMarker;

	public int attackLevel = 1;
	public int attackBonus;

	/// <summary>
	/// Both the inventory and equipment managers come from the same UI_inventory object, and both
	/// damage texts start hidden.
	/// </summary>
	public virtual void Awake () 
	{
		iManager = GameObject.FindWithTag("UI_inventory").GetComponent<inventoryManager>();
		eManager = GameObject.FindWithTag("UI_inventory").GetComponent<equipmentManager>();
		lManager = GameObject.FindWithTag("UI_lootWindow").GetComponent<lootManager2>();
		damageDealt = GameObject.FindWithTag("UI_damDealt").GetComponent<Text>();
		damageRecieved = GameObject.FindWithTag("UI_damTaken").GetComponent<Text>();
		stat = GameObject.FindWithTag("Player").GetComponent<stats>();
		damageDealt.gameObject.SetActive(false);
		damageRecieved.gameObject.SetActive(false);
	}
	public virtual void Update () 
	{
		// Runs every frame so the panel follows the crosshair, while the melee counter advances
		// whether or not anything is targeted.
		setTarget();	
		meleeCounter += Time.deltaTime;
	}
	public virtual void setTarget ()
	{
		// Viewport point (0.5, 0.5) is the screen centre; on a miss, curTarget and the panel keep
		// their last state.
		ray = GameObject.FindWithTag("MainCamera").GetComponent<Camera>().ViewportPointToRay(new Vector3(.5f, .5f, 0));
		if (Physics.Raycast((Ray)ray, out hit, Mathf.Infinity)) 
		{
			// A new target clears the last one's panel first, as passing over the ground would.
			if (hit.transform.gameObject != curTarget) setTargetAppearance("RESET");
			curTarget = hit.transform.gameObject;
			distance = Vector3.Distance(transform.position, curTarget.transform.position);
			if (curTarget != null)
			{
				if (curTarget.gameObject.tag == "ITEM") 
				{
					setTargetAppearance("ITEM");	
					if (curTarget.GetComponent<item>().lootable == true)
					{
						iManager.pickupBTN.SetActive(true);
					}
				} 
				else if (curTarget.gameObject.GetComponent<newAIRP>() != null)	// ENEMY
				{	
					TargetIsEnemy();
				}
				else if (curTarget.gameObject.tag == "CHEST") 	//	CHEST
				{
					setTargetAppearance("CHEST");	
					// While the loot window is open, targetChest and the pickup button are left as
					// they were.
					if (lManager.chestOpen == true)
					{
					}
					else
					{
						targetChest = curTarget.gameObject;
						iManager.pickupBTN.SetActive(true);
					}
				}
				else if (curTarget.GetComponent<NPC>() != null)	// NPC
				{
					// While an NPC window is open, the button is hidden and the panel is not
					// redrawn.
					if (nManager.npcOpen == true)
					{
						iManager.pickupBTN.SetActive(false);
					}
					else
					{
						iManager.pickupBTN.SetActive(true);
						setTargetAppearance("QUEST"); //NPC
					}	
				}
				else // RESET
				{
					// Any other object hides the pickup button and clears the panel.
					iManager.pickupBTN.SetActive(false);
					setTargetAppearance("RESET");
				}	
			}
			else // RESET
			{
				setTargetAppearance("RESET");	
			}	
		}
	}
	
	/// <summary>
	/// Each coloured case sets a base colour and then rewrites it with alpha 0.25, giving a
	/// translucent tint, while RESET uses alpha 0 to hide the background.
	/// </summary>
	public virtual void setTargetAppearance (string i)
	{
		switch (i)
		{
			case "ITEM":
				// Each target case writes the panel only once, then sets this flag. Only RESET
				// clears it; setTarget resets whenever the crosshair moves to another object.
				if (setAppearanceComplete == false)
				{
					iManager.targetBG.color = Color.yellow;	
					Color itemColor = iManager.targetBG.color;
					itemColor.a = 0.25f;
					iManager.targetBG.color = itemColor;
					iManager.pickupBTN.SetActive(true);	
					iManager.lastItem = curTarget;
					iManager.UITargetName.GetComponent<Text>().text = curTarget.GetComponent<item>().itemName;
					iManager.UITargetHealth.GetComponent<Text>().text = curTarget.GetComponent<item>().itemDesc;
					setAppearanceComplete = true;		
				}
				break;
			
			case "ENEMY":
				if (setAppearanceComplete == false)
				{
					iManager.targetBG.color = Color.red;	
					Color enemyColor = iManager.targetBG.color;
					enemyColor.a = 0.25f;
					iManager.targetBG.color = enemyColor;
					iManager.UITargetName.GetComponent<Text>().text = curTarget.GetComponent<newAIRP>().enemyName;
					// Health shows two decimals, so 37.5 of 50 reads "37.50/50.00".
					iManager.UITargetHealth.GetComponent<Text>().text = curTarget.GetComponent<newAIRP>().enemyHealth.ToString("F2") + "/" + curTarget.GetComponent<newAIRP>().enemyMaxHealth.ToString("F2");
					setAppearanceComplete = true;		
				}
				break;
				
			case "CHEST":
				if (setAppearanceComplete == false)
				{
					iManager.targetBG.color = Color.yellow;	
					Color chestColor = iManager.targetBG.color;
					chestColor.a = 0.25f;
					iManager.targetBG.color = chestColor;
					iManager.UITargetName.GetComponent<Text>().text = "CHEST";
					iManager.UITargetHealth.GetComponent<Text>().text = "Full of treasure";
					setAppearanceComplete = true;		
				}
				break;		
					
			case "QUEST":
				if (setAppearanceComplete == false)
				{
					iManager.targetBG.color = Color.yellow;	
					Color questColor = iManager.targetBG.color;
					questColor.a = 0.25f;
					iManager.targetBG.color = questColor;
					iManager.UITargetName.GetComponent<Text>().text = curTarget.GetComponent<NPC>().npc_name;
					iManager.UITargetHealth.GetComponent<Text>().text = "AN NPC";
					setAppearanceComplete = true;		
				}
				break;		
					
			case "RESET":
				if (setAppearanceComplete == true)
				{
					setAppearanceComplete = false;
					iManager.targetBG.color = Color.white;	
					Color resetColor = iManager.targetBG.color;
					resetColor.a = 0;
					iManager.targetBG.color = resetColor;
			
					iManager.UITargetName.GetComponent<Text>().text = string.Empty;
					iManager.UITargetHealth.GetComponent<Text>().text = string.Empty;
					iManager.lastItem = null;
					iManager.pickupBTN.SetActive(false);
					// Also drops curTarget and hides the damage texts; setTarget then assigns the
					// new hit right after this returns.
					curTarget = null;
					damageUI = false;
					damageDealt.gameObject.SetActive(false);
					damageRecieved.gameObject.SetActive(false);
				}
				break;
		}
	}
	
	/// <summary>
	/// Called every frame the crosshair rests on an enemy. GetMouseButtonDown is true only on the
	/// frame the button goes down, so each click tries one attack, and oneShot is cleared after it.
	/// </summary>
	public virtual void TargetIsEnemy()
	{	
		setTargetAppearance ("ENEMY");
		if (Input.GetMouseButtonDown (0))
		{
			Attack(selectedCombatType);
			oneShot = false;
		}
	}
	
	/// <summary>
	/// Type 0 and unknown values do nothing; 1 starts melee, 2 casts spell sID and 3 fires ranged.
	/// </summary>
	public virtual void Attack (int TYPE) //	TO ENEMY ONLY
	{
		
		if (oneShot == false)
		{
			switch(TYPE)
			{
				case 0:
					break;
					
				case 1:
					StartCoroutine(meleeAttack());
					break;
					
				case 2:
					magicAttack(sID);
					break;

				case 3:
					rangedAttack();
					break;

				default:
					break;
			
			}
		}
	}
	
	/// <summary>
	/// A hit needs the target within 4 units, meleeCounter at or above meleeCoolDown and no attack
	/// in progress. Even when a check fails, the panel is still refreshed and attacking is cleared
	/// after the clip length.
	/// </summary>
	public virtual IEnumerator meleeAttack()	//	TO ENEMY ONLY
	{
		float dist = Vector3.Distance(curTarget.transform.position, transform.position);
		if (dist <=4)
		{
			if (meleeCounter >= meleeCoolDown)
			{
				if (attacking == false)
				{
					calcDamage();
					
					sMarker = curTarget.GetComponent<newAIRP>().startingMarker;
					eMarker = curTarget.GetComponent<newAIRP>().endingMarker;
					GameObject damPrefab = Instantiate<GameObject>(damagePrefab, curTarget.transform.position, curTarget.transform.rotation);
					// Parenting to the root of the enemy's starting marker makes the number move
					// with that hierarchy.
					damPrefab.transform.parent = sMarker.root;
					damPrefab.GetComponent<TextMesh>().text = "-"+damage.ToString("F2");
					attacking = true;
					oneShot = true;
					iManager.skeleton.GetComponent<Animation>()["attack"].wrapMode = WrapMode.Once;
					iManager.skeleton.GetComponent<Animation>().Play("attack", PlayMode.StopAll);
						Debug.LogError("ATTACK MELEE");
					meleeCounter = 0;
					// Damage is subtracted without a floor, so health can go below zero.
					curTarget.GetComponent<newAIRP>().enemyHealth = curTarget.GetComponent<newAIRP>().enemyHealth - damage;		
					damageDealt.text = damage.ToString();
				}
			}
		}
		// The ENEMY case writes the panel only once, so this redraw is what shows the new health.
		if (curTarget != null)
		{
			iManager.UITargetName.GetComponent<Text>().text = curTarget.GetComponent<newAIRP>().enemyName;
			iManager.UITargetHealth.GetComponent<Text>().text =curTarget.GetComponent<newAIRP>().enemyHealth.ToString("F2") + "/" + curTarget.GetComponent<newAIRP>().enemyMaxHealth.ToString("F2");
		}
		// attacking stays true for the length of the attack clip, so overlapping clicks cannot
		// start another hit.
		yield return new WaitForSeconds (iManager.skeleton.GetComponent<Animation>()["attack"].length);
		attacking = false;
	}
	
	/// <summary>
	/// Magic and ranged only set oneShot here.
	/// </summary>
	public virtual void magicAttack(int spellID)	//	TO ENEMY ONLY
	{
		oneShot = true;
	}
	
	public virtual void rangedAttack()	//	TO ENEMY ONLY
	{
		oneShot = true;
	}
	
	public virtual void calcDamage()
	{
		// With baseWeaponDamage 10, str1 2, dex1 5 and intel1 0, a roll of 10 (from 9.75 to 10.25)
		// gives 10 × 1.3 × 1.1 × 1 = 14.3.
		damage = Random.Range((eManager.baseWeaponDamage - 0.25f), (eManager.baseWeaponDamage + 0.25f))* (1f + stat.str1 * 0.15f) * (1f + stat.dex1 * 0.02f) * (1f + stat.intel1 * 0.01f);		
		
         Debug.LogError("PLAYER DAM" +damage);
        
	}
}
