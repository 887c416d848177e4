/*
 * Controls firing, reloading and ammo for the current weapon. shop.wepID 5 selects the RPG
 * counters (clipRPG/ammoRPG); any other id uses clip/ammo. The firing flag is set by buttonPress,
 * a UI toggle, or by the left mouse button in PCMODE. Update then clamps the counters, spawns one
 * projectile each time fireTimer exceeds fireRate, and shows the reload prompt when the active
 * clip is empty. Awake finds the tagged scene objects, and Start reads the shop reference through
 * GS, so Start depends on Awake having run first.
 */
using UnityEngine;

using UnityEngine.UI;

[System.Serializable]
public class gun2 : MonoBehaviour {

	public Transform Bullet, RPGBullet; //Our Bullet Prefab
	public Transform Spawn; //Where our bullets will spawn
	public bool firing;
	/// <summary>
	/// 0.0714 seconds between shots is about 14 shots per second.
	/// </summary>
	public float fireRate = 0.0714f; //Insert float value for fireRate. This is when we are spawning a projectile
	public float fireTimer; 
	public AudioClip fireSnd, rpgSnd;
	public int ammo = 1000, ammoMax = 1000, ammoRPG, ammoRPGmax = 20, c4Ammo, c4AmmoMax = 5, clip = 50, clipMax = 50, clipRPG, clipMaxRPG = 5,minDam = 5, maxDam = 9; //ammo system

	public GameObject reloadGO;
	public bool btnPressed; 

	public GameObject autoGO, childOB,muz,GS,SShop; 
	public shop _shop; 

	/// <summary>
	/// Flips between firing and stopped and relabels the button to match. The RPG branch also calls
	/// it after each rocket, which returns the button to "FIRE".
	/// </summary>
	public void buttonPress(){
		if (btnPressed) {
			((Text)childOB.GetComponent (typeof(Text))).text = "FIRE";
			firing = false;
			btnPressed = false;
		
		} else if (btnPressed == false) {
			((Text)childOB.GetComponent (typeof(Text))).text = "STOP\nFIRING";
			firing = true;
			btnPressed = true;
		}
	} //call when auto is called


	void Awake(){
		// Fills the reserve to ammoMax, replacing any value set in the inspector.
		ammo = ammoMax;
		muz = GameObject.FindWithTag ("MuzzleFlash");

		reloadGO = GameObject.FindWithTag ("UI_RELOAD");
		autoGO = GameObject.FindWithTag ("UI_AUTOFIRE");
		GS = GameObject.FindWithTag ("Settings");
		childOB = autoGO.transform.GetChild (0).gameObject; //get text
		reloadGO.SetActive (false);
		
	}

	void Start(){
		SShop = ((gameSettings)GS.GetComponent (typeof(gameSettings))).shop;
		_shop = SShop.GetComponent (typeof(shop))as shop;
	}
	   	
