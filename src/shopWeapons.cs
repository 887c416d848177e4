using UnityEngine;

public partial class shop
{
	/// <summary>
	/// Equips a weapon by its page id (1 SMG, 2 M4, 3 AK, 4 DE, 5 RPG, 6 P90): gun2 fires at its rate
	/// and damage and its model shows where the shop holds one. 0, an empty quick slot, changes
	/// nothing.
	/// </summary>
	public virtual void weaponSwitch(int id)
	{
		if (id < 1 || id > 6)
			return;
		wepID = id;
		gun2 gun = (gun2)GameObject.FindWithTag("gun").GetComponent(typeof(gun2));
		float[] rates = { WEP_SMG_FIRERATE, WEP_M4_FIRERATE, WEP_AK_FIRERATE, WEP_DE_FIRERATE, WEP_RPG_FIRERATE, WEP_P90_FIRERATE };
		int[] minDams = { WEP_SMG_MINDAM, WEP_M4_MINDAM, WEP_AK_MINDAM, WEP_DE_MINDAM, WEP_RPG_MINDAM, WEP_P90_MINDAM };
		int[] maxDams = { WEP_SMG_MAXDAM, WEP_M4_MAXDAM, WEP_AK_MAXDAM, WEP_DE_MAXDAM, WEP_RPG_MAXDAM, WEP_P90_MAXDAM };
		gun.fireRate = rates[id - 1];
		gun.minDam = minDams[id - 1];
		gun.maxDam = maxDams[id - 1];
		ak.SetActive(id == 3);
		de.SetActive(id == 4);
		rpg.SetActive(id == 5);
		p90.SetActive(id == 6);
	}
}
