/*
 * Exercises the RPG scenes: picking up items, the target panel, melee damage and its cooldown,
 * enemy AI, spawner waves with bosses, companions and spell-casting enemies. Scene.RPG builds the
 * player, camera, managers and prefabs, and Engine steps simulated frames. Click holds a key for
 * one frame and releases it on the next, so scripts see a press and then a release. Ready builds a
 * scene and runs one frame so start-up code has found its managers. Spawner and Spawns set up the
 * two spawner types with one spawn point and a fixed yield time so wave timing is predictable.
 */
using UnityEngine;
using Xunit;

public class RPGCombatTests
{
	static void Click(string key = "mouse 0") { Input.Hold(key); Engine.Frame(.02f); Input.Hold(key, false); Engine.Frame(.02f); }

	static RPGScene Ready()
	{
		Scene.New();
		RPGScene s = Scene.RPG();
		Engine.Frame(.02f);
		return s;
	}

	[Fact]
	public void EnteringRPGFindsManagersPicksUpOnClickAndTogglesMouseLook()
	{
		Scene.New();
		// The test starts from level 1, and OnLoadLevel builds a fresh RPG scene on every level
		// load. loadRPG2 goes to level 4 and loadRPG to level 3, and the login object survives
		// both loads.
		Application.loadedLevel = 1;
		playerlogindetails login = Scene.Obj("Login", "Untagged", typeof(playerlogindetails)).GetComponent<playerlogindetails>();
		RPGScene s = null;
		Engine.OnLoadLevel = n => s = Scene.RPG();
		login.loadRPG2();
		Engine.Frame(.02f);
		Assert.Equal(4, Application.loadedLevel);
		login.loadRPG();
		Engine.Run(.1f);
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(login);
		// After loading, the game settings point at this scene's loot, inventory, combat,
		// character and quest managers.
		Assert.Same(s.loot, s.gs.lManager); Assert.Same(s.inv, s.gs.iManager); Assert.Same(s.cm, s.gs.cManager);
		Assert.Same(s.chars, s.gs.abManager); Assert.Same(s.quests, s.gs.qManager);

		s.gs.PCMODE = true;
		GameObject gloves = Scene.Body("Gloves", "ITEM", typeof(item)).GetComponent<Transform>().At(0, 0, -6).gameObject;
		gloves.GetComponent<item>().id = 1019;
		Engine.Frame(.02f);
		// A click does nothing while the character panel is open, or while a chest is open. Only
		// with both closed does it put id 1019 in the first inventory slot and destroy the gloves.
		s.chars.isOpen = true;
		Click();
		s.chars.isOpen = false; s.loot.chestOpen = true;
		Click();
		Assert.Equal(0, s.inv.itemCount);
		s.loot.chestOpen = false;
		Click();
		Assert.Equal(1019, s.inv.inventory[0]);
		Assert.False(gloves);

		// After b, MouseLook is off on both the player and the camera; after i, it is on for both.
		Click("b");
		Assert.False(s.player.GetComponent<MouseLook>().enabled || s.camera.GetComponent<MouseLook>().enabled);
		Click("i");
		Assert.True(s.player.GetComponent<MouseLook>().enabled && s.camera.GetComponent<MouseLook>().enabled);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TargetPanelShowsWhatIsInViewAndMeleeHitsOncePerCooldown()
	{
		RPGScene s = Ready();
		GameObject gloves = Scene.Body("Gloves", "ITEM", typeof(item)).GetComponent<Transform>().At(40, 0, -40).gameObject;
		gloves.GetComponent<item>().id = 1019;
		newAIRP spider = ((GameObject)Object.Instantiate(s.enemy, new Vector3(40, 0, 40), Quaternion.identity)).GetComponent<newAIRP>();
		spider.enemyMaxHealth = 100;
		GameObject chest = (GameObject)Object.Instantiate(s.chest, new Vector3(-40, 0, 40), Quaternion.identity);
		Engine.Frame(.02f);
		// Each object in turn is moved to the origin so the crosshair sees it. The panel shows its
		// name and text, and for an enemy that text is health as current/max with two decimals.
		// Both clear once the object is moved back and the camera is pitched 60 degrees away.
		foreach (var (o, name, text) in new[] { (gloves, "Leather Gloves", "Worn leather gloves that keep a firm grip."),
			(spider.gameObject, "Spider", "100.00/100.00"), (chest, "CHEST", "Full of treasure"), (s.leader.gameObject, "Village Leader", "AN NPC") })
		{
			Vector3 away = o.transform.position;
			o.transform.position = new Vector3(0, 0, 0);
			Engine.Frame(.02f);
			Assert.Equal(name + "|" + text, s.inv.UITargetName.text + "|" + s.inv.UITargetHealth.text);
			o.transform.position = away;
			s.camera.transform.rotation = Quaternion.Euler(60, 0, 0);
			Engine.Frame(.02f);
			Assert.Equal("|", s.inv.UITargetName.text + "|" + s.inv.UITargetHealth.text);
			s.camera.transform.rotation = Quaternion.identity;
		}

		// With base damage 10, str1 2 and dex1 5, the hit must lie between 9.75*1.3*1.1 and
		// 10.25*1.3*1.1, which is about 13.94 to 14.66.
		s.equip.baseWeaponDamage = 10; s.stats.str1 = 2; s.stats.dex1 = 5;
		spider.transform.position = new Vector3(0, 0, -7);
		// Two seconds pass before the first click, so no cooldown is left over from start-up.
		Engine.Run(2f);
		Click();
		float hit = s.cm.damage;
		Assert.Equal(100 - hit, spider.enemyHealth);
		Assert.InRange(hit, 9.75f * 1.3f * 1.1f, 10.25f * 1.3f * 1.1f);
		Assert.Equal(hit.ToString(), s.cm.damageDealt.text);
		Assert.Equal("attack", s.inv.skeleton.GetComponent<Animation>().clip);
		Assert.Equal(spider.enemyHealth.ToString("F2") + "/100.00", s.inv.UITargetHealth.text);
		// The floating damage text is a child of the enemy, showing a minus sign and two decimals.
		Transform floating = spider.transform.Find("DamageDealt(Clone)");
		Assert.Equal("-" + hit.ToString("F2"), floating.GetComponent<TextMesh>().text);
		Vector3 from = floating.position;
		// A second click right away and a third one second later do no damage, while the floating
		// text keeps moving. A click a further second on hits again, so the cooldown ends between
		// about 1.1 and 2.1 seconds after the first hit. The floating text is destroyed three
		// seconds later.
		Click();
		Engine.Run(1f);
		Click();
		Assert.Equal(100 - hit, spider.enemyHealth);
		Assert.NotEqual(from, floating.position);
		Engine.Run(1f);
		Click();
		Assert.True(spider.enemyHealth < 100 - hit);
		Engine.Run(3f);
		Assert.False(floating);
		Assert.Empty(Engine.errors);
	}

	/// <summary>
	/// One enemy per wave with a 1-second yield, and the boss prefab is the same as the enemy
	/// prefab.
	/// </summary>
	static masterSpawnScript2 Spawner(RPGScene s, int bossWave)
	{
		masterSpawnScript2 sp = Scene.Obj("Spawner", "Untagged", typeof(masterSpawnScript2)).GetComponent<masterSpawnScript2>();
		sp.spawnPoints = new[] { Scene.Obj("SpawnPoint").transform.At(0, 0, 5) };
		sp.enemyPrefabs = sp.bossPrefabs = new[] { s.enemy };
		sp.defaultSpawnNumber = 1; sp.yieldTimeMin = sp.yieldTimeMax = 1; sp.bossWave = bossWave;
		return sp;
	}

	[Fact]
	public void SpawnedEnemyChasesHitsDiesForTheQuestDropsLootAndTheNextWaveComes()
	{
		RPGScene s = Ready();
		masterSpawnScript2 sp = Spawner(s, 3);
		// Quest 1007 counts spider kills. The spawned spider must close to within 2 units and hurt
		// the player, and the received-damage text equals the total health lost.
		s.quests.addQuest(1007);
		Assert.True(Engine.RunUntil(() => sp.enemyCounter == 1, 2));
		newAIRP spider = GameObject.FindWithTag("Spider").GetComponent<newAIRP>();
		Assert.True(Engine.RunUntil(() => s.stats.curHealth < 100, 8));
		Assert.InRange(spider.range, 0, 2);
		Assert.Equal((100 - s.stats.curHealth).ToString(), s.cm.damageRecieved.text);

		s.equip.baseWeaponDamage = 10; s.stats.str1 = 2;
		Click();
		Assert.True(spider.enemyHealth <= 0);
		Assert.Equal("Death", spider.GetComponent<Animation>().clip);
		Vector3 at = spider.transform.position;
		// A second after death the spider is destroyed and the kill is counted. The quest notice
		// is the newest child of startSpawnHolder, and a chest with a fixed loot string appears
		// where the spider died. The counter drops to 0 and wave 2 spawns.
		Engine.Run(1f);
		Assert.False(spider);
		Assert.Equal(1, s.stats.totalKills_spider);
		Transform lanes = s.inv.startSpawnHolder;
		Assert.Equal("Quest updated 4 more required!", lanes.GetChild(lanes.childCount - 1).GetComponent<TextMesh>().text);
		chest loot = GameObject.FindWithTag("CHEST").GetComponent<chest>();
		Assert.Equal(("1019|1018|1015", at), (loot.chestLootString, loot.transform.position));
		Assert.Equal(0, sp.enemyCounter);
		Assert.True(Engine.RunUntil(() => sp.waveNumber == 2 && sp.enemyCounter == 1, 2));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void BossWaveCountsItsBossSoTheWavesGoOnOnceAllAreDead()
	{
		RPGScene s = Ready();
		masterSpawnScript2 sp = Spawner(s, 1);
		// The player is moved far away so nothing engages. Wave 1 is a boss wave, so it holds the
		// normal spawn plus a boss, and the counters read (2, 1).
		s.player.transform.position = new Vector3(0, 0, -100);
		Engine.Run(1.5f);
		Assert.Equal((2, 1), (sp.enemyCounter, sp.bossCounter));
		// Setting every health to 0 must count both spawns down; only then does wave 2 begin.
		foreach (GameObject e in GameObject.FindGameObjectsWithTag("Spider")) e.GetComponent<newAIRP>().enemyHealth = 0;
		Assert.True(Engine.RunUntil(() => sp.waveNumber == 2 && sp.enemyCounter == 1, 4));
		Assert.Empty(Engine.errors);
	}

	static rpg3Spawns Spawns(RPGScene s, float z, int bossWave)
	{
		rpg3Spawns sp = Scene.Obj("Spawner", "Untagged", typeof(rpg3Spawns)).GetComponent<rpg3Spawns>();
		sp.spawnPoints = new[] { Scene.Obj("SpawnPoint").transform.At(0, 0, z) };
		// Warriors are the normal enemies, while bosses are picked from warrior and spider, with a
		// 0.5-second yield.
		sp.enemyPrefabs = new[] { s.warrior }; sp.bossPrefabs = new[] { s.warrior, s.spider };
		sp.defaultSpawnNumber = 1; sp.yieldTimeMin = sp.yieldTimeMax = .5f; sp.bossWave = bossWave;
		return sp;
	}

	[Fact]
	public void CompanionFollowsThePlayerAndKillsASpawnedWarriorThenTheNextWaveComes()
	{
		Scene.New();
		RPGScene s = Scene.RPG();
		AIcompanion buddy = s.companion.GetComponent<AIcompanion>();
		// Raising the companion's max health keeps it alive through the fight. It starts 10 units
		// away running, and once within 4 units it stops following and turns off its agent.
		s.companion.GetComponent<_health>().maxHealth = 500;
		s.companion.transform.position = new Vector3(0, 0, 10);
		Engine.Frame(.02f);
		Assert.Equal("running", buddy.AI_ANI.clip);
		Assert.True(Engine.RunUntil(() => buddy.range < 4, 8));
		Engine.Frame(.02f);
		Assert.False(buddy.runToPlayer || buddy.agent.enabled);

		// The player is moved to -18 and the spawn point set at -2, so the warrior reaches the
		// companion first. The two then target each other.
		s.player.transform.position = new Vector3(0, 0, -18);
		rpg3Spawns sp = Spawns(s, -2, 3);
		Assert.True(Engine.RunUntil(() => sp.enemyCounter == 1, 2));
		AI3 warrior = GameObject.FindWithTag("Enemy").GetComponent<AI3>();
		_health h = warrior.GetComponent<_health>();
		Assert.True(Engine.RunUntil(() => h.health < 25, 6));
		Assert.Same(warrior.transform, buddy.target);
		Assert.Same(s.companion, warrior.objToAttack);
		Assert.Equal(h.health.ToString(), h.healthOBJ.GetComponent<TextMesh>().text);
		Assert.Contains(h.hitAudioClip, h.aSource.oneShots);
		Assert.True(s.companion.GetComponent<_health>().health < 500);
		// The warrior dies to the companion alone, leaves exactly one ragdoll, and the next wave
		// follows within a second.
		Assert.True(Engine.RunUntil(() => !warrior, 30));
		Assert.Single(GameObject.FindGameObjectsWithTag("Ragdoll"));
		Assert.True(Engine.RunUntil(() => sp.waveNumber == 2, 1));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SpiderBitesAndCastsAtThePlayerWhoComesBackAtTheSpawnAndItsLabelShowsWhileNear()
	{
		RPGScene s = Ready();
		AI3 spider = ((GameObject)Object.Instantiate(s.spider, new Vector3(0, 0, 5), Quaternion.identity)).GetComponent<AI3>();
		GameObject label = spider.GetComponent<_health>().healthOBJ;
		Assert.True(Engine.RunUntil(() => s.playerHealth.health < 25, 8));
		// One bite takes between 2 and 6 off the player's 25 health. The spider's health label
		// shows only while the player is near.
		Assert.InRange(s.playerHealth.health, 25 - 6, 25 - 2);
		Assert.Equal((s.player, "Attack"), (spider.objToAttack, spider.AI_ANI.clip));
		Assert.True(label.activeSelf);

		// At 1 health the player goes back to the spawn point with 25 health. heal(100) leaves it
		// at 25, so healing never goes past that.
		s.playerHealth.health = 1;
		Assert.True(Engine.RunUntil(() => s.player.transform.position == s.playerSpawn.position, 4));
		Assert.Equal(25, s.playerHealth.health);
		s.playerHealth.heal(100);
		Assert.Equal(25, s.playerHealth.health);
		Engine.Frame(.02f);
		Assert.False(label.activeSelf);

		// With rangedAttack on and a range of 15, the spider hits from between 3 and 15 units away
		// and adds the spell as its newest child. doDamage(100) drives health below zero and
		// leaves one ragdoll.
		spider.rangedAttack = true;
		spider.spelleffects = new[] { Scene.Prefab("Spell", "Untagged") };
		spider.rangeAttackDistance = 15;
		Assert.True(Engine.RunUntil(() => s.playerHealth.health < 25, 4));
		Assert.InRange(spider.range, 3, 15);
		Assert.Equal("Spell(Clone)", spider.transform.GetChild(spider.transform.childCount - 1).name);
		spider.GetComponent<_health>().doDamage(100);
		Engine.Frame(.02f);
		Assert.True(spider.GetComponent<_health>().health < 0);
		Assert.Single(GameObject.FindGameObjectsWithTag("Ragdoll"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void BossWaveSpawnsCountBackDownWhenKilledSoTheWavesGoOn()
	{
		RPGScene s = Ready();
		rpg3Spawns sp = Spawns(s, 20, 1);
		// Five enemies per wave, and wave 1 is a boss wave, so after 2.6 seconds five have
		// spawned, between one and four of them bosses. Killing them all brings both counters back
		// to 0, starts wave 2 and moves bossWave to 4.
		sp.defaultSpawnNumber = 5;
		Engine.Run(2.6f);
		Assert.Equal(5, sp.enemyCounter);
		Assert.InRange(sp.bossCounter, 1, 4);
		foreach (GameObject e in GameObject.FindGameObjectsWithTag("Enemy")) e.GetComponent<_health>().doDamage(100);
		Assert.True(Engine.RunUntil(() => sp.waveNumber == 2, 1));
		Assert.Equal((0, 0, 4), (sp.enemyCounter, sp.bossCounter, sp.bossWave));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CrosshairGoingStraightFromAnItemToAnNPCShowsAndTalksToTheNPC()
	{
		RPGScene s = Ready();
		// The gloves at the origin become lastItem. Swapping them with the leader makes the panel
		// show the NPC and clears lastItem, so pickUpTarget talks to the leader and leaves the
		// gloves where they are.
		GameObject gloves = Scene.Body("Gloves", "ITEM", typeof(item));
		gloves.GetComponent<item>().id = 1019;
		Engine.Frame(.02f);
		Assert.Same(gloves, s.inv.lastItem);
		gloves.transform.position = s.leader.transform.position;
		s.leader.transform.position = Vector3.zero;
		Engine.Frame(.02f);
		Assert.Equal("Village Leader|AN NPC", s.inv.UITargetName.text + "|" + s.inv.UITargetHealth.text);
		Assert.Null(s.inv.lastItem);
		s.inv.pickUpTarget();
		Assert.True(gloves && s.npcs.npcOpen);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SpidersTaggedSspiderAndSpiderBiteAndIdle()
	{
		RPGScene s = Ready();
		// The enemy tagged "sspider" is near enough to bite, while the one tagged "spider" stays
		// on its idle clip.
		newAIRP near = ((GameObject)Object.Instantiate(s.enemy, new Vector3(0, 0, -9), Quaternion.identity)).GetComponent<newAIRP>();
		newAIRP far = s.Spider(0);
		near.tag = "sspider"; far.tag = "spider";
		Assert.True(Engine.RunUntil(() => s.stats.curHealth < 100, 4));
		Assert.Equal(("Attack", "idle"), (near.GetComponent<Animation>().clip, far.GetComponent<Animation>().clip));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SpiderCompanionRunsWithItsOwnClipAndBitesAnEnemy()
	{
		Scene.New();
		RPGScene s = Scene.RPG();
		// The scene's own companion is switched off, and a creature built by Scene.Creature takes
		// its place through companionOBJ. It runs with its own "Run" clip, then attacks a spider
		// spawned 3 units ahead of it.
		s.companion.SetActive(false);
		GameObject pet = Scene.Creature(typeof(AIcompanion), false);
		pet.tag = "Companion";
		pet.transform.position = new Vector3(0, 0, 10);
		s.settings.companionOBJ = new[] { pet };
		AIcompanion buddy = pet.GetComponent<AIcompanion>();
		Engine.Frame(.02f);
		Assert.Equal("Run", buddy.AI_ANI.clip);
		Assert.True(Engine.RunUntil(() => !buddy.runToPlayer, 8));
		s.player.transform.position = pet.transform.position + new Vector3(0, 0, -10);
		_health h = ((GameObject)Object.Instantiate(s.spider, pet.transform.position + new Vector3(0, 0, 3), Quaternion.identity)).GetComponent<_health>();
		Assert.True(Engine.RunUntil(() => h.health < 25, 8));
		Assert.Same(h.transform, buddy.target);
		Assert.Empty(Engine.errors);
	}
}
