/*
 * Drives the login scene end to end through the Scene and Engine helpers. Each test builds a fresh
 * scene, steps frames until a status text or the loaded level matches, then checks PlayerPrefs,
 * the controller's details object `d` and the objects of the loaded game. Engine.Reset acts as a
 * restart: PlayerPrefs and server accounts written in one phase are still there for the next
 * Scene.Login. The single Engine.Frame after Scene.Login lets start-up code run before fields are
 * typed. Most tests end with Engine.errors empty, so any error logged during a frame fails the
 * test even when the visible state is right.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoginTests
{
	/// <summary>
	/// Finds the one object with the tag and returns its Text; only the death-screen checks of the
	/// high-score test use it.
	/// </summary>
	static Text Tagged(string tag) { return GameObject.FindWithTag(tag).GetComponent<Text>(); }

	[Fact]
	public void LogInSavesDetailsAsTheTogglesSayAndLoadsLevelOne()
	{
		Scene.New();
		// The account has to exist on the server before the login screen starts, or the correct
		// password further down would be refused too.
		Scene.Account("ann", "pw1");
		HSController hs = Scene.Login();
		Engine.Frame(0.02f);
		Scene.Field(hs.usernameOBJ).text = "ann";
		Scene.Field(hs.passwordOBJ).text = "wrong";
		hs.LOGIN();
		// RunUntil advances frames until the condition holds or the limit of 5 runs out, and
		// returns false on timeout, so a reply that never comes fails here rather than hanging.
		Assert.True(Engine.RunUntil(() => Scene.status.text == "Login failed - Wrong user or password", 5));

		Scene.Field(hs.passwordOBJ).text = "pw1";
		// Only the remember toggle is on, so name, password and a remember flag of 1 are saved,
		// while the auto-login flag is written as 0.
		hs.rToggle.isOn = true;
		hs.LOGIN();
		Assert.True(Engine.RunUntil(() => Application.loadedLevel == 1, 5));
		Assert.Equal("Login success, Hello ann please wait while game loads...", Scene.status.text);
		Assert.Equal("ann", PlayerPrefs.GetString("Player Name"));
		Assert.Equal("pw1", PlayerPrefs.GetString("Player Password"));
		Assert.Equal(1, PlayerPrefs.GetInt("Player Remember Toggle"));
		Assert.Equal(0, PlayerPrefs.GetInt("Player AutoLogin Toggle"));
		// The details object keeps this name, and the profile request made after level 1 loads
		// uses it.
		Assert.Equal("ann", hs.d.username);

		// The next start, logging in with remember off, forgets them.
		Engine.Reset();
		hs = Scene.Login();
		Engine.Frame(0.02f);
		// No field is typed here: the saved name and password filled the form at start-up, so this
		// login succeeds with them.
		hs.LOGIN();
		Assert.True(Engine.RunUntil(() => Application.loadedLevel == 1, 5));
		Assert.Equal("", PlayerPrefs.GetString("Player Name"));
		Assert.Equal(0, PlayerPrefs.GetInt("Player Remember Toggle"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void RegisterNeedsAnEmailLogsANewNameInAndRefusesATakenOne()
	{
		Scene.New();
		HSController hs = Scene.Login();
		Engine.Frame(0.02f);
		Scene.Field(hs.usernameOBJ).text = "cat";
		Scene.Field(hs.passwordOBJ).text = "pw2";
		// With no email the check fails before any request is sent, so the status is already set
		// when the call returns and no RunUntil is needed.
		hs.REGUSER();
		Assert.Equal("PLEASE ENTER AN EMAIL", Scene.status.text);

		Scene.Field(hs.emailOBJ).text = "cat@mail.example";
		// Once registration succeeds, the new name is logged in and level 1 loads with no further
		// call.
		hs.REGUSER();
		Assert.True(Engine.RunUntil(() => Scene.status.text == "SUCCESS! logging cat in!", 5), "the name was free: nothing was sent without an email");
		Assert.True(Engine.RunUntil(() => Application.loadedLevel == 1, 5));
		Assert.StartsWith("Login success, Hello cat", Scene.status.text);

		Engine.Reset();
		hs = Scene.Login();
		Engine.Frame(0.02f);
		Scene.Field(hs.usernameOBJ).text = "cat";
		Scene.Field(hs.emailOBJ).text = "other@mail.example";
		// The account made before Engine.Reset still exists, so the same name is refused even with
		// a different email and no password.
		hs.REGUSER();
		Assert.True(Engine.RunUntil(() => Scene.status.text == "USERNAME TAKEN", 5));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GuestGetsTheGuestProfile()
	{
		Scene.New();
		HSController hs = Scene.Login();
		Engine.Frame(0.02f);
		hs.GUEST();
		// GUEST sets this status at once. The game counts as loaded only when the game's settings
		// hold a pDetails link.
		Assert.Equal("Please wait, loading", Scene.status.text);
		Assert.True(Engine.RunUntil(() => Scene.game != null && Scene.game.gs.pDetails != null, 5));

		Assert.Equal("7/7 PLEASE WAIT LOADING LEVEL \n GAME MAY FREEZE", Scene.loadingInfo.text);
		Assert.True(hs.d.guest);
		Assert.Equal("GUEST", hs.d.user);
		LevelS l = Scene.game.level;
		// Guest defaults: id 0, level 1, 1500 gold, 1 experience and 100 needed to level up, with
		// 250 in bu and 1000 ammo.
		Assert.Equal(new[] { 0, 1, 1500, 1, 100 }, new[] { l.id, l.level, l.gold, l.experience, l.expToLevel });
		Assert.Equal(250, l.GetComponent<health>().bu);
		Assert.Equal(1000, Scene.game.gun.ammo);
		Assert.True(hs.d.loggedIn);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SavedLoginFillsInAutoLogsInAndIsForgotten()
	{
		Scene.New();
		Scene.Account("dan", "pw4");
		// Sets PlayerPrefs to what a remembered login leaves behind, with auto-login left unset.
		PlayerPrefs.SetString("Player Name", "dan");
		PlayerPrefs.SetString("Player Password", "pw4");
		PlayerPrefs.SetInt("Player Remember Toggle", 1);
		HSController hs = Scene.Login();
		// After a full second with no input, the form is filled and the status names the profile,
		// but level 0 stays loaded because auto-login is off.
		Engine.Run(1f);
		Assert.Equal("dan", Scene.Field(hs.usernameOBJ).text);
		Assert.Equal("pw4", Scene.Field(hs.passwordOBJ).text);
		Assert.StartsWith("Found last logged in profile, dan", Scene.status.text);
		Assert.Equal(0, Application.loadedLevel);

		// With auto-login on, the next start logs in by itself and LOGIN is never called.
		PlayerPrefs.SetInt("Player AutoLogin Toggle", 1);
		Engine.Reset();
		hs = Scene.Login();
		Assert.True(Engine.RunUntil(() => Scene.game != null && Scene.game.gs.pDetails != null, 10), "logs in by itself");
		Assert.Equal("dan", hs.d.user);
		hs.d.disableAutoLogin();
		Assert.Equal(0, PlayerPrefs.GetInt("Player AutoLogin Toggle"));
		Assert.False(hs.d.autoLoginButton.activeSelf);

		Engine.Reset();
		hs = Scene.Login();
		Engine.Run(1f);
		Assert.Equal(0, Application.loadedLevel);
		// Turning auto-login off keeps the saved details, so the clear button still shows.
		// clearDetails then empties both saved strings and the name field, which the concatenation
		// checks in one assert.
		Assert.True(hs.clearDetailsButton.activeSelf);
		hs.clearDetails();
		Assert.Equal("", PlayerPrefs.GetString("Player Name") + PlayerPrefs.GetString("Player Password") + Scene.Field(hs.usernameOBJ).text);
		Assert.False(hs.clearDetailsButton.activeSelf);

		Engine.Reset();
		hs = Scene.Login();
		Engine.Frame(0.02f);
		// With nothing saved, the next start reports that no data was found.
		Assert.StartsWith("FOUND NO SAVED DATA", Scene.status.text);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LoginScreenShowsServerStatusAndUpdateMessageAndMutes()
	{
		Scene.New();
		HSController hs = Scene.Login();
		Engine.Frame(0.02f);
		// Both the server status sprite and the update message arrive asynchronously, so the test
		// waits for both before comparing them.
		Assert.True(Engine.RunUntil(() => hs.d.status.sprite != null && hs.updateText.text != "", 5));
		Assert.Same(hs.d.onlineSprite, hs.d.status.sprite);
		Assert.Equal("Welcome back! (local test server)", hs.updateText.text);
		// muteSound toggles the listener volume: the first call sets it to 0 and the second sets
		// it back to 1.
		hs.d.muteSound();
		Assert.Equal(0f, AudioListener.volume);
		hs.d.muteSound();
		Assert.Equal(1f, AudioListener.volume);

		Engine.Reset();
		hs = Scene.Login();
		// The address is changed before any frame runs, so the first status check already uses the
		// unreachable one and shows the offline sprite.
		GameObject.FindWithTag("PLAYERDETAILS").GetComponent<playerlogindetails>().url = "http://warz-game.example/down";
		Assert.True(Engine.RunUntil(() => hs.d != null && hs.d.status.sprite != null, 5));
		Assert.Same(hs.d.offlineSprite, hs.d.status.sprite);
	}

	[Fact]
	public void ProfileLoadsFromTheServerOntoThePlayer()
	{
		Scene.New();
		int id = Scene.Account("eve", "pw6");
		// Scene.Profile stores a profile for this id with 2500 gold. Scene.Play logs in and waits
		// until the game is loaded.
		Scene.Profile(id, 2500);
		Scene.Play("eve", "pw6");

		Assert.Equal("7/7 PLEASE WAIT LOADING LEVEL \n GAME MAY FREEZE", Scene.loadingInfo.text);
		LevelS l = Scene.game.level;
		// Apart from the gold passed in, these values come from the stored profile. The position
		// check shows that the saved coordinates move the player.
		Assert.Equal(new[] { id, 4, 2500, 30, 180, 3 }, new[] { l.id, l.level, l.gold, l.experience, l.expToLevel, l.quickRevives });
		Assert.True(l.isPro);
		health h = l.GetComponent<health>();
		Assert.Equal(new[] { 200, 300, 640, 1200 }, new[] { h.bu, h.maxHealth, Scene.game.gun.ammo, Scene.game.gun.ammoMax });
		Assert.Equal(new Vector3(5.5f, 2, -7), l.transform.position);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void AProfileTheServerDoesNotGiveShowsAnError()
	{
		Scene.New();
		HSController hs = Scene.Login();
		Engine.Frame(0.02f);
		hs.d.username = "nobody";   // no such account: admin.php's reply is empty
		// Loading level 1 directly skips the login request, so the profile fetch runs with only
		// the name set. The empty reply becomes an error on the loading text, level 1 stays
		// loaded, and nothing is logged.
		Application.LoadLevel(1);
		Engine.Frame(0.02f);
		Assert.True(Engine.RunUntil(() => Scene.loadingInfo.text.StartsWith("ERROR GETTING USER DATA"), 5), Scene.loadingInfo.text);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ANameWithAPlusLoadsItsOwnProfile()
	{
		Scene.New();
		// The account is stored under the escaped name, but login uses the raw one. The profile
		// must still come back as exactly jo+kim, with the plus kept.
		Scene.Account(WWW.EscapeURL("jo+kim"), "pw3");
		HSController hs = Scene.Play("jo+kim", "pw3");
		Assert.Equal("jo+kim", hs.d.user);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CloudSaveKeepsTheValuesOnTheServerAndShowsARefusal()
	{
		Scene.New();
		Scene.Account("fay", "pw7");
		Scene.Play("fay", "pw7");
		LevelS l = Scene.game.level;
		l.gold = 4321;
		l.GetComponent<health>().bu = 120;
		l.transform.position = new Vector3(1, 2, 3);
		// Thirteen seconds in, the server row still holds the starting 1500 gold in field 3. Once
		// SAVED shows, the row holds the new gold 4321, bu 120 and position 1|2|3.
		Engine.Run(13f);
		Assert.Equal("1500", Scene.Get(Scene.Cp + "admin.php?myusername=fay").Split('|')[3]);
		Assert.True(Engine.RunUntil(() => Scene.game.saved.text == "SAVED", 3));
		Assert.Equal(Scene.game.level.id + "|fay|1|4321|1|100|120|250|1000|1000|1|2|3|0|2", Scene.Get(Scene.Cp + "admin.php?myusername=fay"));

		// A guest has no account: the server refuses, and its reply shows.
		Scene.New();
		HSController guest = Scene.Login();
		Engine.Frame(0.02f);
		guest.GUEST();
		// The guest's save is refused, and the server's reply text is shown as-is, with the save
		// icon turned red.
		Assert.True(Engine.RunUntil(() => Scene.game != null && Scene.game.saved.text != "", 20));
		Assert.True(Engine.RunUntil(() => !Scene.game.saved.text.StartsWith("SAVING"), 3));
		Assert.Equal("0 records UPDATED successfully", Scene.game.saved.text);
		Assert.Equal(new Color(1, 0, 0, 1), GameObject.FindWithTag("UI_SAVEICON").GetComponent<Image>().color);
	}

	[Fact]
	public void ChatShowsSendsAndPollsWhileOpen()
	{
		Scene.New();
		Scene.Account("gus", "pw8");
		Scene.Get(Scene.Cp + "sendMessege.php?ID=1&MYUSERNAME=zed&MESSEGE=first");
		// Two messages are posted before this player joins, and the chat shows both in posting
		// order.
		Scene.Get(Scene.Cp + "sendMessege.php?ID=1&MYUSERNAME=zed&MESSEGE=second");
		Scene.Play("gus", "pw8");
		globalChat c = Scene.game.chat;
		Assert.True(Engine.RunUntil(() => c.chatText.text.EndsWith("zed: first\nzed: second"), 5));

		c.MSG.text = "hey";
		// checkMsg gates the send button on the text: "hey" leaves it disabled and "hello zed"
		// enables it. Sending clears the field and disables the button again.
		c.checkMsg();
		Assert.False(c.sendButton.interactable);
		c.MSG.text = "hello zed";
		c.checkMsg();
		Assert.True(c.sendButton.interactable);
		c.SEND_MESSEGE();
		Assert.True(Engine.RunUntil(() => c.chatText.text.EndsWith("zed: second\ngus: hello zed"), 5));
		Assert.Equal("", c.MSG.text);
		Assert.False(c.sendButton.interactable);

		// A message posted while chat is closed does not show within 3 seconds. Opening chat with
		// chatButtonPress starts polling, and the message then appears.
		Scene.Get(Scene.Cp + "sendMessege.php?ID=1&MYUSERNAME=zed&MESSEGE=third");
		Engine.Run(3f);
		Assert.DoesNotContain("third", c.chatText.text);
		Scene.game.gs.chatButtonPress();
		Assert.True(Engine.RunUntil(() => c.chatText.text.EndsWith("gus: hello zed\nzed: third"), 3), "polls while open");
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HighScoreIsSentFromTheDeathScreenAndListedFromTheMenu()
	{
		Scene.New();
		Scene.Account("hal", "pw9");
		Scene.Play("hal", "pw9");
		Scene.game.level.score = 4242;
		// Setting bu to 0 kills the player. The death screen then shows the logged-in name in a
		// locked field, along with the score.
		Scene.game.level.GetComponent<health>().bu = 0;
		Engine.Run(0.1f);
		Assert.Equal("hal", Tagged("SUBNAME_INPUTPLACE").text);
		Assert.False(GameObject.FindWithTag("SUBNAME_INPUT").GetComponent<InputField>().interactable);
		Assert.Equal("4242", Tagged("score").text);

		// addnew gets an empty string, yet the score is stored under the logged-in name, and the
		// submit button is disabled against a second send.
		Scene.game.gs.addnew("");
		Assert.False(GameObject.FindWithTag("BTN_SUB").GetComponent<Button>().interactable);
		Assert.True(Engine.RunUntil(() => Scene.Get(Scene.Cp + "getHighscores.php").Contains("hal|4242"), 5));
		// buttonPress fetches the list, which shows each entry as ". name - score" on its own
		// line.
		Scene.game.gs.buttonPress();
		Assert.True(Engine.RunUntil(() => Scene.game.scores.text.Contains(". hal - 4242\n"), 5));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void RespawnLoadsTheProfileAgain()
	{
		Scene.New();
		int id = Scene.Account("ivy", "pw10");
		HSController hs = Scene.Play("ivy", "pw10");
		Scene.Profile(id, 777);
		WaveScene before = Scene.game;
		// resetData reloads the game, and the new scene picks up the updated 777 gold. After
		// another second it is still 777, so nothing overwrites it.
		hs.d.resetData();
		Assert.True(Engine.RunUntil(() => Scene.game != before && Scene.game.gs.pDetails != null && Scene.game.level.gold == 777, 10));
		Engine.Run(1f);
		Assert.Equal(777, Scene.game.level.gold);

		Scene.Profile(id, 888);
		before = Scene.game;
		// gs.Reset does the same through level 2 and loads the newly stored 888 gold.
		Scene.game.gs.Reset();
		Assert.True(Engine.RunUntil(() => Scene.game != before && Scene.game.gs.pDetails != null && Scene.game.level.gold == 888, 10));
		Assert.Equal(2, Application.loadedLevel);
		Assert.Empty(Engine.errors);
	}
}
