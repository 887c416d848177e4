/*
 * Holds the player's progression and loadout numbers. Each frame Update grants any pending ad
 * reward through the rewards component, then levels up once experience reaches expToLevel.
 * adjustExp adds per-kill experience, and setupData copies the PLAYER* values into the health and
 * gun2 components.
 */
using UnityEngine;

using UnityEngine.UI;

[System.Serializable]
public class LevelS : MonoBehaviour {

	public int level, id, score, gold;
	public bool doubleExp, doubleG;
	public int quickRevives;
	public bool isPro;
	public int experience;
	public int expToLevel = 100; //default 100
	public int levelExpModifier = 66;

	public int expPerZombie = 10;

	public GameObject bulletTrace;

	public int ammoUpgrade = 50, healthUpgrade = 50,immuneHealth = 100, forwardSpeedMultiplier;
	public int ammoMax, ammo, ammoRPG, ammoRPGmax = 20, c4Ammo, c4AmmoMax = 5;
	public int maxHealth, playerHealth;
	public Text _quickRevives;

	public int PLAYERHEALTH = 250, PLAYERHEALTHMAX = 250;
	public int PLAYERAMMO = 1000, PLAYERAMMOMAX = 1000;

	// Use this for initialization
	void Start () {
		bulletTrace = GameObject.FindWithTag ("BulletTrace");
	}

	public void immuneHealthInt(){
		immuneHealth = ((health)this.gameObject.GetComponent(typeof(health))).bu;
	}

	public void giveQuickRevives(int amount){
		quickRevives += amount;
		_quickRevives.text = quickRevives.ToString ();
		isPro = true;
	}  

	public void giveRewards(){
		if ( ((rewards)GetComponent(typeof(rewards))).rewardGiven == false && ((rewards)GetComponent(typeof(rewards))).addPlayed) {//if an ad has been played and its reward not yet given
			((rewards)GetComponent(typeof(rewards))).addPlayed = false;
			((rewards)GetComponent(typeof(rewards))).reward ();
				gold += 1000;
				// Sets experience exactly to expToLevel. Because Update calls giveRewards before
				// its threshold check, the level-up happens in the same frame.
				experience += expToLevel - experience;//get enough for a level up

				((rewards)GetComponent(typeof(rewards))).reset();
		}
	}

	void Update(){
		giveRewards ();
		if (experience >= expToLevel) {
			levelUp ();
		}
	}

	public void Ability1(){
	}
	/// <summary>
	/// Any experience beyond the threshold is discarded. Example with integer division: expToLevel
	/// 100 gives a modifier of 66 and a threshold of 166, then 110 and 276; expPerZombie grows by 5
	/// each level.
	/// </summary>
	public void levelUp(){
		level += 1;
		experience = 0;
		levelExpModifier = expToLevel * 2 / 3;
		expToLevel = expToLevel + levelExpModifier;
		expPerZombie += 5;
	}

	public void adjustExp(){
		// doubleExp doubles the amount gained per kill.
		if (doubleExp == false)
			experience += expPerZombie;
		else
			experience += expPerZombie * 2;
	}

	public void setupData(){
		((health)this.GetComponent (typeof(health))).maxHealth = PLAYERHEALTHMAX;
		((health)this.GetComponent (typeof(health))).bu = PLAYERHEALTH;
		// Takes the first object tagged "gun"; if none exists, the GetComponent call below throws.
		GameObject weapon = GameObject.FindWithTag ("gun");
		((gun2)weapon.GetComponent (typeof(gun2))).ammo = PLAYERAMMO;
		((gun2)weapon.GetComponent (typeof(gun2))).ammoMax = PLAYERAMMOMAX;

		Debug.LogError ("SHOULD'VE SET DATA");

	}

}
