// The login screen (scene 0) and the loading scene (scene 1) as their Unity scenes hold them:
// tagged objects and wired inspector fields. The example builds them, and the tests build them too.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class LoginScreen
{
	public const string Host = "http://warz-game.example", Cp = Host + "/cp/";
	/// <summary>The status text (USERSDB_TEXT) of the last login screen built.</summary>
	public static Text status;

	static GameObject Obj(string name, string tag, Type type) { GameObject g = new GameObject(name, type); g.tag = tag; return g; }

	/// <summary>The login screen: playerlogindetails with its server sprites, the status text, and HSController with its fields and the server's pages.</summary>
	public static HSController Build()
	{
		playerlogindetails d = Obj("PlayerDetails", "PLAYERDETAILS", typeof(playerlogindetails)).GetComponent<playerlogindetails>();
		d.status = Obj("Status", "Untagged", typeof(Image)).GetComponent<Image>();
		d.onlineSprite = new Sprite { name = "online" };
		d.offlineSprite = new Sprite { name = "offline" };
		status = Obj("Status text", "USERSDB_TEXT", typeof(Text)).GetComponent<Text>();
		HSController hs = Obj("Login", "Untagged", typeof(HSController)).GetComponent<HSController>();
		hs.addScoreUrl = Host + hs.addScoreUrl;
		hs.regUrl = Host + hs.regUrl;
		hs.usernameOBJ = Obj("Username", "Untagged", typeof(InputField));
		hs.passwordOBJ = Obj("Password", "Untagged", typeof(InputField));
		hs.emailOBJ = Obj("Email", "Untagged", typeof(InputField));
		hs.usernamePlaceHolder = Obj("Username placeholder", "Untagged", typeof(Text));
		hs.passwordPlaceHolder = Obj("Password placeholder", "Untagged", typeof(Text));
		hs.rememberObj = Obj("Remember", "Untagged", typeof(Toggle));
		hs.autoLoginObj = Obj("Auto-login", "Untagged", typeof(Toggle));
		hs.clearDetailsButton = Obj("Clear details", "Untagged", typeof(Button));
		hs.updateText = Obj("Update message", "Untagged", typeof(Text)).GetComponent<Text>();
		return hs;
	}

	/// <summary>The loading scene: its LOADING_INFO text and the loading script.</summary>
	public static Text Loading()
	{
		Text info = Obj("Loading info", "LOADING_INFO", typeof(Text)).GetComponent<Text>();
		Obj("Loading", "Untagged", typeof(loading));
		return info;
	}
}
