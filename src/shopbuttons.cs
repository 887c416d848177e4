/*
 * Switches the shop between four panels (weapons, abilities, armour, maps). Each switch toggles
 * the panel GameObjects and a matching open flag, so that one panel is active at a time. The
 * public open methods forward to the switching methods. Only the weapons switch also asks the shop
 * component to refresh its objects. Awake only finds the weapons panel, so the other three panel
 * references must already be assigned before any switch runs.
 */
using System;
using UnityEngine;

[Serializable]
public class shopbuttons : MonoBehaviour
{
	public bool wepOpen;

	public bool abilOpen;

	public bool armOpen;

	public bool mapOpen;

	public GameObject shopWeps;

	public GameObject shopAbil;

	public GameObject shopArm;

	public GameObject shopMap;

	public virtual void Awake()
	{
		shopWeps = GameObject.FindWithTag("SHOP_WEAPONS");
		abilOpen = false;
		// Weapons is the starting panel; wepOpen being true lets any of the other switches proceed
		// and close it.
		shopWeps.SetActive(true);
		wepOpen = true;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// These entry points forward unchanged to the switching methods below.
	/// </summary>
	public virtual void openWeapons()
	{
		weapons();
	}

	public virtual void openAbilities()
	{
		abilities();
	}

	public virtual void openArmour()
	{
		armour();
	}

	public virtual void openMaps()
	{
		maps();
	}

	public virtual void weapons()
	{
		if (this.abilOpen || this.armOpen || this.mapOpen && !this.wepOpen)
		{
			Debug.Log("OPEN WEAPONS");
			this.abilOpen = false;
			shopAbil.SetActive(false);
			this.armOpen = false;
			shopArm.SetActive(false);
			this.mapOpen = false;
			shopMap.SetActive(false);
			this.wepOpen = true;
			shopWeps.SetActive(true);
			((shop)GameObject.FindWithTag("shop").GetComponent(typeof(shop))).updateobjects();
		}
	}

	public virtual void abilities()
	{
		if (this.wepOpen || this.armOpen || this.mapOpen && !this.abilOpen)
		{
			Debug.Log("OPEN ABBILITES");
			this.wepOpen = false;
			shopWeps.SetActive(false);
			this.armOpen = false;
			shopArm.SetActive(false);
			this.mapOpen = false;
			shopMap.SetActive(false);
			this.abilOpen = true;
			shopAbil.SetActive(true);
		}
	}

	public virtual void armour()
	{
		if (this.wepOpen || this.abilOpen || this.mapOpen && !this.armOpen)
		{
			this.wepOpen = false;
			shopWeps.SetActive(false);
			this.abilOpen = false;
			shopAbil.SetActive(false);
			this.armOpen = true;
			shopArm.SetActive(true);
			this.mapOpen = false;
			shopMap.SetActive(false);
		}
	}

	public virtual void maps()
	{
		if (this.wepOpen || this.abilOpen || this.armOpen && !this.mapOpen)
		{
			this.wepOpen = false;
			shopWeps.SetActive(false);
			this.abilOpen = false;
			shopAbil.SetActive(false);
			this.armOpen = false;
			shopArm.SetActive(false);
			this.mapOpen = true;
			shopMap.SetActive(true);
		}
	}

	public virtual void Main()
	{
	}
}
