/*
 * Runs the login screen: it fetches an update message, restores a saved profile, logs in or
 * registers against a server, or starts a guest session. Awake must run before Start, because
 * Start relies on d, rToggle, aToggle and ppautoLoginINT, which Awake looks up or reads from
 * PlayerPrefs. postScore sends the credentials as query parameters to addScoreUrl and matches the
 * reply against exact strings. On success it saves or wipes the stored credentials according to
 * the two toggles, passes the username to playerlogindetails and loads scene 1. REGISTER posts the
 * entered fields to regUrl and, on "Success", chains straight into postScore. Guest play never
 * contacts the server.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;


[System.Serializable]
public class HSController : MonoBehaviour {

	private string secretKey = "mySecretKey"; 
	public string addScoreUrl = "/checklogin.php?";
	public string highscoreUrl = "/login_success.php";
	public string regUrl = "/upload.php?";
	public string playername, playeremail, playerpass;
	public GameObject usersDBTXT, details;
	public playerlogindetails d;
	public GameObject passwordPlaceHolder, passwordOBJ;
	public string password = string.Empty;
	public GameObject usernamePlaceHolder, usernameOBJ;
	public string username = string.Empty;
	public GameObject emailOBJ;
	public string email = string.Empty;

	public Toggle rToggle, aToggle;
	public GameObject rememberObj, autoLoginObj;
	public GameObject clearDetailsButton;
	/// <summary>
	/// The inspector defaults 4 and 5 are replaced in Awake by PlayerPrefs.GetInt, which returns 0
	/// for a key that was never saved. Start treats only the value 1 as auto-login enabled.
	/// </summary>
	public int ppautoLoginINT = 4,rDetails = 5; 
	public Text updateText;

	/// <summary>
	/// Runs once from Awake. On a network error the text widget keeps whatever it showed before;
	/// otherwise the whole response body replaces it.
	/// </summary>
	public IEnumerator getUpdateText(){
		Debug.LogError("TEST");
		WWW uTXT = new WWW("http://updates.example/cp/updateMessege.php");
		yield return uTXT;
		if(!string.IsNullOrEmpty(uTXT.error)){
			Debug.LogError(uTXT.error);
		} else {
			Debug.LogError("online");
			updateText.text = uTXT.text.ToString();				
		}
	}

	void Awake () {
		StartCoroutine(getUpdateText());
		
		usersDBTXT = GameObject.FindWithTag ("USERSDB_TEXT");
		details = GameObject.FindWithTag ("PLAYERDETAILS");
		d = details.GetComponent (typeof(playerlogindetails))as playerlogindetails;

		rToggle = 	rememberObj.GetComponent (typeof(Toggle))as Toggle;
		aToggle = 	autoLoginObj.GetComponent (typeof(Toggle))as Toggle;

		// These keys are written only by postScore after a successful login and by clearDetails.
		rDetails = PlayerPrefs.GetInt ("Player Remember Toggle");
		ppautoLoginINT = PlayerPrefs.GetInt ("Player AutoLogin Toggle");

		if (PlayerPrefs.GetString ("Player Name") != null || !string.IsNullOrEmpty (string.Empty) || !string.IsNullOrEmpty (" "))
			clearDetailsButton.SetActive (true);

	}

	/// <summary>
	/// The password placeholder always shows the same fixed mask, whatever the saved password's
	/// length.
	/// </summary>
	public void setText(){
		
		(passwordPlaceHolder.GetComponent (typeof(Text)) as Text).text = "********";
		(usernamePlaceHolder.GetComponent (typeof(Text)) as Text).text = username;

		(usernameOBJ.GetComponent (typeof(InputField)) as InputField).text = username;
		(passwordOBJ.GetComponent (typeof(InputField)) as InputField).text = password;

	}


	/// <summary>
	/// The saved values must be read before setText, which copies the username and password fields
	/// into the UI. The first pair of log lines therefore shows the values from before loading.
	/// </summary>
	public void Setup(){

		Debug.LogError ("USER " + username);
		Debug.LogError ("PASS " + (string.IsNullOrEmpty (password) ? "" : "********"));

		username = PlayerPrefs.GetString ("Player Name" );
		password = PlayerPrefs.GetString ("Player Password" );

		setText ();

		Debug.LogError ("USER " + username);
		Debug.LogError ("PASS " + (string.IsNullOrEmpty (password) ? "" : "********"));

		(usersDBTXT.GetComponent (typeof(Text))as Text).text = "Found last logged in profile, " +username+ " on device, press login to load profile. You can enable automatic login below to skip this in future";

	}


	/// <summary>
	/// Keys are overwritten with empty strings and zeros rather than deleted, so Start's comparison
	/// against string.Empty treats the profile as absent.
	/// </summary>
	public void clearDetails(){

		PlayerPrefs.SetString ("Player Name","");
		PlayerPrefs.SetString ("Player Password","");
		PlayerPrefs.SetInt ("Player Remember Toggle",0);
		PlayerPrefs.SetInt ("Player AutoLogin Toggle",0);

		(usernameOBJ.GetComponent (typeof(InputField)) as InputField).text = string.Empty;
		(passwordOBJ.GetComponent (typeof(InputField)) as InputField).text = string.Empty;
		clearDetailsButton.SetActive (false);
	}

	void Start () {

		// GetString returns an empty string for a missing key, so both a never-saved and a cleared
		// profile take the else branch.
		if(PlayerPrefs.GetString ("Player Name") != string.Empty){

			Setup ();

			// Both toggles are forced on so that postScore's success branch saves the credentials
			// again and keeps the auto-login flag at 1.
			if (ppautoLoginINT == 1) {
				rToggle.isOn = true;
				aToggle.isOn = true;
				d.username =  PlayerPrefs.GetString ("Player Name");
				StartCoroutine (postScore ());
			}else
				aToggle.isOn = false;

		}else{
			(usersDBTXT.GetComponent (typeof(Text)) as Text).text = "FOUND NO SAVED DATA " + username +  " " + password;
			clearDetailsButton.SetActive (false);
		}

	}

	public void REGUSER(){

		StartCoroutine (REGISTER ());

	}

	public void LOGIN(){

		StartCoroutine (postScore ());

	}

	public void GUEST(){

		playGuest ();

	}

	/// <summary>
	/// Resets the stored remember flag, so the next postScore reads the input fields instead of the
	/// saved preferences.
	/// </summary>
	public void dataInput(){

		PlayerPrefs.SetInt ("Player Remember Toggle",0);

		Debug.LogError ("DATA INPUT");

	}

	public void playGuest(){

		d.guest = true;
		d.user = "GUEST";
		d.email = "GUEST";

		((Text)usersDBTXT.GetComponent (typeof(Text))).text  = "Please wait, loading";
		// Scene 1 is loaded by build index.
		Application.LoadLevel(1);

	}

	public IEnumerator postScore() {
		
		// Chooses the credential source. It uses the saved preferences when the stored remember
		// flag is 1 and the input fields otherwise; for example, after clearDetails the flag is 0,
		// so the fields are used.
		if (PlayerPrefs.GetInt ("Player Remember Toggle") == 1) {
			username = PlayerPrefs.GetString ("Player Name");
			password = PlayerPrefs.GetString ("Player Password");
		}
		else{
			username = (usernameOBJ.GetComponent (typeof(InputField)) as InputField).text;
			password = (passwordOBJ.GetComponent (typeof(InputField)) as InputField).text;
		}


		(usersDBTXT.GetComponent (typeof(Text)) as Text).text = "Please wait, checking details";

		// Both values are escaped, so characters such as & or = in a password cannot split the
		// query string.
		string highscore_url = addScoreUrl + "myusername=" + WWW.EscapeURL(username) + "&mypassword=" + WWW.EscapeURL(password);
		// Post the URL to the site and create a download object to get the result.
		var hs_post = new WWW(highscore_url);
		yield return hs_post; 

		// A transport error is checked first. Any reply other than the two exact strings, even one
		// with extra whitespace, falls through to the generic ERROR branch.
		if (!string.IsNullOrEmpty(hs_post.error)) {
			print("There was an error logging in: " + hs_post.error);
			((Text)usersDBTXT.GetComponent (typeof(Text))).text  = "ERROR";
		}
		else if(hs_post.text == "Login failed - Wrong user or password"){

			((Text)usersDBTXT.GetComponent (typeof(Text))).text = "Login failed - Wrong user or password";
			Debug.LogError ("WRONG INFO " + username);
			Debug.LogError (hs_post.text);

		}else if(hs_post.text == "Login Successful"){

			((Text)usersDBTXT.GetComponent (typeof(Text))).text = "Login success, Hello " + username + " please wait while game loads...";
			Debug.LogError ("SUCCESS");
			Debug.LogError (hs_post.text);

			// With remember on, all four keys are saved and the auto-login flag mirrors aToggle.
			// With it off, the keys are wiped exactly as clearDetails does.
			if(rToggle.isOn == true){ //if remember toggle is on

				Debug.LogError ("SET PLAYER PREFS");

				PlayerPrefs.SetString ("Player Name", username);
				PlayerPrefs.SetString ("Player Password", password);
				PlayerPrefs.SetInt ("Player Remember Toggle",1);

				if(aToggle.isOn == true) //if auto login toggle is on
					PlayerPrefs.SetInt ("Player AutoLogin Toggle",1);
				else //if auto login toggle is off
					PlayerPrefs.SetInt ("Player AutoLogin Toggle",0);

			}else{ //if remember toggle is off

				PlayerPrefs.SetString ("Player Name","");
				PlayerPrefs.SetString ("Player Password","");
				PlayerPrefs.SetInt ("Player Remember Toggle",0);
				PlayerPrefs.SetInt ("Player AutoLogin Toggle",0);
			}


			//send details to player details script
			d.guest = false;
			d.username = username;

			Application.LoadLevel(1);

		}else{
			Debug.LogError ("OTHER");
			((Text)usersDBTXT.GetComponent (typeof(Text))).text  = "ERROR";
			Debug.LogError (hs_post.text);
		}

	}


	/// <summary>
	/// Only the email is validated, and only against an empty string or a single space; the
	/// username and password are sent as they are.
	/// </summary>
	public IEnumerator REGISTER() {

		playername = (usernameOBJ.GetComponent (typeof(InputField)) as InputField).text;
		playerpass = (passwordOBJ.GetComponent (typeof(InputField)) as InputField).text;
		playeremail = (emailOBJ.GetComponent (typeof(InputField)) as InputField).text;


		((Text)usersDBTXT.GetComponent (typeof(Text))).text  = "Please wait...";

		if ((emailOBJ.GetComponent (typeof(InputField)) as InputField).text == string.Empty || (emailOBJ.GetComponent (typeof(InputField)) as InputField).text == " ") {
			((Text)usersDBTXT.GetComponent (typeof(Text))).text  = "PLEASE ENTER AN EMAIL";
		} else {
			string hs_get = regUrl + "myusername=" + WWW.EscapeURL(playername) + "&mypassword=" + WWW.EscapeURL(playerpass) + "&myemail=" + WWW.EscapeURL(playeremail);
			var hs_get2 = new WWW (hs_get);
			yield return hs_get2; 

			// Any unrecognised reply leaves the "Please wait..." text on screen.
			if (!string.IsNullOrEmpty(hs_get2.error)) {

				((Text)usersDBTXT.GetComponent (typeof(Text))).text  = "ERROR";
				Debug.LogError (hs_get2.text);

			} else if(hs_get2.text == "ERROR") {

				((Text)usersDBTXT.GetComponent (typeof(Text))).text  = "USERNAME TAKEN";
				Debug.LogError (hs_get2.text);

			} else if(hs_get2.text == "Success"){

				// postScore runs synchronously up to its first yield, setting "checking details",
				// and the next line then overwrites that text. postScore uses the newly typed
				// fields only when the stored remember flag is not 1.
				StartCoroutine (postScore ());
				((Text)usersDBTXT.GetComponent (typeof(Text))).text  = "SUCCESS! logging " + playername + " in!";
				Debug.LogError (hs_get2.text);

			}
		}
	}
}
