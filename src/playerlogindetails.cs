/*
 * Keeps one player's account stats and position across scene loads and copies them into the
 * in-game player. In scene 0 it probes a server and shows an online or offline status sprite.
 * getData either fills fixed guest values or downloads a pipe-separated record and parses fifteen
 * fields, then loads scene 2. In scene 2, Start finds the tagged player and its LevelS, and
 * setData copies the stored fields into it before calling setupData. resetData fetches the record
 * again, copies the fields and loads scene 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class playerlogindetails : MonoBehaviour
{
	/// <summary>
	/// Pieces of the last server reply, cut at each pipe. Index 0 is the id and index 14 the quick
	/// revives; setData clears it.
	/// </summary>
	public string[] split;
	public GameObject rememberObj;
	public GameObject autoLoginObj;
	public bool sceneLoaded;
	/// <summary>
	/// Escaped and appended to adminurl when getData asks for a non-guest record.
	/// </summary>
	public string username = "guest";
	
	string adminurl = "http://warz-game.example/cp/admin.php?myusername=";
	public int id;
	/// <summary>
	/// Chooses the branch in getData and setData. When true, fixed starting values are used and no
	/// request is made.
	/// </summary>
	public bool guest;
	
	public string user = string.Empty;
	
	public bool loggedIn;
	
	public string email = " ";
	public int level ;
	public int gold  = 1500;
	public int exp;
	public int maxexp;
	public int health = 250;
	public int maxhealth = 250;
	public int ammo = 1000;
	public int maxammo = 1000;
	
	public float posx;
	public float posy;
	public float posz;
	
	/// <summary>
	/// Kept as an int from the reply. setData maps 0 to isPro false and 1 to true; any other value
	/// leaves isPro as it was.
	/// </summary>
	public int ispro;
	
	public int qrevives;
	/// <summary>
	/// AudioListener.volume is global, so Start also applies this flag when scene 2 loads.
	/// </summary>
	public bool mute;
	public int wave;
	
	public GameObject player;
	public GameObject playersave;
	
	public LevelS levelSS;
	
	public GameObject passwordOBJ;
	
	
	public string password = string.Empty;

	public GameObject login;

	public HSController CONTROLLER;

	public GameObject autoLoginButton;
	public Sprite onlineSprite;
	public Sprite offlineSprite;
	public Image status;

	public void loadRPG()
		{
				Application.LoadLevel (3);
		}

	public void loadRPG2()
		{
				Application.LoadLevel (4);
	}

	public void muteSound() 
		{
			// Flips between volume 0 and volume 1. The flag is either false or true, so exactly
			// one branch runs on each call.
			if (mute == false) 		
		{
				AudioListener.volume = 0;
				mute = true;

		}else if (mute){
						AudioListener.volume = 1;	
						mute = false;
						}
					
	}
	
	public void RATEAPP() {
		Application.OpenURL("market://details?id=com.CalsaNor.WARZ");	
	}


	void Awake()
		{
		// The object and its fields survive each LoadLevel, so values fetched before a load are
		// still there after it.
		DontDestroyOnLoad (transform.gameObject);	
		}


	public void disableAutoLogin() {
		// Later reads of this key return 0, so Start hides the autologin button.
		PlayerPrefs.SetInt("Player AutoLogin Toggle", 0);
		autoLoginButton = GameObject.FindWithTag("UI_disableAuto");
		autoLoginButton.SetActive(false);
	}

	public string url = "http://warz-game.example";
		
		/// <summary>
		/// Fetches url once. A reported error shows offlineSprite; otherwise onlineSprite is shown.
		/// </summary>
		IEnumerator checkOnline(float wait)
		{

		Debug.LogError("CHECKING STATUS");
				// Start a download of the given URL
				WWW www = new WWW (url);
				
				// Wait for download to complete
				yield return www;
				
				// Print error if there is one
				if (!string.IsNullOrEmpty(www.error))
				{
						Debug.LogError (www.error);
								status.sprite = offlineSprite;
						
				}
				else
				{
					Debug.LogError("online");
					status.sprite = onlineSprite;
				}
		}



	/// <summary>
	/// Unity calls Start once per instance, so only the branch for the scene open at that moment
	/// runs.
	/// </summary>
	void Start () {

		if (Application.loadedLevel == 0){
			StartCoroutine(checkOnline(5));
		}


		 if (Application.loadedLevel == 2) {
			Time.timeScale = 1;
						// GetInt returns 0 when the key was never saved, so the button starts
						// hidden.
						if (PlayerPrefs.GetInt ("Player AutoLogin Toggle") == 0) {
								autoLoginButton.SetActive (false);	
						} else {
								autoLoginButton.SetActive (true);
						}

			
			if (mute == true) {
								AudioListener.volume = 0;
						}

			player = GameObject.FindWithTag ("Player");
			playersave = GameObject.FindWithTag ("PLAYERRELATIVESAVE");
			// levelSS and player must be set before setData, because setData writes into both.
			levelSS = player.GetComponent (typeof(LevelS)) as LevelS;
			setData ();
					Debug.Log ("ZOMBIES ROUND");
		}

	}

	public bool dataGet = true;

	/// <summary>
	/// Reports seven steps in the LOADING_INFO text. The guest branch never yields, so all its
	/// messages are set in one frame and only the last one is seen.
	/// </summary>
	public IEnumerator getData() {	
		if (guest) {

			Text infoText2 = GameObject.FindWithTag("LOADING_INFO").GetComponent (typeof(Text)) as Text;
			infoText2.text = "1/7 GETTING USER DATA";
				
				infoText2.text = "2/7 USER DATA RECIEVED";
				
			infoText2.text = "3/7 SETTING UP PLAYER";

			
			
			id = 0;
			user = "GUEST";
			
			infoText2.text = "4/7 LOADING PLAYER STATS";
			
			
			level = 1;
			gold = 1500;
			exp = 1;
			maxexp = 100;
			health = 250;
			maxhealth = 250;
			ammo = 1000;
			maxammo = 1000;
			
			infoText2.text = "5/7 LOADING PLAYER POSITION";
			
			// setData's guest branch never moves the player, so these coordinates are stored but
			// not used there.
			posx = -10;
			posy = 10;
			posz = -13;
			
			ispro = 0;
			
			qrevives = 2;
			
			
			infoText2.text = "6/7 FINISHING UP";
			infoText2.text = "7/7 PLEASE WAIT LOADING LEVEL \n GAME MAY FREEZE";
			
			Application.LoadLevel (2);

		} else {
		
			Text infoText = GameObject.FindWithTag("LOADING_INFO").GetComponent (typeof(Text)) as Text;
			infoText.text = "1/7 GETTING USER DATA";
			
		// The 2/7 text is set before the yield, so it shows while the request is still pending.
		WWW hs_post = new WWW(adminurl + WWW.EscapeURL(username));
				infoText.text = "2/7 USER DATA RECIEVED";
		yield return hs_post;
			
			
			infoText.text = "3/7 SETTING UP PLAYER";
			
		// "|"[0] is the char '|'. A reply such as "7|bob|3|..." gives split[0] = "7" and split[1]
		// = "bob".
		split = hs_post.text.Split("|"[0]);
			// Fewer than 15 fields or any error ends the coroutine without loading a scene. The
			// message stays on screen and the earlier field values are kept.
			if (!string.IsNullOrEmpty(hs_post.error) || split.Length < 15) {
				infoText.text = "ERROR GETTING USER DATA " + hs_post.error;
				yield break;
			}
			
			id = UnityBuiltins.parseInt(split[0]);
			user = split[1].ToString();
			
			infoText.text = "4/7 LOADING PLAYER STATS";
			
			
			level = UnityBuiltins.parseInt(split[2]);
			gold = UnityBuiltins.parseInt(split[3]);
			exp = UnityBuiltins.parseInt(split[4]);
			maxexp = UnityBuiltins.parseInt(split[5]);
			health = UnityBuiltins.parseInt(split[6]);
			maxhealth = UnityBuiltins.parseInt(split[7]);
			ammo = UnityBuiltins.parseInt(split[8]);
			maxammo = UnityBuiltins.parseInt(split[9]);
			
			infoText.text = "5/7 LOADING PLAYER POSITION";
			
			posx = UnityBuiltins.parseFloat(split[10]);
			posy = UnityBuiltins.parseFloat(split[11]);
			posz = UnityBuiltins.parseFloat(split[12]);
			
			ispro = UnityBuiltins.parseInt(split[13]);
			
			qrevives = UnityBuiltins.parseInt(split[14]);
			
			infoText.text = "6/7 FINISHING UP";
				guest = false;
			
			hs_post = null;
			infoText.text = "7/7 PLEASE WAIT LOADING LEVEL \n GAME MAY FREEZE";
			
			Application.LoadLevel (2);
			

			Debug.Log ("GOT DATA SPAWNING");
				}
		}
	
	

	
	/// <summary>
	/// Both branches finish with levelSS.setupData and then mark the player as logged in.
	/// </summary>
	public void setData() {
			
			if (guest == false) {
						levelSS.id = id;
						levelSS.level = level;
						levelSS.gold = gold;
						levelSS.experience = exp;
						levelSS.expToLevel = maxexp;
						levelSS.PLAYERHEALTH = health;
						levelSS.PLAYERHEALTHMAX = maxhealth;
						levelSS.PLAYERAMMO = ammo;
						levelSS.PLAYERAMMOMAX = maxammo;
						
						// Each of these three lines replaces one axis, so together they give
						// (posx, posy, posz).
						player.transform.position = new Vector3(posx, player.transform.position.y, player.transform.position.z);
						player.transform.position = new Vector3(player.transform.position.x, posy, player.transform.position.z);
						player.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, posz);
						
						var varmy = ispro;
									if (varmy == 0) {
											levelSS.isPro = false;
									} else if (varmy == 1) {	
											levelSS.isPro = true;
									}
						
						levelSS.quickRevives = qrevives;

						levelSS.setupData ();


			} else
			{


			levelSS.id = 0;
			levelSS.level = 1;

			
			levelSS.gold = 1500;
			levelSS.experience = 1;
			levelSS.expToLevel = 100;
			// For guests these come from the fields, which getData's guest branch set to 250 and
			// 1000.
			levelSS.PLAYERHEALTH = health;
			levelSS.PLAYERHEALTHMAX = maxhealth;
			levelSS.PLAYERAMMO = ammo;
			levelSS.PLAYERAMMOMAX = maxammo;
				



			levelSS.setupData();


			}
			loggedIn = true;
			split = null;



	}
	

	
	/// <summary>
	/// Sends a "RESPAWNED" analytics event and starts getData, then copies the current fields at
	/// once. A non-guest request yields, so its new values arrive only after this copy.
	/// </summary>
	public void resetData() {
		
		var parameters = new System.Collections.Generic.Dictionary<string, object>();
		parameters.Add("RESPAWNED", 1);
		
		UnityEngine.Analytics.AnalyticsResult result = Analytics.CustomEvent("RESPAWNED", parameters);
		Debug.LogError (result);
		
		StartCoroutine(getData());
		player = GameObject.FindWithTag ("Player");
		playersave = GameObject.FindWithTag ("PLAYERRELATIVESAVE");
		levelSS = player.GetComponent (typeof(LevelS)) as LevelS;
			
			if (guest == false) {
				levelSS.id = id;
				levelSS.level = level;
				levelSS.gold = gold;
				levelSS.experience = exp;
				levelSS.expToLevel = maxexp;
				levelSS.PLAYERHEALTH = health;
				levelSS.PLAYERHEALTHMAX = maxhealth;
				levelSS.PLAYERAMMO = ammo;
				levelSS.PLAYERAMMOMAX = maxammo;
				
				player.transform.position = new Vector3(posx, player.transform.position.y, player.transform.position.z);
				player.transform.position = new Vector3(player.transform.position.x, posy, player.transform.position.z);
				player.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, posz);
			
				levelSS.setupData ();
			} else {
						levelSS.id = 0;
						levelSS.level = 1;

			
						levelSS.gold = 1500;
						levelSS.experience = 1;
						levelSS.expToLevel = 100;
						levelSS.PLAYERHEALTH = health;
						levelSS.PLAYERHEALTHMAX = maxhealth;
						levelSS.PLAYERAMMO = ammo;
						levelSS.PLAYERAMMOMAX = maxammo;
				

				levelSS.setupData();

			
					}

				
			// getData runs on this persistent object, so it can still be running after this load.
			Application.LoadLevel (1);
	}
}