	void Update ()
	{
		if (((gameSettings)GS.GetComponent (typeof(gameSettings))).PCMODE) {
			if (Input.GetKeyDown (KeyCode.Alpha1))
				_shop.slotSwitch (0);
			else if (Input.GetKeyDown (KeyCode.Alpha2))
				_shop.slotSwitch (1);

			// A mouse press starts firing only when the active weapon's clip holds at least one
			// round and gameSettings is not dead.
			if (Input.GetMouseButtonDown (0) && (_shop.wepID == 5 ? clipRPG : clip) >= 1 && ((gameSettings)GS.GetComponent (typeof(gameSettings))).dead == false) {	

				if (firing == false)
					firing = true;
				
			} else if (Input.GetMouseButtonUp (0)) {
				if (firing == true) {
					firing = false;      //stop firing
				}
			}
		}

		// Example top-up: with clipMax 50, clip 20 and ammo 10, needed = min(30, 10) = 10, leaving
		// ammo 0 and clip 30.
		if (Input.GetKeyDown(KeyCode.R)) {
			reloadGO.SetActive (false);
			// This tests the regular clip even when the RPG is selected; reload itself branches on
			// wepID.
			if (clip <= 0) {
				reload ();
			} else {

				if (((shop)SShop.GetComponent (typeof(shop))).wepID == 5 && ammoRPG >= 1) { //RPG case
					int neededRPG = Mathf.Min (clipMaxRPG - clipRPG, ammoRPG);
					ammoRPG -= neededRPG;
					clipRPG += neededRPG; //fill up clip
				
				} else if (((shop)SShop.GetComponent (typeof(shop))).wepID != 5 && ammo >= 1) { //Everthing else
					int needed = Mathf.Min (clipMax - clip, ammo);
					ammo -= needed;
					clip += needed; //fill up clip
				}
			}
		}


		if (((shop)SShop.GetComponent (typeof(shop))).wepID == 5) {
			if (ammoRPG > ammoRPGmax)
				ammoRPG = ammoRPGmax;

			if (clipRPG >= clipMaxRPG) {
				
				clipRPG = clipMaxRPG;

			}

			// With both reserve and clip empty, firing stops.
			if (ammoRPG <= 0 && clipRPG <= 0) {
				ammoRPG = 0;
				firing = false;
			}


		
		} else if (((shop)SShop.GetComponent (typeof(shop))).wepID != 5) {
		
			if (ammo > ammoMax)
				ammo = ammoMax;

			if (clip >= clipMax) {

				clip = clipMax;

			}

			if (ammo <= 0 && clip <= 0) {
				ammo = 0;
				firing = false;
			}


		}



		if (firing == true && clip >= 1 && ((shop)SShop.GetComponent (typeof(shop))).wepID != 5)
		{
			// Time accumulates across frames, so at most one shot fires per frame. The early
			// return also skips the muzzle-flash reset at the end of Update.
			fireTimer += 1 * Time.deltaTime; //Maps fireTimer to the time passed since last call
			
			if (fireTimer <= fireRate)
				return; //if less than fireRate, exit update call
			((muzzleFlashGenerator)muz.GetComponent (typeof(muzzleFlashGenerator))).on = true;
			GetComponent<AudioSource>().PlayOneShot(fireSnd);
			var newBullet = Instantiate(Bullet, Spawn.position, Spawn.rotation); //INSTANTIATE IN FRONT OF BARREL
			((bulletTrace)newBullet.GetComponent (typeof(bulletTrace))).damageToEnemy = Random.Range (minDam,maxDam);
			clip -= 1; //Adjust ammo system when fired
			fireTimer = 0; //Reset Timer
		} else if (firing == true && clipRPG >= 1 && ((shop)SShop.GetComponent (typeof(shop))).wepID == 5) {//RPG case

			fireTimer += 1 * Time.deltaTime; //Maps fireTimer to the time passed since last call

			if (fireTimer <= fireRate)
				return; //if less than fireRate, exit update call
			GetComponent<AudioSource>().PlayOneShot(rpgSnd);
			var newRPGBullet = Instantiate(RPGBullet, Spawn.position, Spawn.rotation); //INSTANTIATE IN FRONT OF BARREL
			((bulletTrace)newRPGBullet.GetComponent (typeof(bulletTrace))).damageToEnemy = Random.Range (minDam,maxDam);
			// Fires one rocket per press: firing is cleared after each shot.
			if (btnPressed) buttonPress (); else firing = false; //one rocket a press
			clipRPG -= 1; //Adjust ammo system when fired
			fireTimer = 0; //Reset Timer

		} else if (clip <= 0 && ((shop)SShop.GetComponent (typeof(shop))).wepID != 5) {
			
			// An empty clip resets the toggle, labels the button "CLIP EMPTY" and shows the reload
			// prompt.
			btnPressed = false;
			((Text)childOB.GetComponent (typeof(Text))).text = "CLIP\nEMPTY";
			reloadGO.SetActive (true);
			firing = false;
		} else if (clipRPG <= 0 && ((shop)SShop.GetComponent (typeof(shop))).wepID == 5) {
			
			btnPressed = false;
			((Text)childOB.GetComponent (typeof(Text))).text = "CLIP\nEMPTY";
			reloadGO.SetActive (true);
			firing = false;
		}
		// The muzzle flash is turned off in every frame where the weapon is not firing.
		if (firing == false) {
			
			((muzzleFlashGenerator)muz.GetComponent (typeof(muzzleFlashGenerator))).on = false;
		}
	}

	/// <summary>
	/// Example: clipMax 50, clip 0 and ammo 30 gives 30 - 50 &lt;= 0, so clip becomes 30 and ammo
	/// 0. With ammo 1000, ammo becomes 950 and clip 50.
	/// </summary>
	public void reload(){
		if (((shop)SShop.GetComponent (typeof(shop))).wepID == 5) {
		
			if (ammoRPG - (clipMaxRPG - clipRPG) <= 0) { //check how much ammo left

				clipRPG += ammoRPG;
				ammoRPG = 0;

			} else {
				ammoRPG -= clipMaxRPG - clipRPG;
				clipRPG = clipMaxRPG;
			}

			reloadGO.SetActive (false);
		
		} else if (((shop)SShop.GetComponent (typeof(shop))).wepID != 5) {
		
			if (ammo - (clipMax - clip) <= 0) { //check how much ammo left

				clip += ammo;
				ammo = 0;

			} else {
				ammo -= clipMax - clip;
				clip = clipMax;
			}

			reloadGO.SetActive (false);
		}

		((Text)childOB.GetComponent (typeof(Text))).text = "FIRE";

	}
}
