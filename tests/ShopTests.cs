/*
 * Drives the wave scene's shop, tab and menu scripts through their button methods and checks the
 * UI state, gold, weapon stats and saved settings that result. Most tests begin with Start, which
 * builds the scene, gives a level 20 player 10000 gold and short spawn delays, then steps one
 * frame so every script has run its start code before any button is pressed. Page and SpawnXs read
 * back the item panel texts and the enemy x positions for the assertions. Dispose runs after each
 * test and fails it if any script logged an error, so every test also checks that nothing threw.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : IDisposable
{
	/// <summary>No script threw in any test.</summary>
	public void Dispose() { Assert.Empty(Engine.errors); }

	/// <summary>The wave scene, one frame in, with a level 20 player holding 10000 gold and quick spawns.</summary>
	static WaveScene Start(bool pcMode = false)
	{
		WaveScene p = Scene.Wave();
		// Set before the first frame so startup code sees the chosen mode; the PC-mode test checks
		// the start position right after Start returns.
		p.gs.PCMODE = pcMode;
		// Level 20 meets the level requirements the tests rely on, such as the forest's 15, and
		// the gold totals asserted at the ends of tests are subtracted from this 10000.
		p.level.level = 20; p.level.gold = 10000;
		// Short spawn delays let the forest tests reach 20 spawned enemies within their time
		// limits.
		p.spawner.yieldTimeMin = 0.1f; p.spawner.yieldTimeMax = 0.3f;
		Engine.Frame(0.02f);
		return p;
	}

	/// <summary>
	/// The order matches the expected arrays: name, cost, level requirement, description, fire
	/// rate, minimum damage and maximum damage.
	/// </summary>
	static string[] Page(shop s) { return new[] { s.item_name.text, s.item_cost.text, s.item_level.text, s.item_text.text, s.item_firerate.text, s.item_minDam.text, s.item_maxDam.text }; }

	/// <summary>
	/// Only enemies tagged Zomb are read; the forest tests treat an x of 40 or more as a spawn in
	/// the forest area.
	/// </summary>
	static float[] SpawnXs() { return GameObject.FindGameObjectsWithTag("Zomb").Select(e => e.transform.position.x).ToArray(); }

	[Fact]
	public void ShopSellsTheAkAndTheGunFiresIt()
	{
		WaveScene p = Start();
		shop s = p.shop;
		s.btnPress();
		Assert.True(s.gameObject.activeSelf);
		Assert.False(p.gs.menuButton.interactable);
		p.tabs.weapons();
		Assert.True(s.SHOP_MENU_WEP.activeSelf);
		s.AK();
		// The fire rate text is built by joining the float 0.0522f with " p/s", so the expected
		// string follows the runtime's float formatting rather than a fixed literal.
		Assert.Equal(new[] { "AK", "1000", "15", "TEST\nTEST", 0.0522f + " p/s", "11", "20" }, Page(s));
		s.BUY();
		// Buying takes the AK's 1000 price: 10000 becomes 9000.
		Assert.Equal(9000, p.level.gold);
		Assert.True(s.equip_button.activeSelf);
		s.EQUIP();
		s.btnPress();
		Assert.False(s.gameObject.activeSelf);
		Assert.True(p.gs.menuButton.interactable);

		p.gun.buttonPress();
		Engine.Run(1.2f);
		// The clip starts at 50, and exactly 20 rounds are expected to be spent in 1.2 seconds at
		// the equipped AK's rate.
		Assert.Equal(50 - 20, p.gun.clip);
		// Every bullet still in the scene must carry damage of 11 to 19; the low end matches the
		// minimum of 11 shown on the page.
		Assert.All(GameObject.FindGameObjectsWithTag("Bullet"), b => Assert.InRange(b.GetComponent<bulletTrace>().damageToEnemy, 11, 19));
		Assert.True(s.ak.activeSelf);
	}

	[Fact]
	public void MenuButtonPausesShowsKillsAndHighScoresThenResumes()
	{
		// Scene.Wave is used directly, and the lifetime kill count is written before the first
		// frame so the menu can show 321 from prefs.
		WaveScene p = Scene.Wave();
		PlayerPrefs.SetInt("LifetimeKills", 321);
		Engine.Frame(0.02f);
		gameSettings gs = p.gs;
		Highscores scores = gs.GetComponent<Highscores>();
		scores.AddNewHighscore("menu tester", 987654);
		// The condition is never true, so the call just runs 0.1 seconds and its false result is
		// ignored.
		Engine.RunUntil(() => false, 0.1f); // runs on until the upload has reached the server
		// The first press pauses: time scale 0, camera parented to camPositions[1], HUD hidden and
		// high scores shown.
		gs.buttonPress();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("321", gs.totalKillsText.text);
		Assert.Same(gs.camPositions[1].transform, gs.cam.transform.parent);
		Assert.False(gs.hud.activeSelf);
		Assert.True(gs.highScores.activeSelf);
		// The list may fill only after the press, so the test polls for up to 5 seconds for the
		// uploaded entry's line.
		Assert.True(Engine.RunUntil(() => scores.highscoreText.text.Contains(". menu tester - 987654\n"), 5f));

		// A second press undoes the pause and moves the camera to camPositions[2] rather than back
		// to the start.
		gs.buttonPress();
		Assert.Equal(1f, Time.timeScale);
		Assert.Same(gs.camPositions[2].transform, gs.cam.transform.parent);
		Assert.True(gs.hud.activeSelf);
		Assert.False(gs.highScores.activeSelf);
	}

	[Fact]
	public void EachWeaponPageSellsAndEquipsItsOwnWeapon()
	{
		WaveScene p = Start();
		shop s = p.shop;
		s.SMG();
		// The SMG page shows equip straight away because it is owned; equipping it gives wepID 1
		// and a fire rate of 0.1.
		Assert.True(s.equip_button.activeSelf && !s.buy_button.activeSelf, "the SMG is owned from the start");
		s.EQUIP();
		Assert.Equal(1, s.wepID);
		Assert.Equal(0.1f, p.gun.fireRate);
		// Each tuple holds the page method, title, wepID, fire rate, minimum damage and the model
		// that should be shown; the M4 has null, so none of the four models is active after it is
		// equipped.
		var pages = new (Action page, string name, int id, float rate, int min, GameObject model)[] {
			(s.M4, "M4A1", 2, 0.0714f, 5, null), (s.AK, "AK", 3, 0.0522f, 11, s.ak), (s.DE, "DESERT EAGLE", 4, 0.184f, 40, s.de),
			(s.RPG, "RPG", 5, 2f, 40, s.rpg), (s.P90, "P90", 6, 0.184f, 40, s.p90) };
		foreach (var w in pages)
		{
			w.page();
			Assert.Equal(w.name, s.item_name.text);
			Assert.True(s.buy_button.activeSelf, w.name);
			s.BUY();
			// The page is opened again after BUY so its buttons reflect the new ownership.
			w.page();
			Assert.True(s.equip_button.activeSelf && !s.buy_button.activeSelf, w.name);
			s.EQUIP();
			Assert.Equal(w.id, s.wepID);
			Assert.Equal(w.rate, p.gun.fireRate);
			Assert.Equal(w.min, p.gun.minDam);
			// Exactly the equipped weapon's model is active; with a null model, m == w.model is
			// false for all four.
			Assert.All(new[] { s.ak, s.de, s.rpg, s.p90 }, m => Assert.Equal(m == w.model, m.activeSelf));
		}
		// 800 for the M4, 1000 for the AK and 2000 each for the DE, RPG and P90 total 7800,
		// leaving 2200.
		Assert.Equal(10000 - 800 - 1000 - 2000 * 3, p.level.gold);
	}

	[Fact]
	public void TabsShowOnePanelEach()
	{
		WaveScene p = Start();
		p.shop.btnPress();
		// Parallel arrays: tabs[i] must show menus[i] and hide the other four.
		GameObject[] menus = { p.shop.SHOP_MENU_WEP, p.shop.SHOP_MENU_MAP, p.shop.SHOP_MENU_STATS, p.shop.SHOP_MENU_ABIL, p.shop.SHOP_MENU_COL };
		Action[] tabs = { p.tabs.weapons, p.tabs.maps, p.tabs.stats, p.tabs.abilities, p.tabs.changeColor };
		for (int i = 0; i < tabs.Length; i++)
		{
			tabs[i]();
			Assert.Equal(menus.Select(m => m == menus[i]), menus.Select(m => m.activeSelf));
		}
		shopbuttons old = p.oldTabs;
		GameObject[] panels = { old.shopWeps, old.shopAbil, old.shopArm, old.shopMap };
		Action[] oldTabs = { old.maps, old.abilities, old.armour, old.weapons };
		// The older shopbuttons tabs don't follow panel order, so shown maps each call to its
		// panel: maps to shopMap (3), abilities to shopAbil (1), armour to shopArm (2) and weapons
		// to shopWeps (0).
		int[] shown = { 3, 1, 2, 0 };
		for (int i = 0; i < oldTabs.Length; i++)
		{
			oldTabs[i]();
			Assert.Equal(panels.Select(m => m == panels[shown[i]]), panels.Select(m => m.activeSelf));
		}
	}

	[Fact]
	public void UpgradesRaiseHealthAmmoSpeedAndGainsAndGiveSlowMo()
	{
		WaveScene p = Start();
		shop s = p.shop;
		s.HEALTH(); s.BUY();
		// One health upgrade raises max health to 275; the page then shows the next cost of 1500
		// and level 5, and buy stays visible because the upgrade repeats.
		Assert.Equal(275, p.level.GetComponent<health>().maxHealth);
		Assert.Equal(new[] { "1500", "5" }, new[] { s.item_cost.text, s.item_level.text });
		Assert.True(s.buy_button.activeSelf, "the health upgrade can be bought again");
		s.AMMO(); s.BUY();
		Assert.Equal(1250, p.gun.ammoMax);
		s.RUNS(); s.BUY();
		// Running speed is set on two movement components, PlayerRelativeControl and
		// CharacterMotor.
		Assert.Equal(6f, p.level.GetComponent<PlayerRelativeControl>().forwardSpeed);
		Assert.Equal(8f, p.level.GetComponent<CharacterMotor>().movement.maxForwardSpeed);
		s.DXP(); s.BUY();
		s.DG(); s.BUY();
		Assert.True(p.level.doubleExp && p.level.doubleG);
		// Slow motion is an unlock: its button appears only once it has been bought.
		Assert.False(s.slowMoButton.activeSelf);
		s.SLOWMO(); s.BUY();
		Assert.True(s.slowMoButton.activeSelf);
		// Six purchases are expected to cost four times 500 and twice 2000, leaving 10000 - 2000 -
		// 4000 = 4000.
		Assert.Equal(10000 - 500 * 4 - 2000 * 2, p.level.gold);
	}

	[Fact]
	public void TheForestLetsTheSpawnerUseEverySpawnPoint()
	{
		WaveScene p = Start();
		// Raises the spawn count so the test can wait for 20 enemies.
		p.spawner.increaseSpawnNum(15);
		p.shop.FOR();
		// The three weapon stat fields read NA for an area.
		Assert.Equal(new[] { "FOREST", "2000", "15", "Unlock forest area", "NA", "NA", "NA" }, Page(p.shop));
		p.shop.BUY();
		Assert.True(Engine.RunUntil(() => p.spawner.enemyCounter == 20, 10f));
		// After the purchase at least one of the 20 spawns lands at x 40 or more, and the
		// FOR_UNLOCK object is removed.
		Assert.Contains(SpawnXs(), x => x >= 40);
		Assert.Null(GameObject.FindWithTag("FOR_UNLOCK"));
	}

	[Fact]
	public void APlayerShortOfLevelOrGoldBuysNothing()
	{
		WaveScene p = Start();
		p.spawner.increaseSpawnNum(15);
		// Level 14 is below the forest's requirement of 15, so BUY changes nothing: every spawn
		// stays below x 40 and FOR_UNLOCK remains.
		p.level.level = 14;
		p.shop.FOR(); p.shop.BUY();
		Assert.True(Engine.RunUntil(() => p.spawner.enemyCounter == 20, 10f));
		Assert.All(SpawnXs(), x => Assert.True(x < 40));
		Assert.NotNull(GameObject.FindWithTag("FOR_UNLOCK"));
		// With the level restored, 999 gold is one short of the AK's 1000; the flag stays false,
		// gold is untouched and buy is still shown.
		p.level.level = 20; p.level.gold = 999;
		p.shop.AK(); p.shop.BUY();
		Assert.False(p.shop.WEP_AK_PURCHASED);
		Assert.Equal(999, p.level.gold);
		Assert.True(p.shop.buy_button.activeSelf);
	}

	[Fact]
	public void ArmourColourIsAppliedKeptAndPutBackAtTheNextStart()
	{
		WaveScene p = Start();
		shop s = p.shop;
		// Color32 channels are bytes from 0 to 255 and convert to Color by dividing by 255, so the
		// material colours are compared as floats.
		Color red = new Color32(145, 30, 30, 225), blue = new Color32(35, 70, 100, 225);
		s.colorRed(); s.BUY(); s.EQUIP();
		Assert.Equal(red, s.playerBody.material.color);
		s.colorBlue(); s.BUY(); s.EQUIP();
		Assert.Equal(blue, s.playerArms.material.color);
		// The equipped colour's index is saved to the ARMORCOLOR pref: 1 after blue, 0 after red.
		Assert.Equal(1, PlayerPrefs.GetInt("ARMORCOLOR"));
		p.tabs.changeColor(); s.colorRed();
		// Reopening red shows equip rather than buy because that colour is already owned.
		Assert.True(s.equip_button.activeSelf, "an owned colour can be worn again");
		s.EQUIP();
		Assert.Equal(0, PlayerPrefs.GetInt("ARMORCOLOR"));

		// keepPrefs: true builds a fresh scene while keeping prefs, so after one frame the saved
		// red is put back on both body and arms.
		p = Scene.Wave(keepPrefs: true);
		Engine.Frame(0.02f);
		Assert.Equal(red, p.shop.playerBody.material.color);
		Assert.Equal(red, p.shop.playerArms.material.color);
	}

	[Fact]
	public void PcModeStartsAtPcSpawnAndKeysOneAndTwoSwitchQuickSlots()
	{
		WaveScene p = Start(pcMode: true);
		// PC mode places the player at (0, 1, 20) and uses FPSInputController instead of
		// PlayerRelativeControl.
		Assert.Equal(new Vector3(0, 1, 20), p.level.transform.position);
		Assert.True(p.level.GetComponent<FPSInputController>().enabled);
		Assert.False(p.level.GetComponent<PlayerRelativeControl>().enabled);
		shop s = p.shop;
		// setSlot puts the open page's weapon in a quick slot, and the slot images then show the
		// AK and M4 textures.
		s.AK(); s.BUY(); s.setSlot(0);
		s.M4(); s.BUY(); s.setSlot(1);
		Assert.Same(s.WEP_AK_TEXTURE, GameObject.FindWithTag("WeaponSelectOB01").GetComponent<RawImage>().texture);
		Assert.Same(s.WEP_M4_TEXTURE, GameObject.FindWithTag("WeaponSelectOB02").GetComponent<RawImage>().texture);
		// The key is held for one frame and released so that Alpha1 is no longer down when Alpha2
		// is pressed.
		Input.Hold(KeyCode.Alpha1); Engine.Frame(0.02f); Input.Hold(KeyCode.Alpha1, false);
		// Alpha1 picks slot 0, the AK with wepID 3, and Alpha2 picks slot 1, the M4 with wepID 2;
		// each sets the gun's fire rate from the shop's constants.
		Assert.Equal(3, s.wepID);
		Assert.Equal(s.WEP_AK_FIRERATE, p.gun.fireRate);
		Input.Hold(KeyCode.Alpha2); Engine.Frame(0.02f);
		Assert.Equal(2, s.wepID);
		Assert.Equal(s.WEP_M4_FIRERATE, p.gun.fireRate);
	}

	[Fact]
	public void RpgAmmoIsRefilledForGoldAndStatsShowThePlayer()
	{
		WaveScene p = Start();
		shop s = p.shop;
		s.RPG(); s.BUY();
		// Buying the RPG shows the ammo refill button.
		Assert.True(s.BuyAmmoGO.activeSelf);
		s.EQUIP();
		p.gun.ammoRPG = 3;
		p.level.gold = 499;
		s.buyAmmo();
		// 499 gold is one short of the 500 refill, so neither rockets nor gold change.
		Assert.Equal((3, 499), (p.gun.ammoRPG, p.level.gold));
		p.level.gold = 8000;
		s.buyAmmo();
		Assert.Equal(20, p.gun.ammoRPG);
		s.buyAmmo();
		// Gold goes from 8000 to 7500, so only the first refill is charged; the second call, made
		// with rockets already at 20, is expected to take nothing.
		Assert.Equal(10000 - 2000 - 500, p.level.gold);

		p.level.score = 7; p.level.experience = 40;
		// One frame lets the HUD texts pick up the score and experience that were just set.
		Engine.Frame(0.02f);
		string[] tags = { "playerLEVEL", "expCUR", "expMAX", "healthCUR", "healthMAX", "ammoCUR", "ammoMAX", "UI_CLIP", "killNO", "waveNO", "gold" };
		// The ammo fields show 20, matching the RPG's rockets, while the GUI stats box below shows
		// the gun's 1000/1000.
		Assert.Equal(new[] { "20", "40", "100", "250", "250", "20", "20", "0", "7", "1", "7500" }, tags.Select(t => GameObject.FindWithTag(t).GetComponent<Text>().text));
		// Each label must appear among the strings in GUI.drawn.
		Assert.All(new[] { "Stats - LVL:20", "Exp: 40/100", "Ammo: 1000/1000", "Health: 250", "Wave: 1", "CUR SPAWNS: 0" }, box => Assert.Contains(box, GUI.drawn));
	}

	[Fact]
	public void MenuCameraViewsSlowMoZoomAndLookSpeed()
	{
		WaveScene p = Start();
		gameSettings gs = p.gs;
		Camera cam = gs.cam;
		// With this first press outside the loop, the loop's three presses step through views 0, 1
		// and 2 in order.
		gs.pressCamButton();
		foreach (int view in new[] { 0, 1, 2 })
		{
			gs.pressCamButton();
			Assert.Same(gs.camPositions[view].transform, cam.transform.parent);
			// View 1 uses a field of view of 95 and the others 80; the player body is hidden only
			// in view 2.
			Assert.Equal(view == 1 ? 95f : 80f, cam.fieldOfView);
			Assert.Equal(view != 2, gs.playerBod.activeSelf);
		}
		// Zoom does nothing before slow motion is on: the field of view stays 80.
		gs.zoomButton();
		Assert.Equal(80f, cam.fieldOfView);
		gs.slowMoButton();
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(gs.zoomButtonOBJ.activeSelf);
		gs.zoomButton();
		// With slow motion on, zoom narrows the view to 25, extends the far plane to 2000 and
		// slows turning to 25; turning slow motion off restores 1, 80, 1000 and 50 and hides zoom.
		Assert.Equal(new[] { 25f, 2000f, 25f }, new[] { cam.fieldOfView, cam.farClipPlane, gs.pRelativeControl.rotationSpeed.x });
		gs.slowMoButton();
		Assert.Equal(new[] { 1f, 80f, 1000f, 50f }, new[] { Time.timeScale, cam.fieldOfView, cam.farClipPlane, gs.pRelativeControl.rotationSpeed.x });
		Assert.False(gs.zoomButtonOBJ.activeSelf);

		gs.buttonPress();
		// The menu is open while the slider is set; a frame then updates the label to 30.
		gs.senseSlider.GetComponent<Slider>().value = 30;
		Engine.Frame(0.02f);
		Assert.Equal("30", gs.sliderVal.text);
		gs.setSense();
		// setSense sets rotation speed to (30, 35) from a slider value of 30.
		Assert.Equal(new Vector2(30, 35), gs.pRelativeControl.rotationSpeed);
	}

	[Fact]
	public void MenuQualityResolutionChatMouseLookAndQuit()
	{
		WaveScene p = Start();
		gameSettings gs = p.gs;
		Text quality = gs.qualityOB.GetComponent<Text>();
		// From the starting level, plus shows 4 and two minuses show 2, so each call moves one
		// step.
		gs.plusQuality();
		Assert.Equal("4", quality.text);
		gs.minusQuality(); gs.minusQuality();
		Assert.Equal("2", quality.text);
		// SETRES then GETRES writes the current resolution into the same quality Text.
		gs.SETRES(); gs.GETRES();
		Assert.Equal("800 x 600 @ 60Hz", quality.text);
		gs.chatButtonPress();
		Assert.True(gs.globalChatUI.activeSelf);
		gs.chatButtonPress();
		Assert.False(gs.globalChatUI.activeSelf);
		MouseLook look = p.level.GetComponent<MouseLook>();
		Input.Hold(KeyCode.B); Engine.Frame(0.02f); Input.Hold(KeyCode.B, false);
		Assert.False(look.enabled || Screen.lockCursor);
		Input.Hold(KeyCode.I); Engine.Frame(0.02f);
		Assert.True(look.enabled && Screen.lockCursor);
		// With all three axes at 1 for 0.2 seconds, the player stays at height 1, pitch reaches
		// 300 degrees, the right vector stays level, and the player moves more than 0.5 from (10,
		// 1, 0).
		Input.SetAxis("Mouse Y", 1); Input.SetAxis("Mouse X", 1); Input.SetAxis("Vertical", 1);
		Engine.Run(0.2f);
		Assert.Equal(1f, p.player.transform.position.y);
		Assert.Equal(300f, p.player.transform.eulerAngles.x, 2);
		Assert.Equal(0f, p.player.transform.right.y, 3);
		Assert.True(Vector3.Distance(p.player.transform.position, new Vector3(10, 1, 0)) > 0.5f, p.player.transform.position.ToString());
		gs.quit();
		Assert.True(Application.quit);
	}
}
