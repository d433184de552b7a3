/*
 * Tests the missile strike chain. RangeCheckScript shows the fire button while an enemy on the
 * EnemyBase layer is in range. A touch then hides the button, turns on the missile camera and
 * launches a missile toward the enemy. LauncherMissile detaches from its launcher and smokes on
 * ignition, then sends SetMoveEnable a single time.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StrikeTests : SceneTest {
	[Fact]
	public void J9_FireButtonShowsInRangeAndTapLaunchesMissileToEnemy() {
		Engine.AddLayer("EnemyBase", 8);
		GameObject enemy = Box("EnemyBase", new Vector3(0, 0, 200), 10, "Enemy");
		enemy.layer = 8;
		GameObject button = Box("FireButton", new Vector3(0, 1000, 10), 2, "FireButton");
		button.AddComponent<SpriteRenderer>();
		RangeCheckScript range = Make("Player").AddComponent<RangeCheckScript>();
		range.player = range.gameObject;
		range.FireButton = button;
		range.HudCamera = Cam("HUD", new Vector3(0, 1000, 0));
		range.MissileCamera = Make("MissileCamera");
		range.MissileCamera.SetActive(false);
		range.prefab_timer = TimerPrefab();
		range.MissileProjectile = Engine.Prefab(Make("Missile"));
		range.Spawn = Make("Spawn");
		Engine.Run(1.1f);
		Assert.True(button.activeSelf);
		Touch(400, 240, TouchPhase.Began);
		Assert.False(button.activeSelf);
		Assert.True(range.MissileCamera.activeSelf);
		GameObject missile = GameObject.Find("Missile(Clone)");
		Assert.True(missile.transform.position.z < 100);
		Engine.Run(1.2f);
		// Within a further 1.2 seconds the missile reaches the enemy's z of 200.
		Assert.Equal(200, missile.transform.position.z, 1);
		// Deactivating the enemy takes it out of range, and the button stays hidden on the next
		// frame.
		enemy.SetActive(false);
		Engine.Step();
		Assert.False(button.activeSelf);
	}

	/// <summary>
	/// Records each SetMoveEnable message sent to the missile object, so the test can check how
	/// many arrive and with what value.
	/// </summary>
	class Receiver : MonoBehaviour {
		public List<bool> moves = new List<bool>();
		void SetMoveEnable(bool enable) { moves.Add(enable); }
	}

	[Fact]
	public void J10_IgnitionDetachesSmokesThenEnablesMoveOnce() {
		Make("Timer").AddComponent<Timer>();
		GameObject launcher = Make("Launcher");
		GameObject missile = Make("Missile", new Vector3(0, 2, 0), launcher.transform);
		GameObject smoke = Make("Smoke", Vector3.zero, missile.transform);
		ParticleSystem particles = smoke.AddComponent<ParticleSystem>();
		missile.AddComponent<LauncherMissile>().Smoke = smoke;
		Receiver receiver = missile.AddComponent<Receiver>();
		Engine.Step();
		Assert.False(smoke.activeSelf);
		missile.SendMessage("StartIgnition");
		Assert.Null(missile.transform.parent);
		Assert.True(smoke.activeSelf);
		Assert.Equal(-15, particles.startSpeed);
		Engine.Run(0.9f);
		Assert.Empty(receiver.moves);
		Engine.Run(0.2f);
		// Smoke speed is -15 at ignition. It falls to -1 between 0.9 and 1.1 seconds, a point
		// where no SetMoveEnable has arrived yet.
		Assert.Equal(-1, particles.startSpeed);
		// Reattaching and igniting again leaves the missile parented. Across both ignitions only
		// one SetMoveEnable(true) arrives in total, so ignition acts once.
		missile.transform.parent = launcher.transform;
		missile.SendMessage("StartIgnition");
		Engine.Run(2);
		Assert.Equal(new[] { true }, receiver.moves);
		Assert.Equal(launcher.transform, missile.transform.parent);
	}
}
