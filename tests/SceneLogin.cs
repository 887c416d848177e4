using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The login screen (scene 0), the loading scene (1) and the parts of the wave scene (2) that the
/// profile, cloud save, chat, high scores and respawn use, as the scenes would hold them; and
/// accounts made on the web-server stand-in.
/// </summary>
public static partial class Scene
{
	public const string Cp = LoginScreen.Cp;
	public static Text status, loadingInfo;
	public static WaveScene game;

	/// <summary>A GET to the web-server stand-in, waited for; returns the reply.</summary>
	public static string Get(string url)
	{
		WWW w = new WWW(url);
		while (!w.isDone) System.Threading.Thread.Sleep(5);
		return w.text;
	}

	/// <summary>Registers an account; returns its id.</summary>
	public static int Account(string user, string pass)
	{
		Get(LoginScreen.Host + "/upload.php?myusername=" + user + "&mypassword=" + pass + "&myemail=" + user + "@mail.example");
		return int.Parse(Get(Cp + "admin.php?myusername=" + user).Split('|')[0]);
	}

	/// <summary>Saves a profile for the account on the server (level 4, exp 30/180, health 200/300, ammo 640/1200, at 5.5, 2, -7, pro, 3 revives).</summary>
	public static void Profile(int id, int gold)
	{
		Get(Cp + "save.php?id=" + id + "&mygold=" + gold + "&mylevel=4&myexp=30&myexpmax=180&myhealth=200&myhealthmax=300"
			+ "&myammo=640&myammomax=1200&myposx=5.5&myposy=2&myposz=-7&isPro=1&qrevives=3");
	}

	public static InputField Field(GameObject go) { return go.GetComponent<InputField>(); }

	/// <summary>The login screen; LoadLevel(1) and (2) build the loading and wave scenes.</summary>
	public static HSController Login()
	{
		game = null;
		HSController hs = LoginScreen.Build();
		status = LoginScreen.status;
		Engine.OnLoadLevel = level =>
		{
			if (level == 1) loadingInfo = LoginScreen.Loading();
			if (level == 2) game = Game();
		};
		return hs;
	}

	/// <summary>Presses login with these details typed in, and runs until the wave scene has started.</summary>
	public static HSController Play(string user, string pass)
	{
		HSController hs = Login();
		Engine.Frame(0.02f);
		Field(hs.usernameOBJ).text = user;
		Field(hs.passwordOBJ).text = pass;
		hs.LOGIN();
		if (!Engine.RunUntil(() => game != null && game.gs.pDetails != null, 10)) throw new TimeoutException(status.text);
		return hs;
	}

	/// <summary>The wave scene with what the login jobs add to it: cloud save, chat and the loading text.</summary>
	public static WaveScene Game()
	{
		WaveScene g = WaveLevel();
		g.gs.gameObject.AddComponent(typeof(dataupdate));
		Obj("PlayerSave", "PLAYERRELATIVESAVE");
		Obj("DisableAutoLogin", "UI_disableAuto", typeof(Button));
		Text("LOADING_INFO");
		g.saved = Text("GAMESAVEDTEXT");
		Obj("SaveIcon", "UI_SAVEICON", typeof(Image));
		g.chat = Obj("Chat", "Untagged", typeof(globalChat)).GetComponent<globalChat>();
		g.chat.gs = g.gs;
		g.chat.chatText = Child(g.gs.globalChatUI, "Messages", "Untagged", typeof(Text)).GetComponent<Text>();
		g.chat.MSG = Child(g.gs.globalChatUI, "Message", "Untagged", typeof(Text)).GetComponent<Text>();
		g.chat.sendButton = Child(g.gs.globalChatUI, "Send", "Untagged", typeof(Button)).GetComponent<Button>();
		return g;
	}
}
