/*
 * Copies player, gun and wave values into HUD Text fields every physics step. Start looks up the
 * player, gun, shop and each Text by tag, so all those tags must exist before the first
 * FixedUpdate. FixedUpdate reads LevelS and health on the player, gun2 on the gun, shop for the
 * selected weapon and masterSpawnScript for the wave, and writes each value with ToString.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class statsUpdate : MonoBehaviour
{
	public GameObject player;

	public GameObject gun;

	public Text levelTXT;

	public Text expMAX;

	public Text expCUR;

	public Text healthCUR;

	public Text healthMAX;

	public Text ammoCUR;

	public Text ammoMAX;

	public Text killNO;

	public Text waveNO;

	public Text gold;

	public Text clip;

	public GameObject SShop;

	public int nextUpdate = 1;

	public virtual void Start()
	{
		this.gun = GameObject.FindWithTag("gun");
		player = GameObject.FindWithTag("Player");
		levelTXT = (Text)GameObject.FindWithTag("playerLEVEL").GetComponent(typeof(Text));
		expMAX = (Text)GameObject.FindWithTag("expMAX").GetComponent(typeof(Text));
		expCUR = (Text)GameObject.FindWithTag("expCUR").GetComponent(typeof(Text));
		healthCUR = (Text)GameObject.FindWithTag("healthCUR").GetComponent(typeof(Text));
		healthMAX = (Text)GameObject.FindWithTag("healthMAX").GetComponent(typeof(Text));
		ammoCUR = (Text)GameObject.FindWithTag("ammoCUR").GetComponent(typeof(Text));
		ammoMAX = (Text)GameObject.FindWithTag("ammoMAX").GetComponent(typeof(Text));
		killNO = (Text)GameObject.FindWithTag("killNO").GetComponent(typeof(Text));
		waveNO = (Text)GameObject.FindWithTag("waveNO").GetComponent(typeof(Text));
		gold = (Text)GameObject.FindWithTag("gold").GetComponent(typeof(Text));
		clip = (Text)GameObject.FindWithTag("UI_CLIP").GetComponent(typeof(Text));
		SShop = GameObject.FindWithTag("shop");
	}

	public virtual void FixedUpdate()
	{
		levelTXT.text = ((LevelS)player.GetComponent(typeof(LevelS))).level.ToString();
		expMAX.text = ((LevelS)player.GetComponent(typeof(LevelS))).expToLevel.ToString();
		expCUR.text = ((LevelS)player.GetComponent(typeof(LevelS))).experience.ToString();
		// Current health is the health component's bu field.
		healthCUR.text = ((health)player.GetComponent(typeof(health))).bu.ToString();
		healthMAX.text = ((health)player.GetComponent(typeof(health))).maxHealth.ToString();
		// Weapon id 5 switches the ammo, max and clip readouts to the RPG counters; every other id
		// shows the standard gun2 fields.
		if (((shop)SShop.GetComponent(typeof(shop))).wepID == 5)
		{
			ammoCUR.text = ((gun2)this.gun.GetComponent(typeof(gun2))).ammoRPG.ToString();
			ammoMAX.text = ((gun2)this.gun.GetComponent(typeof(gun2))).ammoRPGmax.ToString();
			clip.text = ((gun2)this.gun.GetComponent(typeof(gun2))).clipRPG.ToString();
		}
		else
		{
			ammoCUR.text = ((gun2)this.gun.GetComponent(typeof(gun2))).ammo.ToString();
			ammoMAX.text = ((gun2)this.gun.GetComponent(typeof(gun2))).ammoMax.ToString();
			clip.text = ((gun2)this.gun.GetComponent(typeof(gun2))).clip.ToString();
		}
		// The kill counter displays LevelS.score.
		killNO.text = ((LevelS)player.GetComponent(typeof(LevelS))).score.ToString();
		// The wave number comes from masterSpawnScript on the object tagged Settings, which is
		// looked up again on each step.
		waveNO.text = ((masterSpawnScript)GameObject.FindWithTag("Settings").GetComponent(typeof(masterSpawnScript))).waveNumber.ToString();
		gold.text = ((LevelS)player.GetComponent(typeof(LevelS))).gold.ToString();
	}

	public virtual void Main()
	{
	}
}
