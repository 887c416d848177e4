/*
 * Runs an in-game shop panel. Start caches UI texts, buttons, panels and weapon objects by tag,
 * hides every menu and restores a saved armor color. menuOpen shows one of five category panels.
 * Each item method (SMG, M4, HEALTH, colorRed and the rest) writes that item's values into shared
 * detail texts and shows either the buy or the equip button. BUY reads the item back from those
 * texts: it parses level and cost and matches the name to decide what was bought, so an item
 * method must run before BUY. pageOpen, set by weapon and armor pages, lets EQUIP and setSlot act
 * on the item last shown, and the quick slots keep those codes for slotSwitch.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[System.Serializable]
public partial class shop : MonoBehaviour
{
	public int RPGBACKUP;
	/// <summary>
	/// Name of the shown item. BUY matches it against literal names and the current STATS_ and
	/// ABIL_ name fields to decide what to grant, so this text also serves as the selection state.
	/// </summary>
	public Text item_name;
	/// <summary>
	/// BUY parses this text back as the price, so it must hold only the number an item method wrote
	/// into it.
	/// </summary>
	public Text item_cost;
	public Text item_firerate;
	/// <summary>
	/// BUY parses this text back as the required player level, in the same way as item_cost.
	/// </summary>
	public Text item_level;
	public Text item_text;
	/// <summary>
	/// setSlot copies this object's RawImage texture onto a quick-slot icon, so it must show the
	/// item being slotted.
	/// </summary>
	public GameObject item_image;
	public bool item_purchase;
	public Text item_minDam;
	public Text item_maxDam;
	public GameObject player;
	public Text stats_firerate;
	public GameObject buy_button;
	public GameObject equip_button;
	public GameObject muzzleFlash;
	public GameObject ak;
	public GameObject de;
	public GameObject p90;
	public GameObject rpg;
	public Text quickRevives;
	public object puchase;
	public Texture defaultTexture;
	public GameObject quickSlot01;
	public GameObject[] quickSlots;
	/// <summary>
	/// Each weapon group holds a name, cost, fire value shown with " p/s", required level,
	/// description, texture, purchased and equipped flags and a damage range. The SMG starts
	/// purchased and equipped; the others start with both flags false.
	/// </summary>
	public string WEP_SMG_NAME = "SMG - PURCHASED";
	public int WEP_SMG_COST = 1500;
	public float WEP_SMG_FIRERATE = 0.1f;
	public int WEP_SMG_LEVEL = 10;
	public string WEP_SMG_TEXT = "TEST\nTEST";
	public Texture WEP_SMG_TEXTURE;
	public bool WEP_SMG_PURCHASED = true;
	public bool WEP_SMG_EQUIPPED = true;
	public int WEP_SMG_MINDAM = 1;
	public int WEP_SMG_MAXDAM = 5;
	public string WEP_M4_NAME = "M4A1";
	public int WEP_M4_COST = 800;
	public float WEP_M4_FIRERATE = 0.0714f;
	public int WEP_M4_LEVEL = 15;
	public string WEP_M4_TEXT = "TEST\nTEST";
	public Texture WEP_M4_TEXTURE;
	public bool WEP_M4_PURCHASED;
	public bool WEP_M4_EQUIPPED;
	public int WEP_M4_MINDAM = 5;
	public int WEP_M4_MAXDAM = 11;
	public string WEP_AK_NAME = "AK";
	public int WEP_AK_COST = 1000;
	public float WEP_AK_FIRERATE = 0.0522f;
	public int WEP_AK_LEVEL = 15;
	public string WEP_AK_TEXT = "TEST\nTEST";
	public Texture WEP_AK_TEXTURE;
	public bool WEP_AK_PURCHASED;
	public bool WEP_AK_EQUIPPED;
	public int WEP_AK_MINDAM = 11;
	public int WEP_AK_MAXDAM = 20;
	public string WEP_DE_NAME = "DESERT EAGLE";
	public int WEP_DE_COST = 2000;
	public float WEP_DE_FIRERATE = 0.184f;
	public int WEP_DE_LEVEL = 5;
	public string WEP_DE_TEXT = "Increased damage";
	public Texture WEP_DE_TEXTURE;
	public bool WEP_DE_PURCHASED;
	public bool WEP_DE_EQUIPPED;
	public int WEP_DE_MINDAM = 40;
	public int WEP_DE_MAXDAM = 50;
	public string WEP_P90_NAME = "P90";
	public int WEP_P90_COST = 2000;
	public float WEP_P90_FIRERATE = 0.184f;
	public int WEP_P90_LEVEL = 15;
	public string WEP_P90_TEXT = "Increased damage";
	public Texture WEP_P90_TEXTURE;
	public bool WEP_P90_PURCHASED;
	public bool WEP_P90_EQUIPPED;
	public int WEP_P90_MINDAM = 40;
	public int WEP_P90_MAXDAM = 50;
	public string WEP_RPG_NAME = "RPG";
	public int WEP_RPG_COST = 2000;
	public float WEP_RPG_FIRERATE = 2f;
	public int WEP_RPG_LEVEL = 15;
	public string WEP_RPG_TEXT = "RPG DESC";
	public Texture WEP_RPG_TEXTURE;
	public bool WEP_RPG_PURCHASED;
	public bool WEP_RPG_EQUIPPED;
	public int WEP_RPG_MINDAM = 40;
	public int WEP_RPG_MAXDAM = 50;
	/// <summary>
	/// The map entry has no fire rate or damage; its page shows "NA" for those.
	/// </summary>
	public string MAP_FOR_NAME = "FOREST";
	public int MAP_FOR_COST = 2000;
	public int MAP_FOR_LEVEL = 15;
	public string MAP_FOR_TEXT = "Unlock forest area";
	public Texture MAP_FOR_TEXTURE;
	public bool MAP_FOR_PURCHASED;
	public bool MAP_FOR_EQUIPPED;
	/// <summary>
	/// For the stat upgrades BUY compares item_name to these NAME fields rather than to literals.
	/// The health and ammo upgrades raise their COST and LEVEL after each purchase.
	/// </summary>
	public string STATS_HP_NAME = "Health Upgrade";
	public int STATS_HP_COST = 500;
	public int STATS_HP_LEVEL = 3;
	public string STATS_HP_TEXT = "Increase max health";
	public Texture STATS_HP_TEXTURE;
	public bool STATS_HP_PURCHASED;
	public bool STATS_HP_EQUIPPED;
	public int STATS_HP_POINTS;
	public string STATS_AMMO_NAME = "Ammo Upgrade";
	public int STATS_AMMO_COST = 500;
	public int STATS_AMMO_LEVEL = 3;
	public string STATS_AMMO_TEXT = "Increase max ammo";
	public Texture STATS_AMMO_TEXTURE;
	public bool STATS_AMMO_PURCHASED;
	public bool STATS_AMMO_EQUIPPED;
	public int STATS_AMMO_POINTS;
	public string STATS_RUNSPEED_NAME = "Run Speed";
	public int STATS_RUNSPEED_COST = 500;
	public int STATS_RUNSPEED_LEVEL = 5;
	public string STATS_RUNSPEED_TEXT = "Increase max run speed";
	public Texture STATS_RUNSPEED_TEXTURE;
	public bool STATS_RUNSPEED_PURCHASED;
	public bool STATS_RUNSPEED_EQUIPPED;
	public int STATS_RUNSPEED_POINTS;
	public string STATS_DOUBLEXP_NAME = "x2 XP";
	public int STATS_DOUBLEXP_COST = 500;
	public int STATS_DOUBLEXP_LEVEL = 2;
	public string STATS_DOUBLEXP_TEXT = "Double experience gains until death";
	public Texture STATS_DOUBLEXP_TEXTURE;
	public bool STATS_DOUBLEXP_PURCHASED;
	public bool STATS_DOUBLEXP_EQUIPPED;
	public int STATS_DOUBLEXP_POINTS;
	public string STATS_DOUBLEG_NAME = "x2 GOLD";
	public int STATS_DOUBLEG_COST = 2000;
	public int STATS_DOUBLEG_LEVEL = 5;
	public string STATS_DOUBLEG_TEXT = "Double gold gains until death";
	public Texture STATS_DOUBLEG_TEXTURE;
	public bool STATS_DOUBLEG_PURCHASED;
	public bool STATS_DOUBLEG_EQUIPPED;
	public int STATS_DOUBLEG_POINTS;
	/// <summary>
	/// BUY renames the ability after purchase, and its page then reads the new name.
	/// </summary>
	public string ABIL_SLOW_NAME = "SLOW MOTION ABILITY";
	public int ABIL_SLOW_COST = 2000;
	public float ABIL_SLOW_FIRERATE;
	public int ABIL_SLOW_LEVEL = 5;
	public string ABIL_SLOW_TEXT = "TIME SLOWS TO HALF NORMAL";
	public Texture ABIL_SLOW_TEXTURE;
	public bool ABIL_SLOW_PURCHASED;
	public bool ABIL_SLOW_EQUIPPED;
	public int ABIL_SLOW_MINDAM;
	public int ABIL_SLOW_MAXDAM;
	/// <summary>
	/// Armor colors map to pageOpen 7, 8 and 9, which EQUIP turns into changeColor ids 0, 1 and 2.
	/// </summary>
	public string ARMOR_RED_NAME = "RED";
	public int ARMOR_RED_COST = 500;
	public float ARMOR_RED_FIRERATE;
	public int ARMOR_RED_LEVEL = 1;
	public string ARMOR_RED_TEXT = "Change armor color to red";
	public Texture ARMOR_RED_TEXTURE;
	public bool ARMOR_RED_PURCHASED;
	public bool ARMOR_RED_EQUIPPED;
	public int ARMOR_RED_MINDAM;
	public int ARMOR_RED_MAXDAM;
	public string ARMOR_BLUE_NAME = "BLUE";
	public int ARMOR_BLUE_COST = 500;
	public float ARMOR_BLUE_FIRERATE;
	public int ARMOR_BLUE_LEVEL = 1;
	public string ARMOR_BLUE_TEXT = "Change armor color to blue";
	public Texture ARMOR_BLUE_TEXTURE;
	public bool ARMOR_BLUE_PURCHASED;
	public bool ARMOR_BLUE_EQUIPPED;
	public int ARMOR_BLUE_MINDAM;
	public int ARMOR_BLUE_MAXDAM;
	public string ARMOR_GREEN_NAME = "GREEN";
	public int ARMOR_GREEN_COST = 500;
	public float ARMOR_GREEN_FIRERATE;
	public int ARMOR_GREEN_LEVEL = 1;
	public string ARMOR_GREEN_TEXT = "Change armor color to green";
	public Texture ARMOR_GREEN_TEXTURE;
	public bool ARMOR_GREEN_PURCHASED;
	public bool ARMOR_GREEN_EQUIPPED;
	public int ARMOR_GREEN_MINDAM;
	public int ARMOR_GREEN_MAXDAM;
	/// <summary>
	/// This button and SHOP_MENU_COL are never looked up by tag, so they must be assigned in the
	/// Inspector before Start runs.
	/// </summary>
	public GameObject slowMoButton;
	public GameObject SHOP_MENU_WEP;
	public GameObject SHOP_MENU_MAP;
	public GameObject SHOP_MENU_STATS;
	public GameObject SHOP_MENU_ABIL;
	public GameObject SHOP_MENU_COL;
	public GameObject BuyAmmoGO;
	/// <summary>
	/// Holds one entry per quick slot, each the pageOpen code of the weapon setSlot assigned.
	/// Entries stay 0 until set.
	/// </summary>
	public int[] slotArray;
	public GameObject slotob;
	public Canvas hs;
	/// <summary>
	/// Code of the last weapon or armor page shown: 1 SMG, 2 M4, 3 AK, 4 DE, 5 RPG, 6 P90, 7 red, 8
	/// blue, 9 green. Stats, map and ability pages and clear leave it unchanged.
	/// </summary>
	public int pageOpen;
	/// <summary>
	/// Fetched again by each BUY from the object tagged Settings; BUY sets its akBought flag.
	/// </summary>
	public GetScore csScript;
	public int wepID;
	/// <summary>
	/// Assigned in the Inspector. Start can call changeColor before any tag lookup, so these
	/// renderers must already be set.
	/// </summary>
	public Renderer playerBody;
	public Renderer playerArms;

	/// <summary>
	/// Finds the highscores (menu) canvas.
	/// </summary>
	public virtual void Awake()
	{
		// Runs before Start. If no object carries the tag, FindWithTag returns null and the
		// GetComponent call throws.
		hs = (Canvas)GameObject.FindWithTag("highscores").GetComponent(typeof(Canvas));
	}

	/// <summary>
	/// Order matters: the quick slots are hidden and the saved color applied first. Then every
	/// tagged reference is resolved, and only after that are panels, buttons and weapon models
	/// switched off.
	/// </summary>
	public virtual void Start()
	{
		// The quick slots start hidden. Weapon pages show them only for owned weapons.
		slotob = GameObject.FindWithTag("quickSlotsOB");

		for (int i = 0; i < slotob.transform.childCount; i++)
		{
			slotob.transform.GetChild(i).gameObject.SetActive(false);
		}

		// Re-applies the color id that changeColor saved. With no saved key the renderers keep
		// their current material colors.
		if (PlayerPrefs.HasKey("ARMORCOLOR"))
		{
			int colorID = PlayerPrefs.GetInt("ARMORCOLOR");
			changeColor(colorID);
		}

		muzzleFlash = GameObject.FindWithTag("MuzzleFlash");
		item_name = (Text)GameObject.FindWithTag("ITEM_NAME").GetComponent(typeof(Text));
		item_cost = (Text)GameObject.FindWithTag("ITEM_COST").GetComponent(typeof(Text));
		item_firerate = (Text)GameObject.FindWithTag("ITEM_FIRERATE").GetComponent(typeof(Text));
		item_level = (Text)GameObject.FindWithTag("ITEM_LEVEL").GetComponent(typeof(Text));
		item_text = (Text)GameObject.FindWithTag("ITEM_TEXT").GetComponent(typeof(Text));
		item_image = GameObject.FindWithTag("ITEM_IMAGE");
		stats_firerate = (Text)GameObject.FindWithTag("fire_rate").GetComponent(typeof(Text));
		item_minDam = (Text)GameObject.FindWithTag("ITEM_MINDAM").GetComponent(typeof(Text));
		item_maxDam = (Text)GameObject.FindWithTag("ITEM_MAXDAM").GetComponent(typeof(Text));
		buy_button = GameObject.FindWithTag("buybtn");
		equip_button = GameObject.FindWithTag("equipbtn");
		SHOP_MENU_WEP = GameObject.FindWithTag("SHOP_MENU_WEP");
		SHOP_MENU_MAP = GameObject.FindWithTag("SHOP_MENU_MAP");
		SHOP_MENU_STATS = GameObject.FindWithTag("SHOP_MENU_STATS");
		SHOP_MENU_ABIL = GameObject.FindWithTag("SHOP_MENU_ABIL");
		player = GameObject.FindWithTag("Player");
		ak = GameObject.FindWithTag("WEP_AK");
		de = GameObject.FindWithTag("WEP_DE");
		p90 = GameObject.FindWithTag("WEP_P90");
		rpg = GameObject.FindWithTag("WEP_RPG");
		BuyAmmoGO = GameObject.FindWithTag("BuyAmmoGO");
		// Both quick slots hold 0, meaning no page, until setSlot fills them.
		slotArray = new int[2];
		quickSlot01 = GameObject.FindWithTag("quickslot1");
		// The shop opens with every category panel and both action buttons hidden, so nothing can
		// be bought until a category and an item are picked.
		SHOP_MENU_WEP.active = false;
		SHOP_MENU_MAP.active = false;
		SHOP_MENU_STATS.active = false;
		SHOP_MENU_ABIL.active = false;
		SHOP_MENU_COL.active = false;
		slowMoButton.active = false;
		equip_button.active = false;
		buy_button.active = false;
		// The weapon models found above are deactivated here.
		ak.active = false;
		de.active = false;
		p90.active = false;
		rpg.active = false;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = defaultTexture;
		// The RPG ammo purchase object stays hidden until an owned RPG page shows it.
		BuyAmmoGO.active = false;
	}

	/// <summary>
	/// Clears the detail area, then shows only the panel for the given window: 0 weapons, 1 map, 2
	/// stats, 3 ability, 4 colors. Both buttons are hidden until an item is picked. Any other value
	/// only clears and leaves the panels as they were.
	/// </summary>
	public virtual void menuOpen(int window)
	{
		clear();
		switch (window)
		{
			case 0:
			{
				SHOP_MENU_STATS.active = false;
				SHOP_MENU_WEP.active = true;
				SHOP_MENU_MAP.active = false;
				SHOP_MENU_ABIL.active = false;
				SHOP_MENU_COL.active = false;
				equip_button.active = false;
				buy_button.active = false;
				break;
			}
			case 1:
			{
				SHOP_MENU_STATS.active = false;
				SHOP_MENU_WEP.active = false;
				SHOP_MENU_MAP.active = true;
				SHOP_MENU_ABIL.active = false;
				SHOP_MENU_COL.active = false;
				equip_button.active = false;
				buy_button.active = false;
				break;
			}
			case 2:
			{
				SHOP_MENU_STATS.active = true;
				SHOP_MENU_WEP.active = false;
				SHOP_MENU_MAP.active = false;
				SHOP_MENU_ABIL.active = false;
				SHOP_MENU_COL.active = false;
				equip_button.active = false;
				buy_button.active = false;
				break;
			}
			case 3:
			{
				SHOP_MENU_STATS.active = false;
				SHOP_MENU_WEP.active = false;
				SHOP_MENU_MAP.active = false;
				SHOP_MENU_ABIL.active = true;
				SHOP_MENU_COL.active = false;
				equip_button.active = false;
				buy_button.active = false;
				break;
			}
			case 4:
			{
				SHOP_MENU_STATS.active = false;
				SHOP_MENU_WEP.active = false;
				SHOP_MENU_MAP.active = false;
				SHOP_MENU_ABIL.active = false;
				SHOP_MENU_COL.active = true;
				equip_button.active = false;
				buy_button.active = false;
				break;
			}
			default:
			{
				break;
			}
		}
	}

	/// <summary>
	/// Toggles the shop: opens it while it is hidden, closes it while it is shown.
	/// </summary>
	public virtual void btnPress()
	{
		if (!gameObject.activeSelf)
		{
			Open();
		}
		else
		{
			Close();
		}
	}

	/// <summary>
	/// Brings back the highscores view and the menu button, then deactivates the shop. The shop
	/// Canvas is re-enabled first so it is visible the next time Open activates the object.
	/// </summary>
	public virtual void Close()
	{
		((gameSettings)GameObject.FindWithTag("Settings").GetComponent(typeof(gameSettings))).highScores.active = true;
		((Canvas)this.gameObject.GetComponent(typeof(Canvas))).enabled = true;
		Button buttonEnabled = (Button)GameObject.FindWithTag("BTN_MENU").GetComponent(typeof(Button));
		buttonEnabled.interactable = true;
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides highscores and locks the menu button so the shop can't be opened twice. It refreshes
	/// the quick revive count from the player's LevelS before the shop becomes active.
	/// </summary>
	public virtual void Open()
	{
		((gameSettings)GameObject.FindWithTag("Settings").GetComponent(typeof(gameSettings))).highScores.active = false;
		Button buttonDisabled = (Button)GameObject.FindWithTag("BTN_MENU").GetComponent(typeof(Button));
		buttonDisabled.interactable = false;
		quickRevives.text = ((LevelS)player.GetComponent(typeof(LevelS))).quickRevives.ToString();
		this.gameObject.SetActive(true);
	}

	/// <summary>
	/// Resolves the name, cost, level, text, image and button references by tag again. The fire
	/// rate, damage and stats texts keep the references Start found.
	/// </summary>
	public virtual void updateobjects()
	{
		item_name = (Text)GameObject.FindWithTag("ITEM_NAME").GetComponent(typeof(Text));
		item_cost = (Text)GameObject.FindWithTag("ITEM_COST").GetComponent(typeof(Text));
		item_level = (Text)GameObject.FindWithTag("ITEM_LEVEL").GetComponent(typeof(Text));
		item_text = (Text)GameObject.FindWithTag("ITEM_TEXT").GetComponent(typeof(Text));
		item_image = GameObject.FindWithTag("ITEM_IMAGE");
		buy_button = GameObject.FindWithTag("buybtn");
		equip_button = GameObject.FindWithTag("equipbtn");
	}

	/// <summary>
	/// All weapon pages follow one pattern: set pageOpen, fill every detail text, set the muzzle
	/// flash rate, then show the equip button and quick slots if the weapon is owned, or the buy
	/// button without slots if not. The fire value is formatted like "0.1 p/s" from 0.1f.
	/// </summary>
	public virtual void SMG()
	{
		pageOpen = 1;
		item_name.text = WEP_SMG_NAME;
		item_cost.text = WEP_SMG_COST.ToString();
		item_firerate.text = string.Empty + WEP_SMG_FIRERATE + " p/s";
		item_level.text = WEP_SMG_LEVEL.ToString();
		item_text.text = WEP_SMG_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = WEP_SMG_TEXTURE;
		item_minDam.text = WEP_SMG_MINDAM.ToString();
		item_maxDam.text = WEP_SMG_MAXDAM.ToString();
		((muzzleFlashGenerator)this.muzzleFlash.GetComponent(typeof(muzzleFlashGenerator))).rate = 5;
		// Only the RPG page can show the ammo purchase object, so every other weapon page hides
		// it.
		BuyAmmoGO.active = false;

		if (WEP_SMG_PURCHASED)
		{
			SHOWQUICKSLOTS();
			buy_button.active = false;
			equip_button.active = true;
		}
		else
		{
			buy_button.active = true;
			equip_button.active = false;
			HIDEQUICKSLOTS();
		}
	}

	public virtual void M4()
	{
		pageOpen = 2;
		item_name.text = WEP_M4_NAME;
		item_cost.text = WEP_M4_COST.ToString();
		item_firerate.text = string.Empty + WEP_M4_FIRERATE + " p/s";
		item_level.text = WEP_M4_LEVEL.ToString();
		item_text.text = WEP_M4_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = WEP_M4_TEXTURE;
		item_minDam.text = WEP_M4_MINDAM.ToString();
		item_maxDam.text = WEP_M4_MAXDAM.ToString();
		((muzzleFlashGenerator)this.muzzleFlash.GetComponent(typeof(muzzleFlashGenerator))).rate = 7;
		BuyAmmoGO.active = false;

		if (WEP_M4_PURCHASED)
		{
			SHOWQUICKSLOTS();
			buy_button.active = false;
			equip_button.active = true;
		}
		else
		{
			buy_button.active = true;
			equip_button.active = false;
			HIDEQUICKSLOTS();
		}
	}

	public virtual void AK()
	{
		pageOpen = 3;
		item_name.text = WEP_AK_NAME;
		item_cost.text = WEP_AK_COST.ToString();
		item_firerate.text = string.Empty + WEP_AK_FIRERATE + " p/s";
		item_level.text = WEP_AK_LEVEL.ToString();
		item_text.text = WEP_AK_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = WEP_AK_TEXTURE;
		item_minDam.text = WEP_AK_MINDAM.ToString();
		item_maxDam.text = WEP_AK_MAXDAM.ToString();
		((muzzleFlashGenerator)this.muzzleFlash.GetComponent(typeof(muzzleFlashGenerator))).rate = 8;
		BuyAmmoGO.active = false;

		if (WEP_AK_PURCHASED)
		{
			SHOWQUICKSLOTS();
			buy_button.active = false;
			equip_button.active = true;
		}
		else
		{
			buy_button.active = true;
			equip_button.active = false;
			HIDEQUICKSLOTS();
		}
	}

	/// <summary>
	/// Unlike the other weapon pages, this shows the ammo purchase object when the RPG is owned and
	/// leaves it as it was otherwise.
	/// </summary>
	public virtual void RPG()
	{
		pageOpen = 5;
		item_name.text = WEP_RPG_NAME;
		item_cost.text = WEP_RPG_COST.ToString();
		item_firerate.text = string.Empty + WEP_RPG_FIRERATE + " p/s";
		item_level.text = WEP_RPG_LEVEL.ToString();
		item_text.text = WEP_RPG_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = WEP_RPG_TEXTURE;
		item_minDam.text = WEP_RPG_MINDAM.ToString();
		item_maxDam.text = WEP_RPG_MAXDAM.ToString();
		((muzzleFlashGenerator)this.muzzleFlash.GetComponent(typeof(muzzleFlashGenerator))).rate = 1;

		if (WEP_RPG_PURCHASED)
		{
			SHOWQUICKSLOTS();
			BuyAmmoGO.active = true;
			buy_button.active = false;
			equip_button.active = true;
		}
		else
		{
			buy_button.active = true;
			equip_button.active = false;
			HIDEQUICKSLOTS();
		}
	}

	public virtual void DE()
	{
		// The Desert Eagle uses code 4 and the RPG code 5. EQUIP passes these codes straight to
		// weaponSwitch, so they must match its numbering.
		pageOpen = 4;
		item_name.text = WEP_DE_NAME;
		item_cost.text = WEP_DE_COST.ToString();
		item_firerate.text = string.Empty + WEP_DE_FIRERATE + " p/s";
		item_level.text = WEP_DE_LEVEL.ToString();
		item_text.text = WEP_DE_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = WEP_DE_TEXTURE;
		item_minDam.text = WEP_DE_MINDAM.ToString();
		item_maxDam.text = WEP_DE_MAXDAM.ToString();
		BuyAmmoGO.active = false;
		((muzzleFlashGenerator)this.muzzleFlash.GetComponent(typeof(muzzleFlashGenerator))).rate = 3;

		if (WEP_DE_PURCHASED)
		{
			SHOWQUICKSLOTS();
			buy_button.active = false;
			equip_button.active = true;
		}
		else
		{
			buy_button.active = true;
			equip_button.active = false;
			HIDEQUICKSLOTS();
		}
	}

	public virtual void P90()
	{
		pageOpen = 6;
		item_name.text = WEP_P90_NAME;
		item_cost.text = WEP_P90_COST.ToString();
		item_firerate.text = string.Empty + WEP_P90_FIRERATE + " p/s";
		item_level.text = WEP_P90_LEVEL.ToString();
		item_text.text = WEP_P90_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = WEP_P90_TEXTURE;
		item_minDam.text = WEP_P90_MINDAM.ToString();
		item_maxDam.text = WEP_P90_MAXDAM.ToString();
		BuyAmmoGO.active = false;
		((muzzleFlashGenerator)this.muzzleFlash.GetComponent(typeof(muzzleFlashGenerator))).rate = 3;

		if (WEP_P90_PURCHASED)
		{
			SHOWQUICKSLOTS();
			buy_button.active = false;
			equip_button.active = true;
		}
		else
		{
			buy_button.active = true;
			equip_button.active = false;
			HIDEQUICKSLOTS();
		}
	}

	/// <summary>
	/// Activates every child of the slotob object found in Start, and HIDEQUICKSLOTS deactivates
	/// them. Both need Start to have run first.
	/// </summary>
	public virtual void SHOWQUICKSLOTS()
	{
		for (int i = 0; i < slotob.transform.childCount; i++)
		{
			slotob.transform.GetChild(i).gameObject.SetActive(true);
		}
	}

	public virtual void HIDEQUICKSLOTS()
	{
		for (int i = 0; i < slotob.transform.childCount; i++)
		{
			slotob.transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The map page does not set pageOpen, so EQUIP still acts on the last weapon or armor page.
	/// Once the map is bought, only the buy button is hidden; the equip button keeps its state.
	/// </summary>
	public virtual void FOR()
	{
		if (MAP_FOR_EQUIPPED)
		{
		}

		item_name.text = MAP_FOR_NAME;
		item_cost.text = MAP_FOR_COST.ToString();
		item_level.text = MAP_FOR_LEVEL.ToString();
		item_text.text = MAP_FOR_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = MAP_FOR_TEXTURE;
		// "NA" fills the weapon-only stats that don't apply to this item.
		item_firerate.text = "NA";
		item_minDam.text = "NA";
		item_maxDam.text = "NA";

		if (MAP_FOR_PURCHASED)
		{
			buy_button.active = false;
		}
		else
		{
			buy_button.active = true;
			equip_button.active = false;
		}
	}

	/// <summary>
	/// This changes the buttons only while the upgrade is unbought. After a purchase, BUY has
	/// already shown the buy button again, so the upgrade can be bought again at its raised cost
	/// and level.
	/// </summary>
	public virtual void HEALTH()
	{
		item_name.text = STATS_HP_NAME;
		item_cost.text = STATS_HP_COST.ToString();
		item_level.text = STATS_HP_LEVEL.ToString();
		item_text.text = STATS_HP_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = STATS_HP_TEXTURE;
		item_firerate.text = "NA";
		item_minDam.text = "NA";
		item_maxDam.text = "NA";

		if (!STATS_HP_PURCHASED)
		{
			buy_button.active = true;
			equip_button.active = false;
		}
	}

	/// <summary>
	/// Works like HEALTH: the buy button stays available after each purchase, and the displayed
	/// cost and level are redrawn from the raised fields.
	/// </summary>
	public virtual void AMMO()
	{
		item_name.text = STATS_AMMO_NAME;
		item_cost.text = STATS_AMMO_COST.ToString();
		item_level.text = STATS_AMMO_LEVEL.ToString();
		item_text.text = STATS_AMMO_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = STATS_AMMO_TEXTURE;
		item_firerate.text = "NA";
		item_minDam.text = "NA";
		item_maxDam.text = "NA";

		if (!STATS_AMMO_PURCHASED)
		{
			buy_button.active = true;
			equip_button.active = false;
		}
	}

	/// <summary>
	/// After one purchase the buy button is hidden, so the speed bonus in BUY is granted once per
	/// session.
	/// </summary>
	public virtual void RUNS()
	{
		item_name.text = STATS_RUNSPEED_NAME;
		item_cost.text = STATS_RUNSPEED_COST.ToString();
		item_level.text = STATS_RUNSPEED_LEVEL.ToString();
		item_text.text = STATS_RUNSPEED_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = STATS_RUNSPEED_TEXTURE;
		item_firerate.text = "NA";
		item_minDam.text = "NA";
		item_maxDam.text = "NA";

		if (STATS_RUNSPEED_PURCHASED)
		{
			buy_button.active = false;
		}
		else
		{
			buy_button.active = true;
			equip_button.active = false;
		}
	}

	/// <summary>
	/// A single purchase that hides the buy button afterward; the effect is the doubleExp flag BUY
	/// sets on LevelS.
	/// </summary>
	public virtual void DXP()
	{
		item_name.text = STATS_DOUBLEXP_NAME;
		item_cost.text = STATS_DOUBLEXP_COST.ToString();
		item_level.text = STATS_DOUBLEXP_LEVEL.ToString();
		item_text.text = STATS_DOUBLEXP_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = STATS_DOUBLEXP_TEXTURE;
		item_firerate.text = "NA";
		item_minDam.text = "NA";
		item_maxDam.text = "NA";

		if (STATS_DOUBLEXP_PURCHASED)
		{
			buy_button.active = false;
		}
		else
		{
			buy_button.active = true;
			equip_button.active = false;
		}
	}

	/// <summary>
	/// A single purchase like DXP; BUY sets doubleG on LevelS.
	/// </summary>
	public virtual void DG()
	{
		item_name.text = STATS_DOUBLEG_NAME;
		item_cost.text = STATS_DOUBLEG_COST.ToString();
		item_level.text = STATS_DOUBLEG_LEVEL.ToString();
		item_text.text = STATS_DOUBLEG_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = STATS_DOUBLEG_TEXTURE;
		item_firerate.text = "NA";
		item_minDam.text = "NA";
		item_maxDam.text = "NA";

		if (STATS_DOUBLEG_PURCHASED)
		{
			buy_button.active = false;
		}
		else
		{
			buy_button.active = true;
			equip_button.active = false;
		}
	}

	/// <summary>
	/// This page never shows the equip button. The ability is used through slowMoButton, which BUY
	/// enables.
	/// </summary>
	public virtual void SLOWMO()
	{
		item_name.text = ABIL_SLOW_NAME;
		item_cost.text = ABIL_SLOW_COST.ToString();
		item_level.text = ABIL_SLOW_LEVEL.ToString();
		item_text.text = ABIL_SLOW_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = ABIL_SLOW_TEXTURE;
		item_firerate.text = "NA";
		item_minDam.text = "NA";
		item_maxDam.text = "NA";

		if (ABIL_SLOW_PURCHASED)
		{
			buy_button.active = false;
		}
		else
		{
			buy_button.active = true;
			equip_button.active = false;
		}
	}

	/// <summary>
	/// Armor pages set pageOpen to 7, 8 or 9 so EQUIP knows which color to apply.
	/// </summary>
	public virtual void colorRed()
	{
		pageOpen = 7;
		item_name.text = ARMOR_RED_NAME;
		item_cost.text = ARMOR_RED_COST.ToString();
		item_level.text = ARMOR_RED_LEVEL.ToString();
		item_text.text = ARMOR_RED_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = ARMOR_RED_TEXTURE;
		item_firerate.text = "NA";
		item_minDam.text = "NA";
		item_maxDam.text = "NA";

		if (ARMOR_RED_PURCHASED)
		{
			buy_button.active = false;
			equip_button.active = true;
		}
		else
		{
			buy_button.active = true;
			equip_button.active = false;
		}
	}

	public virtual void colorBlue()
	{
		pageOpen = 8;
		item_name.text = ARMOR_BLUE_NAME;
		item_cost.text = ARMOR_BLUE_COST.ToString();
		item_level.text = ARMOR_BLUE_LEVEL.ToString();
		item_text.text = ARMOR_BLUE_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = ARMOR_BLUE_TEXTURE;
		item_firerate.text = "NA";
		item_minDam.text = "NA";
		item_maxDam.text = "NA";

		if (ARMOR_BLUE_PURCHASED)
		{
			buy_button.active = false;
			equip_button.active = true;
		}
		else
		{
			buy_button.active = true;
			equip_button.active = false;
		}
	}

	public virtual void colorGreen()
	{
		pageOpen = 9;
		item_name.text = ARMOR_GREEN_NAME;
		item_cost.text = ARMOR_GREEN_COST.ToString();
		item_level.text = ARMOR_GREEN_LEVEL.ToString();
		item_text.text = ARMOR_GREEN_TEXT;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = ARMOR_GREEN_TEXTURE;
		item_firerate.text = "NA";
		item_minDam.text = "NA";
		item_maxDam.text = "NA";

		if (ARMOR_GREEN_PURCHASED)
		{
			buy_button.active = false;
			equip_button.active = true;
		}
		else
		{
			buy_button.active = true;
			equip_button.active = false;
		}
	}

	/// <summary>
	/// Blanks every detail text, restores the default image and hides the ammo object and the quick
	/// slots. pageOpen is left as it was.
	/// </summary>
	public virtual void clear()
	{
		item_name.text = string.Empty;
		item_cost.text = string.Empty;
		item_level.text = string.Empty;
		item_text.text = string.Empty;
		((RawImage)item_image.GetComponent(typeof(RawImage))).texture = defaultTexture;
		item_firerate.text = string.Empty;
		item_minDam.text = string.Empty;
		item_maxDam.text = string.Empty;
		BuyAmmoGO.active = false;
		HIDEQUICKSLOTS();
	}

	/// <summary>
	/// Checks level and gold against the displayed texts, takes the gold, then walks a chain of
	/// name comparisons and grants the first match. It updates flags, names, buttons and, for stat
	/// upgrades, other player components.
	/// </summary>
	public virtual void BUY()
	{
		csScript = (GetScore)GameObject.FindWithTag("Settings").GetComponent("GetScore");

		// The player needs level at least the shown level and gold at least the shown cost.
		// Example: the first health upgrade shows level 3 and cost 500, so level 3 with 500 gold
		// passes.
		if (((LevelS)player.GetComponent(typeof(LevelS))).level >= UnityBuiltins.parseInt(item_level.text) && ((LevelS)player.GetComponent(typeof(LevelS))).gold >= UnityBuiltins.parseInt(item_cost.text))
		{

			((LevelS)player.GetComponent(typeof(LevelS))).gold = ((LevelS)player.GetComponent(typeof(LevelS))).gold - UnityBuiltins.parseInt(item_cost.text);
			// Gold is taken before the name is matched, so every branch below runs on an item
			// already paid for.
			buy_button.active = false;

			// Weapon, map and armor names are matched as literals. After a purchase the shown name
			// and name field get a suffix such as " - PURCHASED", so they no longer equal these
			// literals.
			if (item_name.text == "SMG")
			{
				SHOWQUICKSLOTS();
				WEP_SMG_PURCHASED = true;
				WEP_SMG_NAME = "SMG - PURCHASED";
				item_name.text = "SMG - PURCHASED";
				equip_button.active = true;
				buy_button.active = false;
			}
			else
			{
				if (item_name.text == "M4A1")
				{
					SHOWQUICKSLOTS();
					WEP_M4_PURCHASED = true;
					WEP_M4_NAME = "M4A1 - PURCHASED";
					item_name.text = "M4A1 - PURCHASED";
					equip_button.active = true;
					buy_button.active = false;
				}
				else
				{
					if (item_name.text == "AK")
					{
						SHOWQUICKSLOTS();
						// Only the AK purchase is also recorded on the GetScore component.
						csScript.akBought = true;
						WEP_AK_PURCHASED = true;
						WEP_AK_NAME = "AK - PURCHASED";
						item_name.text = "AK - PURCHASED";
						equip_button.active = true;
						buy_button.active = false;
					}
					else
					{
						if (item_name.text == "DESERT EAGLE")
						{
							SHOWQUICKSLOTS();
							WEP_DE_PURCHASED = true;
							WEP_DE_NAME = "DESERT.E - PURCHASED";
							item_name.text = "DESERT.E - PURCHASED";
							equip_button.active = true;
							buy_button.active = false;
						}
						else
						{
							if (item_name.text == "RPG")
							{
								SHOWQUICKSLOTS();
								WEP_RPG_PURCHASED = true;
								WEP_RPG_NAME = "RPG - PURCHASED";
								item_name.text = "RPG - PURCHASED";
								equip_button.active = true;
								buy_button.active = false;
								BuyAmmoGO.active = true;
							}
							else
							{
								if (item_name.text == "P90")
								{
									SHOWQUICKSLOTS();
									WEP_P90_PURCHASED = true;
									WEP_P90_NAME = "P90 - PURCHASED";
									item_name.text = "P90 - PURCHASED";
									equip_button.active = true;
									buy_button.active = false;
								}
								else
								{
									if (item_name.text == "FOREST")
									{
										MAP_FOR_PURCHASED = true;
										MAP_FOR_NAME = "FOREST UNLOCKED";
										item_name.text = "FOREST UNLOCKED";
										buy_button.active = false;

										// This guard ensures the object tagged FOR_UNLOCK is
										// destroyed only once.
										if (!MAP_FOR_EQUIPPED)
										{
											GameObject unlockerGO = GameObject.FindWithTag("FOR_UNLOCK");
											UnityEngine.Object.Destroy(unlockerGO);
											MAP_FOR_EQUIPPED = true;
										}
									}
									else
									{
										// Stat and ability names are compared against the fields,
										// so they still match after the fields change.
										if (item_name.text == this.STATS_HP_NAME)
										{
											STATS_HP_PURCHASED = true;
											((health)player.GetComponent(typeof(health))).maxHealth = ((health)player.GetComponent(typeof(health))).maxHealth + 25;
											// Cost triples with each purchase (500, 1500, 4500)
											// and the required level rises by 2 (3, 5, 7). The buy
											// button is shown again and HEALTH redraws the new
											// price and level, so the next BUY parses the raised
											// values.
											STATS_HP_COST += STATS_HP_COST * 2;
											STATS_HP_LEVEL += 2;
											buy_button.active = true;
											HEALTH();
										}
										else
										{
											if (item_name.text == this.STATS_AMMO_NAME)
											{
												STATS_AMMO_PURCHASED = true;
												((gun2)GameObject.FindWithTag("gun").GetComponent(typeof(gun2))).ammoMax = ((gun2)GameObject.FindWithTag("gun").GetComponent(typeof(gun2))).ammoMax + 250;
												// Same progression as health. Each purchase also
												// adds 250 to ammoMax on the object tagged gun.
												STATS_AMMO_COST += STATS_AMMO_COST * 2;
												STATS_AMMO_LEVEL += 2;
												buy_button.active = true;
												AMMO();
											}
											else
											{
												if (item_name.text == this.STATS_RUNSPEED_NAME)
												{
													// Adds 2 to both the PlayerRelativeControl forward
													// speed and the CharacterMotor max forward speed so
													// the two movement paths stay in step.
													STATS_RUNSPEED_PURCHASED = true;
													((PlayerRelativeControl)player.GetComponent(typeof(PlayerRelativeControl))).forwardSpeed = ((PlayerRelativeControl)player.GetComponent(typeof(PlayerRelativeControl))).forwardSpeed + 2;
													CharacterMotor charMotor = (CharacterMotor)player.GetComponent(typeof(CharacterMotor));
													charMotor.movement.maxForwardSpeed = charMotor.movement.maxForwardSpeed + 2;
													RUNS();
												}
												else
												{
													if (item_name.text == this.STATS_DOUBLEXP_NAME)
													{
														STATS_DOUBLEXP_PURCHASED = true;
														((LevelS)player.GetComponent(typeof(LevelS))).doubleExp = true;
														DXP();
													}
													else
													{
														if (item_name.text == this.STATS_DOUBLEG_NAME)
														{
															STATS_DOUBLEG_PURCHASED = true;
															((LevelS)player.GetComponent(typeof(LevelS))).doubleG = true;
															DG();
														}
														else
														{
															if (item_name.text == this.ABIL_SLOW_NAME)
															{
																ABIL_SLOW_PURCHASED = true;
																ABIL_SLOW_NAME = "SLOW MOTION ABILITY - PURCHASED";
																item_name.text = "SLOW MOTION ABILITY - PURCHASED";
																equip_button.active = false;
																buy_button.active = false;
																// Makes the slow motion button available. Start had
																// hidden it.
																slowMoButton.active = true;
															}
															else
															{
																if (item_name.text == "RED")
																{
																	// The armor branches only mark the color as owned.
																	// The color itself is applied by EQUIP through
																	// changeColor.
																	UnityEngine.Debug.Log("RED");
																	ARMOR_RED_PURCHASED = true;
																	ARMOR_RED_NAME = "RED - PURCHASED";
																	item_name.text = "RED - PURCHASED";
																	equip_button.active = true;
																	buy_button.active = false;
																}
																else
																{
																	if (item_name.text == "BLUE")
																	{
																		ARMOR_BLUE_PURCHASED = true;
																		ARMOR_BLUE_NAME = "BLUE - PURCHASED";
																		item_name.text = "BLUE - PURCHASED";
																		equip_button.active = true;
																		buy_button.active = false;
																	}
																	else
																	{
																		if (item_name.text == "GREEN")
																		{
																			ARMOR_GREEN_PURCHASED = true;
																			ARMOR_GREEN_NAME = "GREEN - PURCHASED";
																			item_name.text = "GREEN - PURCHASED";
																			equip_button.active = true;
																			buy_button.active = false;
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		// Logged after every BUY call, whether or not anything was bought.
		Debug.Log("AK BOUGHT = " + csScript.akBought);
	}

	/// <summary>
	/// Codes 1 to 6 go to weaponSwitch unchanged, and codes 7 to 9 become armor color ids 0 to 2.
	/// Code 0 and any other value do nothing. Ownership is not checked here; item pages show the
	/// equip button only for owned items.
	/// </summary>
	public virtual void EQUIP()
	{
		switch (pageOpen)
		{
			case 0:
			{
				break;
			}
			case 1:
			{
				weaponSwitch(pageOpen);
				break;
			}
			case 2:
			{
				weaponSwitch(pageOpen);
				break;
			}
			case 3:
			{
				weaponSwitch(pageOpen);
				break;
			}
			case 4:
			{
				weaponSwitch(pageOpen);
				break;
			}
			case 5:
			{
				weaponSwitch(pageOpen);
				break;
			}
			case 6:
			{
				weaponSwitch(pageOpen);
				break;
			}
			case 7:
			{
				changeColor(0);
				break;
			}
			case 8:
			{
				changeColor(1);
				break;
			}
			case 9:
			{
				changeColor(2);
				break;
			}
			default:
			{
				break;
			}
		}
	}

	/// <summary>
	/// Refills the RPG to ammoRPGmax for a flat 500 gold. It runs only when the RPG is at least one
	/// round short and the player has 500 gold, so a full magazine costs nothing.
	/// </summary>
	public virtual void buyAmmo()
	{
		gun2 gun = (gun2)GameObject.FindWithTag("gun").GetComponent(typeof(gun2));

		// The check needs at least one missing round and 500 gold. Example: with ammoRPGmax 5 and
		// ammoRPG 4, it takes 500 gold and sets ammo to 5.
		if (gun.ammoRPG <= ((gun2)GameObject.FindWithTag("gun").GetComponent(typeof(gun2))).ammoRPGmax - 1 && ((LevelS)player.GetComponent(typeof(LevelS))).gold >= 500)
		{
			((LevelS)player.GetComponent(typeof(LevelS))).gold = ((LevelS)player.GetComponent(typeof(LevelS))).gold - 500;
			((gun2)GameObject.FindWithTag("gun").GetComponent(typeof(gun2))).ammoRPG = ((gun2)GameObject.FindWithTag("gun").GetComponent(typeof(gun2))).ammoRPGmax;
		}
	}

	/// <summary>
	/// Stores the open page code in quick slot 0 or 1 and copies the displayed item texture onto
	/// that slot's icon. Any slotID outside 0 to 1 throws on the array write, because slotArray has
	/// only two entries.
	/// </summary>
	public virtual void setSlot(int slotID)
	{
		slotArray[slotID] = pageOpen;
		GameObject weaponSelectOB01 = GameObject.FindWithTag("WeaponSelectOB01");
		GameObject weaponSelectOB02 = GameObject.FindWithTag("WeaponSelectOB02");

		if (slotID == 0)
		{
			((RawImage)weaponSelectOB01.GetComponent(typeof(RawImage))).texture = ((RawImage)item_image.GetComponent(typeof(RawImage))).texture;
		}
		else
		{
			if (slotID == 1)
			{
				((RawImage)weaponSelectOB02.GetComponent(typeof(RawImage))).texture = ((RawImage)item_image.GetComponent(typeof(RawImage))).texture;
			}
		}
	}

	/// <summary>
	/// Equips the weapon stored in a quick slot through weaponSwitch. A slot that was never set
	/// passes 0.
	/// </summary>
	public virtual void slotSwitch(int sid)
	{
		switch (sid)
		{
			case 0:
			{
				weaponSwitch(slotArray[0]);
				break;
			}
			case 1:
			{
				weaponSwitch(slotArray[1]);
				break;
			}
			default:
			{
				break;
			}
		}
	}

	/// <summary>
	/// Saves the id under ARMORCOLOR so Start can restore it, then tints the body and arms with the
	/// same color. Ids other than 0, 1 and 2 do nothing and save nothing.
	/// </summary>
	public virtual void changeColor(int id)
	{
		switch (id)
		{
			case 0:
			{
				PlayerPrefs.SetInt("ARMORCOLOR", 0);
				playerBody.material.color = new Color32(145, 30, 30, 225);
				playerArms.material.color = new Color32(145, 30, 30, 225);
				break;
			}
			case 1:
			{
				PlayerPrefs.SetInt("ARMORCOLOR", 1);
				playerBody.material.color = new Color32(35, 70, 100, 225);
				playerArms.material.color = new Color32(35, 70, 100, 225);
				break;
			}
			case 2:
			{
				PlayerPrefs.SetInt("ARMORCOLOR", 2);
				playerBody.material.color = new Color32(55, 100, 35, 225);
				playerArms.material.color = new Color32(55, 100, 35, 225);
				break;
			}
		}
	}

	public virtual void Main()
	{
	}
}
