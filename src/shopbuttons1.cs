/*
 * Routes shop button presses to the shop component's menuOpen, using a fixed index for each menu,
 * and recolours the player's body and arms. Awake must run first, because it finds the shop
 * component that every menu method uses and activates the weapons panel.
 */
using System;
using UnityEngine;

[Serializable]
public class shopbuttons1 : MonoBehaviour
{
	public bool wepOpen;

	public bool abilOpen;

	public bool armOpen;

	public bool mapOpen;

	public GameObject shopWeps;

	public GameObject shopAbil;

	public GameObject shopArm;

	public GameObject shopMap;

	public shop _shop;

	public UnityEngine.Renderer playerBody;

	public UnityEngine.Renderer playerArms;

	public UnityEngine.Renderer playerLegs;

	public virtual void Awake()
	{
		shopWeps = GameObject.FindWithTag("SHOP_WEAPONS");
		_shop = (shop)GameObject.FindWithTag("shop").GetComponent(typeof(shop));
		shopWeps.SetActive(true);
	}

	public virtual void weapons()
	{
		// Indices used here: 0 weapons, 1 maps, 2 stats, 3 abilities, 4 colour; armour sends none.
		_shop.menuOpen(0);
	}

	public virtual void abilities()
	{
		_shop.menuOpen(3);
	}

	public virtual void armour()
	{
	}

	public virtual void maps()
	{
		_shop.menuOpen(1);
	}

	public virtual void stats()
	{
		_shop.menuOpen(2);
	}

	public virtual void changeColor()
	{
		_shop.menuOpen(4);
	}

	/// <param name="col">
	/// A <see cref="int"/>
	/// </param>
	public virtual void changeColor(int col)
	{
		// Values other than 1, 2 or 3 leave the colours unchanged; playerLegs is not recoloured
		// here.
		if (col == 1)
		{
			playerBody.material.color = Color.red;
			playerArms.material.color = Color.red;
		}
		if (col == 2)
		{
			playerBody.material.color = Color.blue;
			playerArms.material.color = Color.blue;
		}
		if (col == 3)
		{
			playerBody.material.color = Color.green;
			playerArms.material.color = Color.green;
		}
	}

	public virtual void Main()
	{
	}
}
