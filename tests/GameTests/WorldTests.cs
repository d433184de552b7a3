/*
 * Tests world scripts that run on their own: fish and mine spawning by depth, a mine collision
 * ending the run, and the wave countdown text. It also covers sound and lightning effects, radar
 * and light rotation, person placement per level, damage counters, ship removal by a trigger and
 * the Timer component's clock. Most tests add components to bare objects, advance time with
 * Engine.Run, and compare positions, angles, texts or counts of "(Clone)" objects. Static
 * Constants fields such as playerHealth, isGameSlow and isGamePaused are set as inputs or read as
 * outcomes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest {
	[Fact]
	public void J19_FishAndMinesSpawnBelow75AndAMineHitEndsTheRun() {
		// The spawner starts at y 74, just below 75, so both fish and mines appear during the
		// first 3.05 seconds.
		RandomFishesMovement spawner = Make("Spawner", new Vector3(0, 74, 0)).AddComponent<RandomFishesMovement>();
		spawner.Fishes = Enumerable.Range(0, 24).Select(i => Engine.Prefab(Make("Fish"))).ToArray();
		spawner.Mine = Engine.Prefab(Make("Mine"));
		spawner.SpawnPosition = new[] { Make("A", new Vector3(0, 0, 1000)), Make("B", new Vector3(0, 0, 1000)) };
		Engine.Step();
		Engine.Run(3.05f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "Fish(Clone)"));
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "Mine(Clone)"));
		spawner.transform.position = new Vector3(0, 80, 0);
		Engine.Run(3.05f);
		// Raised to y 80, above 75, the spawner adds no more mines in another 3.05 seconds.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "Mine(Clone)"));

		Make("Broadcaster").AddComponent<EventBroadcaster>();
		SoundManagerScript sound = Make("SoundManager").AddComponent<SoundManagerScript>();
		sound.gameObject.AddComponent<AudioSource>();
		sound.BlastSound = new AudioClip();
		GameObject sub = Box("Submarine", new Vector3(0, 0, -20), 2);
		sub.AddComponent<Rigidbody>().isKinematic = true;
		sub.AddComponent<SubmarineCollisionWithMines>().explosion = Engine.Prefab(Make("Explosion"));
		GameObject mine = Box("Mine", new Vector3(0, 0, -10), 2, "mine");
		Engine.Step();
		// Moving the kinematic submarine from z -20 to -11 makes its 2-unit box, spanning z -12 to
		// -10, overlap the mine's box, spanning z -11 to -9.
		sub.transform.position = new Vector3(0, 0, -11);
		Engine.Step();
		Assert.True(mine == null);
		// A single mine hit ends the run outright, leaving health at 0 rather than reducing it
		// partly.
		Assert.Equal(0, Constants.playerHealth);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "Explosion(Clone)"));
		Assert.Equal(new[] { sound.BlastSound }, sound.GetComponent<AudioSource>().oneShots);
		Assert.Equal(0.1f, Time.timeScale);
		// The 0.1 slow motion is over within 2.5 engine seconds and timeScale is back at 1.
		Engine.Run(2.5f);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void J21_WaveCountsDownOnItsTextHaltedInSlowMotion() {
		TimerTextScript timer = Make("Timer").AddComponent<TimerTextScript>();
		timer.TimerMinutesText = Make("Text").AddComponent<TextMesh>();
		Engine.Run(2.5f);
		// TimeForWave starts at 120 from SceneTest, and after 2.5 seconds the text reads 117. With
		// isGameSlow set, two more seconds leave it unchanged.
		Assert.Equal("117", timer.TimerMinutesText.text);
		Constants.isGameSlow = true;
		Engine.Run(2);
		Assert.Equal("117", timer.TimerMinutesText.text);
	}

	[Fact]
	public void J25_EffectsPlayOnMessagesAndLightningFlashesThriceWithSound() {
		SoundManagerScript sound = Make("SoundManager").AddComponent<SoundManagerScript>();
		AudioSource source = sound.gameObject.AddComponent<AudioSource>();
		sound.MachineGunFiring = new AudioClip();
		Engine.Step();
		sound.SendMessage("Machine_Gun_Firing");
		// The effect message arrives through SendMessage and plays MachineGunFiring once as a
		// one-shot.
		Assert.Equal(new[] { sound.MachineGunFiring }, source.oneShots);

		PlayerPrefs.SetInt(Constants.GAME_MUSIC, 1);
		LightningSound thunder = Make("Lightning").AddComponent<LightningSound>();
		AudioSource thunderSource = thunder.gameObject.AddComponent<AudioSource>();
		LightningScript lightning = Make("Sky").AddComponent<LightningScript>();
		lightning.EffectLight = Make("Light");
		lightning.EffectLight.SetActive(false);
		int flashes = 0;
		// A flash is counted only when the light turns from inactive to active within one Step, so
		// 120 frames must hold exactly three such turns.
		for (int i = 0; i < 120; i++) {
			bool was = lightning.EffectLight.activeSelf;
			Engine.Step();
			if (!was && lightning.EffectLight.activeSelf) flashes++;
		}
		Assert.Equal(3, flashes);
		Assert.True(thunderSource.playing);
		Assert.Single(thunderSource.oneShots);
		// Fifteen more seconds bring a second thunder one-shot.
		Engine.Run(15);
		Assert.Equal(2, thunderSource.oneShots.Count);
	}

	[Fact]
	public void J26_RadarFollowsAircraftSweepsStopWhenPausedLightsSpinAndFlicker() {
		GameObject plane = Make("Plane", new Vector3(10, 50, 20));
		plane.transform.rotation = Quaternion.Euler(0, 30, 0);
		GameObject planeId = Make("planeId");
		Make("Radar", new Vector3(0, 5, 0)).AddComponent<RadarController>().AircraftModel = plane;
		RadarRotationScript sweep = Make("Sweep").AddComponent<RadarRotationScript>();
		RadarRotationScript1 sweep1 = Make("Sweep1").AddComponent<RadarRotationScript1>();
		Make("Fan").AddComponent<RadarMovement>().clock = true;
		PoliceLightRotationScrpt police = Make("Police").AddComponent<PoliceLightRotationScrpt>();
		police.PointLight = Make("Point");
		Light light = police.PointLight.AddComponent<Light>();
		Engine.Run(1f / 6);
		// Over 1/6 second the police light turns 15 degrees and the fan 4, so they spin at 90 and
		// 24 degrees per second. Both sweeps read 330, which is -30, a turn of 180 per second the
		// other way. The radar also takes the plane's x and z but keeps its own y of 5.
		Assert.Equal(new Vector3(10, 5, 20), GameObject.Find("Radar").transform.position);
		Assert.Equal(30, planeId.transform.localEulerAngles.z, 2);
		Assert.Equal(330, sweep.transform.localEulerAngles.z, 2);
		Assert.Equal(330, sweep1.transform.localEulerAngles.y, 2);
		Assert.Equal(4, GameObject.Find("Fan").transform.localEulerAngles.y, 2);
		Assert.Equal(15, police.transform.localEulerAngles.y, 2);
		float intensity = light.intensity;
		Assert.InRange(intensity, 0, 8);
		// While paused, both sweeps hold at 330, but the point light's intensity still changes.
		Constants.isGamePaused = true;
		Engine.Run(1);
		Assert.Equal(330, sweep.transform.localEulerAngles.z, 2);
		Assert.Equal(330, sweep1.transform.localEulerAngles.y, 2);
		Assert.NotEqual(intensity, light.intensity);
	}

	[Fact]
	public void J30_PersonsSpawnAtTheirPointsFacingPerLevel() {
		Engine.Register("Level5", () => {
			PersonAreaManager manager = Make("Persons").AddComponent<PersonAreaManager>();
			manager.personPoints = Make("Points");
			Make("P0", new Vector3(1, 0, 0), manager.personPoints.transform);
			Make("P1", new Vector3(2, 0, 0), manager.personPoints.transform);
			manager.Persons = new[] { Engine.Prefab(Make("Man")), Engine.Prefab(Make("Woman")) };
			manager.Persons[0].SetActive(false);
		});
		Engine.Load("Level5");
		Engine.Step();
		// The Man prefab was made inactive, yet GameObject.Find locates its clone, so spawned
		// persons end up active.
		Transform man = GameObject.Find("Man(Clone)").transform, woman = GameObject.Find("Woman(Clone)").transform;
		Assert.Equal(new Vector3(1, 0, 0), man.position);
		Assert.Equal(new Vector3(2, 0, 0), woman.position);
		// In Level5 each person keeps its own point and faces its own yaw: 280 for the man, 245
		// for the woman.
		Assert.Equal(280, man.eulerAngles.y, 2);
		Assert.Equal(245, woman.eulerAngles.y, 2);
	}

	[Fact]
	public void J31_DamageCountsOnThirdHitOnlyAndShipDestroyRemovesWhatEnters() {
		JetF16 jet = Make("Jet").AddComponent<JetF16>();
		OilTank tank = Make("Tank").AddComponent<OilTank>();
		// Each DoDamage call counts a hit. For both JetF16 and OilTank only the third of four
		// calls returns true.
		Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => jet.DoDamage()));
		Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => tank.DoDamage()));
		GameObject wreck = Box("Wreck", Vector3.zero, 10);
		wreck.GetComponent<BoxCollider>().isTrigger = true;
		wreck.AddComponent<ShipDestroy>();
		GameObject ship = Box("Ship", new Vector3(0, 0, 20), 2);
		ship.AddComponent<Rigidbody>().useGravity = false;
		ship.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -30);
		// The ship's box spans z 19 to 21 and the wreck's trigger spans z -5 to 5. At -30 units
		// per second they meet after (19 - 5) / 30, about 0.47 seconds, so the ship survives 0.2
		// seconds and is gone by 0.6.
		Engine.Run(0.2f);
		Assert.False(ship == null);
		Engine.Run(0.4f);
		Assert.True(ship == null);
	}

	[Fact]
	public void J32_TimerStartsPausesTogglesAndShifts() {
		Timer timer = Make("Timer").AddComponent<Timer>();
		timer.SetTimeDuration(1);
		// Before StartTimer, Toggle returns false. With a 1-second duration and 1.5 seconds run,
		// it returns true once and then false.
		Assert.False(timer.Toggle());
		timer.StartTimer();
		Engine.Run(1.5f);
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		// GetElapsedTime reports 1 while GetElapsedSeconds reports 1.5, so only whole seconds
		// count.
		Assert.Equal(1, timer.GetElapsedTime());
		timer.pause();
		Engine.Run(2);
		// Two paused seconds add nothing, and one resumed second then brings elapsed time to 2.5.
		Assert.Equal(1.5f, timer.GetElapsedSeconds(), 2);
		timer.resume();
		Engine.Run(1);
		Assert.Equal(2.5f, timer.GetElapsedSeconds(), 2);
		Assert.True(timer.Toggle());
		Assert.Equal(2, timer.GetToggleCount());
		// Increment(1) takes a second off the elapsed time, from 2.5 to 1.5. Decrement(0.5) adds
		// half a second back, giving 2, which a further StartTimer does not reset.
		timer.Increment(1);
		Assert.Equal(1.5f, timer.GetElapsedSeconds(), 2);
		timer.Decrement(0.5f);
		timer.StartTimer();
		Assert.Equal(2, timer.GetElapsedSeconds(), 2);
		timer.Stop();
		Assert.False(timer.Toggle());
	}
}
