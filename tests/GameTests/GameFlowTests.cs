/*
 * End-to-end tests that load Level1, feed input through the Touch and Click helpers, and check
 * weapon choice, firing, kills, pause, help, game over and level completion. Results are read from
 * objects found by name, static Constants flags, sounds played and MoPubAds.shown. HoldFire
 * presses the fire point sixty times per second of hold. Count tallies untagged objects with a
 * given name, which is how spawned clones such as bullets and blast effects are counted.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameFlowTests : SceneTest {
	static void HoldFire(float seconds) {
		// 4.5 s gives 270 presses; the int cast drops any fraction of a press.
		for (int f = (int)(seconds * 60); f > 0; f--) Touch(700, 80);
	}

	static int Count(string name) { return GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == name); }

	[Fact]
	public void J4_SavedWeaponActivatesItsBoatAndThatWeaponFires() {
		Engine.Load("Level1");
		Engine.Step();
		Assert.True(GameObject.Find("BoatWithMachineGun") && !GameObject.Find("BoatWithSniperGun") && Constants.isMachineGun);
		HoldFire(0.5f);
		Assert.InRange(Count("Bullet(Clone)"), 4, 5);

		// The preference is set before reloading because the boat is chosen when the level loads.
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_CURRENT_LEVEL_WEAPON, 1);
		Engine.Load("Level1");
		Engine.Step();
		Assert.True(GameObject.Find("BoatWithSniperGun") && Constants.isSniperGun);
		NavmeshAgentScript soldier = GameObject.Find("IslandSoldier0").GetComponent<NavmeshAgentScript>();
		// With the sniper, 4.5 s of fire must destroy the drum and headshot IslandSoldier0 without
		// leaving any Bullet clone.
		HoldFire(4.5f);
		Assert.Null(GameObject.Find("Drum"));
		Assert.True(soldier.isHeadShot && soldier.isDestroyed);
		Assert.Equal(0, Count("Bullet(Clone)"));
	}

	[Fact]
	public void J5_MachineGunColoursCrosshairFiresEveryTenthKillsAndBlowsDrums() {
		Engine.Load("Level1");
		Engine.Step();
		SpriteRenderer crosshair = GameObject.Find("CrossHair").GetComponent<SpriteRenderer>();
		Assert.Equal("CrossHairRed", crosshair.sprite.name);
		// A box added at (0,2,60) turns the crosshair green on the next step. The box is destroyed
		// again before firing starts.
		GameObject wall = Box("Wall", new Vector3(0, 2, 60), 10);
		Engine.Step();
		Assert.Equal("CrossHairGreen", crosshair.sprite.name);
		Object.Destroy(wall);
		AudioSource sound = GameObject.Find("SoundManager").GetComponent<AudioSource>();
		NavmeshAgentScript soldier = GameObject.Find("IslandSoldier0").GetComponent<NavmeshAgentScript>();
		// The first 0.15 s of fire must blow up the drum, leaving one blast effect.
		HoldFire(0.15f);
		Assert.Null(GameObject.Find("Drum"));
		Assert.Equal(1, Count("BlastEffect(Clone)"));
		// A further 1.2 s must give 10 to 12 bullets with one sound each, kill IslandSoldier0 and
		// alert IslandSoldier2. It must also start the kill camera at time scale 0.3 with the HUD
		// hidden.
		HoldFire(1.2f);
		Assert.InRange(Count("Bullet(Clone)"), 10, 12);
		Assert.Equal(Count("Bullet(Clone)"), sound.oneShots.Count);
		Assert.Equal(0, soldier.SoldierHealth);
		Assert.True(soldier.HitAPlayer && GameObject.Find("IslandSoldier2").GetComponent<NavmeshAgentScript>().HitAPlayer);
		Assert.True(soldier.isDestroyed && soldier.EnemySoldierCamera.enabled);
		Assert.Equal(0.3f, Time.timeScale);
		Assert.Null(GameObject.Find("HUD"));
		// Within 7 s the dead soldier is removed, and normal speed and the HUD return.
		Engine.Run(7);
		Assert.True(soldier == null);
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(GameObject.Find("HUD"));
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("IslandEnemy")) Object.Destroy(enemy);
		Engine.Step();
		Engine.Step();
		Assert.Equal("CrossHairGreen", crosshair.sprite.name);
	}

	[Fact]
	public void J20_EachHitShrinksTheBarAndZeroHealthEndsTheRun() {
		Engine.Load("Level1");
		Transform bar = GameObject.Find("HealthBar").transform;
		// Health is 17 after 1.05 s. The bar's x scale is health over 20, so 17/20 = 0.85, checked
		// to three places.
		Engine.Run(1.05f);
		Assert.Equal(17, Constants.playerHealth);
		Assert.Equal(1 - 3 / 20f, bar.localScale.x, 3);
		Assert.False(Constants.isGameOver);
		// Further hits bring health to zero and end the run, with one LevelFail sound, the
		// game-over layer and one end-of-play interstitial.
		Engine.Run(7);
		Assert.True(Constants.isGameOver);
		Assert.Single(GameObject.Find("SoundManager").GetComponent<AudioSource>().oneShots, c => c.name == "LevelFail");
		Assert.NotNull(GameObject.Find("PauseOrGameOverLayer"));
		Assert.Equal(new[] { MoPubAds._interstitialOnGpEndId }, MoPubAds.shown);
		Assert.Null(GameObject.Find("HUD"));
		// After game over, the help and resume clicks must neither pause the game nor close the
		// game-over layer.
		Click(40, 440);
		Click(300, 240);
		Assert.False(Constants.isGamePaused);
		Assert.True(GameObject.Find("PauseOrGameOverLayer") && !GameObject.Find("HUD"));
	}

	[Fact]
	public void J22_PauseResumeRetryAndHomeByClicks() {
		Engine.Load("Level1");
		Engine.Step();
		// The click at (760,440) pauses the game, and Time.time must not move during a paused
		// second.
		Click(760, 440);
		Assert.True(Constants.isGamePaused);
		Assert.Null(GameObject.Find("HUD"));
		Assert.NotNull(GameObject.Find("PauseOrGameOverLayer"));
		float pausedAt = Time.time;
		Engine.Run(1);
		Assert.Equal(pausedAt, Time.time);
		Click(300, 240);
		Assert.False(Constants.isGamePaused);
		Assert.Equal(1, Time.timeScale);
		Assert.True(GameObject.Find("FireButton") && GameObject.Find("PauseButton") && !GameObject.Find("PauseOrGameOverLayer"));
		// Pause then (400,240) retries: Level1 reloads unpaused after the end-of-play
		// interstitial. On the next pause, (500,240) goes home with the start interstitial.
		Click(760, 440);
		Click(400, 240);
		Assert.Equal(new[] { MoPubAds._interstitialOnGpEndId }, MoPubAds.shown);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.False(Constants.isGamePaused);
		Assert.Null(GameObject.Find("PauseOrGameOverLayer"));
		Click(760, 440);
		Click(500, 240);
		Assert.Equal(MoPubAds._interstitialOnStartId, MoPubAds.shown.Last());
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);

		Engine.Load("Level1");
		Engine.Step();
		// Once the game is over, the pause click must not pause.
		Constants.isGameOver = true;
		Click(760, 440);
		Assert.False(Constants.isGamePaused);
	}

	[Fact]
	public void J23_KillingEverySoldierCompletesTheLevelThenContinue() {
		Engine.Load("Level1");
		Engine.Step();
		// 10 s of fire is not enough to clear the level. 20 s more must kill every soldier before
		// health runs out.
		HoldFire(10);
		Assert.False(Constants.IsLevelCompleted);
		HoldFire(20);
		Assert.True(Constants.IsLevelCompleted && Constants.playerHealth > 0);
		Assert.Single(GameObject.Find("SoundManager").GetComponent<AudioSource>().oneShots, c => c.name == "LevelComplete");
		Assert.NotNull(GameObject.Find("LevelCompleteLayer"));
		Assert.Contains(MoPubAds._interstitialOnGpEndId, MoPubAds.shown);
		Engine.Run(7);
		Assert.Null(GameObject.Find("HUD"));
		// After completion the help click must not pause, and (300,240) moves on to the level
		// after Level1 by build index.
		Click(40, 440);
		Assert.False(Constants.isGamePaused);
		Click(300, 240);
		Assert.Equal(Engine.LevelIndex("Level1") + 1, Application.loadedLevel);
	}

	[Fact]
	public void J24_HelpButtonShowsTheObjective() {
		Engine.Load("Level1");
		Engine.Step();
		// The help click pauses and shows the objective, and (300,240) closes it. Calling the
		// HUD's HelpButtonClcik reopens it on the next step.
		Click(40, 440);
		Assert.True(Constants.ishelpon && Constants.isGamePaused);
		Assert.NotNull(GameObject.Find("Objective"));
		Click(300, 240);
		Assert.False(Constants.ishelpon);
		Assert.Null(GameObject.Find("Objective"));
		GameObject.Find("HUD").GetComponent<HelpButtonScript>().HelpButtonClcik();
		Engine.Step();
		Assert.NotNull(GameObject.Find("Objective"));
	}
}
