/*
 * Periodically saves the player's progress to a web endpoint. Update counts time while the health
 * component's bu is at least 10, and every saveFreq seconds it shows the save icon and calls save.
 * save reads level, gold, experience, health, ammo, position and pro status from the player and
 * gun components into a query string. SAVEGAME sends that string with WWW and animates the status
 * text. It tints the icon green on the exact success reply, or red with the server's reply shown
 * otherwise. Awake must find every tagged object first, because the later steps use those
 * references directly.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class dataupdate : MonoBehaviour
{
	/// <summary>
	/// Base address; save appends the player id and the key=value pairs to it.
	/// </summary>
	private string adminurl = "http://savegame.example/cp/save.php?id=";

	public int userID;

	public int updateGold;

	public int updateLevel;

	public int updateExp;

	public int updateExpMax;

	public int updateHealth;

	public int updateHealthMax;

	public int updateAmmo;

	public int updateAmmoMax;

	public GameObject gtext;

	public string extra = string.Empty;

	public object URL;

	public GameObject s;

	public float timerText;

	public float curTime;

	public bool updateTextShow;

	public GameObject player;

	public GameObject gun;

	/// <summary>
	/// Starts at 6, so with saveFreq at 20 the first save comes after about 14 seconds of counted
	/// time.
	/// </summary>
	public float saveTime = 6;

	public float saveFreq = 20;

	public GameObject saveIcon;

	public GameObject GS;

	public GameObject DBS;

	public Image saveImage;

	public virtual void Awake()
	{
		s = GameObject.FindWithTag("shop");
		gtext = GameObject.FindWithTag("GAMESAVEDTEXT");
		player = GameObject.FindWithTag("Player");
		this.gun = GameObject.FindWithTag("gun");
		GS = GameObject.FindWithTag("Settings");
		// Starts past the 5-second threshold that Update checks; SAVEGAME sets it back to 0 when a
		// save begins.
		curTime = 6;
		saveIcon = GameObject.FindWithTag("UI_SAVEICON");
		saveImage = (Image)saveIcon.GetComponent(typeof(Image));
		saveIcon.SetActive(false);
	}

	public virtual void Update()
	{
		curTime += Time.deltaTime;
		// Save timing only advances while bu is at least 10; below that, saveTime keeps its value.
		if (((health)player.GetComponent(typeof(health))).bu >= 10)
		{
			saveTime += Time.deltaTime;
			if (saveTime >= saveFreq)
			{
				saveIcon.SetActive(true);
				save();
				// After a save the counter restarts at 0, so the icon stays visible for about 5
				// seconds while the request runs, until the check below tints it grey and hides
				// it.
				saveTime = 0;
			}
			if (saveTime >= 5)
			{
				((Graphic)saveImage).color = new Color32(137, 137, 137, 255);
				saveIcon.SetActive(false);
			}
		}
		// Clears updateTextShow 5 seconds after SAVEGAME last reset curTime.
		if (updateTextShow && curTime >= 5)
		{
			updateTextShow = false;
		}
	}

	public virtual void save()
	{
		bool pr;
		pr = true;
		((Graphic)saveImage).color = new Color32(137, 137, 137, 255);
		int proint;
		proint = 0;
		// proint becomes 1 only when isPro is true, so the request carries isPro=1 or isPro=0.
		if (((LevelS)player.GetComponent(typeof(LevelS))).isPro == pr)
		{
			proint = 1;
		}
		string pro;
		pro = proint.ToString();
		// Builds the query tail as the player id followed by key=value pairs in a fixed order:
		// gold, level, experience and expToLevel, health bu and maxHealth, ammo and ammoMax, x/y/z
		// position, the pro flag, and quickRevives.
		extra = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(((LevelS)player.GetComponent(typeof(LevelS))).id, "&mygold="), ((LevelS)player.GetComponent(typeof(LevelS))).gold), "&mylevel="), ((LevelS)player.GetComponent(typeof(LevelS))).level), "&myexp="), ((LevelS)player.GetComponent(typeof(LevelS))).experience), "&myexpmax="), ((LevelS)player.GetComponent(typeof(LevelS))).expToLevel), "&myhealth="), ((health)player.GetComponent(typeof(health))).bu), "&myhealthmax="), ((health)player.GetComponent(typeof(health))).maxHealth), "&myammo="), ((gun2)this.gun.GetComponent(typeof(gun2))).ammo), "&myammomax="), ((gun2)this.gun.GetComponent(typeof(gun2))).ammoMax), "&myposx="), player.transform.position.x), "&myposy="), player.transform.position.y), "&myposz="), player.transform.position.z), "&isPro="), pro), "&qrevives="), ((LevelS)player.GetComponent(typeof(LevelS))).quickRevives);
		URL = adminurl + extra;
		// The request runs as a coroutine, so save returns before the server answers.
		StartCoroutine(SAVEGAME());
	}

	/// <returns>
	/// A <see cref="System.Collections.IEnumerator"/>
	/// </returns>
	public virtual IEnumerator SAVEGAME()
	{
		curTime = 0;
		updateTextShow = true;
		((Text)gtext.GetComponent(typeof(Text))).text = "SAVING.";
		object it;
		it = URL;
		// URL is typed object, so a value that is not a string is converted to one before the
		// request is built.
		if (!(it is string))
		{
			it = RuntimeServices.Coerce(it, typeof(string));
		}
		WWW hs_post;
		hs_post = new WWW((string)it);
		((Text)gtext.GetComponent(typeof(Text))).text = "SAVING..";
		// Yielding the WWW suspends the coroutine until the request completes; the dots in the
		// status text grow from one to three across this wait.
		yield return hs_post;
		((Text)gtext.GetComponent(typeof(Text))).text = "SAVING...";
		string result;
		result = hs_post.text;
		// Only this exact reply counts as success; any other text, including an empty body, takes
		// the failure branch and is shown in the status text.
		if (result == "1 records UPDATED successfully")
		{
			Debug.LogError("SAVE SUCCESS" + hs_post.text);
			((Text)gtext.GetComponent(typeof(Text))).text = "SAVED";
			((Graphic)saveImage).color = new Color32(0, 255, 0, 255);
		}
		else
		{
			Debug.LogError("SAVE FAILED" + hs_post.text);
			((Graphic)saveImage).color = new Color32(255, 0, 0, 255);
			((Text)gtext.GetComponent(typeof(Text))).text = hs_post.text;
		}
		Debug.LogError(URL);
	}

	public virtual void Main()
	{
	}
}
