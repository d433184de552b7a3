/*
 * Scene tests for a soldier and a helicopter enemy. Each builds the objects the enemy script
 * needs, runs the clock, and checks movement, player damage through Constants.playerHealth, and
 * the way the enemy dies. The soldier test counts the static SoldierBulletCollidePlayerEventMsg
 * through Hit. The helicopter test drives DamageManagerHeli directly, then checks that a falling
 * wreck is removed once it reaches the island.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest {
	/// <summary>
	/// xUnit builds a new instance for each test, so this count starts at zero every time.
	/// </summary>
	int hits;
	void Hit() { hits++; }

	[Fact]
	public void J13_SoldierPatrolsThenFiresWhenAlertedAndDies() {
		Make("Broadcaster").AddComponent<EventBroadcaster>();
		Make("GameController");
		GameObject player = Make("Player", new Vector3(0, 0, 1000));
		// The player starts 1000 units away, so for the first 10.5 s the soldier only patrols and
		// health stays at 20.
		GameObject soldier = Make("Soldier", Vector3.zero, null, "IslandEnemy");
		NavmeshAgentScript ai = soldier.AddComponent<NavmeshAgentScript>();
		Animation animation = soldier.AddComponent<Animation>();
		ai.anim = new NavmeshAgentScript.Anim { DeathAnimation = new AnimationClip { name = "Death" }, Fire = new AnimationClip { name = "Fire" },
			IDLE = new AnimationClip { name = "Idle" }, RUN = new AnimationClip { name = "Run" }, Walking = new AnimationClip { name = "Walk" } };
		ai.Target = player;
		ai.prefab_timer = TimerPrefab();
		ai.LookPosition = player.transform;
		ai.EnemySoldierCamera = Cam("SoldierCam", Vector3.zero);
		ai.EnemySoldierCamera.enabled = false;
		ai.EnemySoldierMuzzle = Make("Muzzle");
		ai.EnemySoldierMuzzle.AddComponent<ParticleSystem>();
		EventBroadcaster.SoldierBulletCollidePlayerEventMsg += Hit;
		try {
			Engine.Run(10.5f);
			Assert.NotEqual(Vector3.zero, soldier.transform.position);
			Assert.Equal(20, Constants.playerHealth);
			// Setting HitAPlayer alerts the soldier. The next 3.05 s cost 3 health, one per hit
			// counted by Hit.
			ai.HitAPlayer = true;
			Engine.Run(3.05f);
			Assert.Equal(17, Constants.playerHealth);
			Assert.Equal(3, hits);
			// Neither slow motion nor pause may let a shot land, so health stays at 17 through
			// both.
			Constants.isGameSlow = true;
			Engine.Run(2);
			Assert.Equal(17, Constants.playerHealth);
			Constants.isGameSlow = false;
			Constants.isGamePaused = true;
			Engine.Run(2);
			Assert.Equal(17, Constants.playerHealth);
			soldier.SendMessage("InitailaizeDeath");
			Assert.True(ai.isDestroyed && ai.EnemySoldierCamera.enabled);
			Assert.Equal("Death", animation.playing);
		} finally {
			// The static handler is removed even when an assert fails, so it cannot count hits in
			// later tests.
			EventBroadcaster.SoldierBulletCollidePlayerEventMsg -= Hit;
		}
	}

	[Fact]
	public void J16_HeliChasesHoversFiresAndDiesOnceSinkingInWater() {
		Make("Broadcaster").AddComponent<EventBroadcaster>();
		// The water is flattened into a thin sheet at y -5, tagged water, for the dying helicopter
		// to sink into.
		Box("Water", new Vector3(0, -5, 0), 1000, "water").transform.localScale = new Vector3(1, 0.01f, 1);
		GameObject heli = Make("Heli", new Vector3(0, 10, 0));
		heli.AddComponent<BoxCollider>().size = new Vector3(4, 2, 4);
		HeliAIScriptPoliceChase ai = heli.AddComponent<HeliAIScriptPoliceChase>();
		ai.Target = Make("Target", new Vector3(0, 0, 600));
		ai.prefab_timer = TimerPrefab();
		ai.EnemySoldierMuzzle = Make("Muzzle", Vector3.zero, heli.transform);
		ai.EnemySoldierMuzzle.AddComponent<ParticleSystem>();
		Make("Sprite", Vector3.zero, heli.transform).AddComponent<SpriteRenderer>();
		DamageManagerHeli damage = heli.AddComponent<DamageManagerHeli>();
		damage.HP = 2;
		damage.Effect = Engine.Prefab(Make("Effect"));
		damage.OnFireParticle = Make("Fire", Vector3.zero, heli.transform);
		damage.OnFireParticle.SetActive(false);
		Engine.Run(1);
		float z = heli.transform.position.z;
		// The chase covers about 100 units in the first second.
		Assert.InRange(z, 100, 103);
		Engine.Run(3);
		// Once close, the helicopter hovers with z unchanged for 3 s while its fire costs the
		// player at least 5 health.
		Assert.Equal(z, heli.transform.position.z);
		Assert.True(Constants.playerHealth <= 15);
		Engine.Run(4.5f);
		Assert.True(heli.transform.position.z > 170);
		// Three hits against HP 2 must still spawn exactly one effect, set the fire particle
		// active and switch the chase AI off.
		damage.ApplyDamage();
		damage.ApplyDamage();
		damage.ApplyDamage();
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Effect(Clone)");
		Assert.True(damage.OnFireParticle.activeSelf && !ai.enabled);
		Engine.Run(2);
		Assert.True(heli.transform.position.y < -4);
		Engine.Run(6);
		Assert.True(heli == null);

		// Second case: a wreck with a Rigidbody falls under the stub gravity onto the island and
		// must be gone within 2 s.
		Box("Island", new Vector3(0, 0, 1000), 50, "island");
		GameObject wreck = Make("Wreck", new Vector3(0, 40, 1000));
		wreck.AddComponent<BoxCollider>();
		wreck.AddComponent<DamageManagerHeli>().Effect = damage.Effect;
		wreck.AddComponent<Rigidbody>();
		Engine.Run(2);
		Assert.True(wreck == null);
	}
}
