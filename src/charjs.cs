/*
 * Shows and hides the player's inventory and quest-log panels. Awake finds the inventory panel and
 * the level, health and gold display objects by tag, and Start then hides the inventory and quest
 * panels. openClose and openQuestLog each flip one panel's visibility, using a bool that mirrors
 * whether it is shown.
 */
using UnityEngine;

public class charjs : MonoBehaviour
{
	public GameObject invOB;
	
	public bool isOpen;
	
	public GameObject playerOB;
	
	public GameObject playerLevelOB;
	
	public GameObject playerHealthOB;
	
	public GameObject playerGoldOB;
	
	public inventoryManager iManager;
	
	public GameObject qUI;
	
	public bool qOpen;
	
	public virtual void Start()
	{
		invOB.SetActive(false);
		qUI.SetActive(false);
	}
	
	public virtual void Awake()
	{
		invOB = GameObject.FindWithTag("UI_inventoryOB");
		playerOB = GameObject.FindWithTag("Player");
		playerLevelOB = GameObject.FindWithTag("UI_charLvl");
		playerHealthOB = GameObject.FindWithTag("UI_charHealth");
		playerGoldOB = GameObject.FindWithTag("UI_charGold");
	}
	
	public virtual void openQuestLog()
	{
		if ( !qOpen )
		{
			qUI.SetActive(true);
			qOpen = true;
			UnityEngine.Debug.Log("OPEN");
		}
		else
		{
			if ( qOpen )
			{
				qUI.SetActive(false);
				qOpen = false;
				UnityEngine.Debug.Log("CLOSE");
			}
		}
	}
	
	public virtual void openClose()
	{
		if ( !isOpen )
		{
			invOB.SetActive(true);
			isOpen = true;
			UnityEngine.Debug.Log("OPEN");
		}
		else
		{
			if ( isOpen )
			{
				// Equipment is saved first, then inventory, and only after that is the panel
				// hidden.
				iManager.saveEquipment();
				iManager.saveInventory();
				invOB.SetActive(false);
				isOpen = false;
				UnityEngine.Debug.Log("CLOSE");
			}
		}
	}
	
	public virtual void healPlayer()
	{
	}
	
	public virtual void Main()
	{
	}
}
