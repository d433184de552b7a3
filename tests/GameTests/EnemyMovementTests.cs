/*
 * Scene tests for enemy movement and firing. Each test builds a small scene of named objects,
 * attaches the enemy scripts under test, advances the clock with Engine.Run, and then checks
 * positions, facing, player health, spawned objects and event counts. Patrol is the shared setup:
 * it turns a list of points into a PathWay whose child nodes a Way_Points component follows at the
 * given speed. Player health and the slow-motion flag live in the static Constants, so the one
 * test that sets isGameSlow clears it again.
 */
using UnityEngine;
using Xunit;

public class EnemyMovementTests : SceneTest {
	/// <summary>
	/// Nodes are created as children of the path in the order given, and that is the order they are
	/// visited. The moving object's start position is not a node, so a circular route wraps back to
	/// the first listed point rather than to where the object began.
	/// </summary>
	static Way_Points Patrol(GameObject go, float speed, bool circular, params Vector3[] nodes) {
		PathWay path = Make("Path").AddComponent<PathWay>();
		path.isCircular = circular;
		foreach (Vector3 n in nodes) Make("Node", n, path.transform);
		Way_Points w = go.AddComponent<Way_Points>();
		w.pathWay = path;
		w.speed = speed;
		return w;
	}

	/// <summary>
	/// Positions and directions match within 0.2 units, which absorbs per-frame stepping error. The
	/// actual value is the failure message.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.2f, actual + ""); }

	[Fact]
	public void J14_BoatSoldierFiresInRangeRidesItsBoatAndDies() {
		Make("GameController");
		Make("Broadcaster").AddComponent<EventBroadcaster>();
		int hits = 0, heads = 0;
		EventBroadcaster.EventMsg hit = () => hits++, head = () => heads++;
		EventBroadcaster.SoldierBulletCollidePlayerEventMsg += hit;
		EventBroadcaster.EnemySoldierDestroyedByHeadShotEventMsg += head;
		// At speed 50 the boat covers the 150 units to z 250 in 3 seconds. The soldier is its
		// child and rides along at height 5.
		GameObject boat = Make("Boat", new Vector3(0, 0, 400));
		Patrol(boat, 50, false, new Vector3(0, 0, 250));
		BoatEnemyAIscript s = Make("Soldier", new Vector3(0, 5, 400), boat.transform).AddComponent<BoatEnemyAIscript>();
		s.Target = Make("Player");
		s.prefab_timer = TimerPrefab();
		ParticleSystem muzzle = Make("Muzzle", Vector3.zero, s.transform).AddComponent<ParticleSystem>();
		s.EnemySoldierMuzzle = muzzle.gameObject;
		Animation anim = s.gameObject.AddComponent<Animation>();
		s.DeathAnimation = new AnimationClip { name = "Death" };
		Assert.Equal(Constants.SoldierHealth, s.SoldierHealth);
		// No shot has landed by 1.9 s, so health is still 20. By 3.95 s in all, two hits have cost
		// 1 health each.
		Engine.Run(1.9f);
		Assert.Equal(20f, Constants.playerHealth);
		Engine.Run(2.05f);
		Near(new Vector3(0, 5, 250), s.transform.position);
		Assert.Equal(18f, Constants.playerHealth);
		Assert.True(muzzle.playing);
		Assert.Equal(2, hits);
		// Health must stay at 18 through the slowed stretch and after death, as the final asserts
		// check.
		Constants.isGameSlow = true;
		Engine.Run(2);
		Constants.isGameSlow = false;
		s.isHeadShot = true;
		s.SendMessage("InitailaizeDeath");
		Engine.Run(2);
		// The handlers are removed before the asserts because these static events would otherwise
		// keep counting in later tests if an assert failed.
		EventBroadcaster.SoldierBulletCollidePlayerEventMsg -= hit;
		EventBroadcaster.EnemySoldierDestroyedByHeadShotEventMsg -= head;
		Assert.Equal(18f, Constants.playerHealth);
		Assert.Equal(1, heads);
		Assert.True(s.isDestroyed);
		Assert.False(muzzle.playing);
		Assert.Equal("Death", anim.playing);
	}

	[Fact]
	public void J15_WaypointsFollowNodesAndGoRoundWhenCircular() {
		GameObject go = Make("Enemy");
		// Speed 10 from the origin puts the enemy 5 units toward (10,0,0) after 0.5 s, facing +x.
		// By 2.5 s it has covered 25 units: 10 to each node, then 5 back toward the first node,
		// which puts it at (10,0,5) facing -z.
		Patrol(go, 10, true, new Vector3(10, 0, 0), new Vector3(10, 0, 10));
		Engine.Run(0.5f);
		Near(new Vector3(5, 0, 0), go.transform.position);
		Near(Vector3.right, go.transform.forward);
		Engine.Run(2);
		Near(new Vector3(10, 0, 5), go.transform.position);
		Near(Vector3.back, go.transform.forward);
	}

	[Fact]
	public void J17_HelicopterStopsAndFiresHomingMissilesAtSurfacedSubmarine() {
		Make("Broadcaster").AddComponent<EventBroadcaster>();
		AudioSource sound = Make("SoundManager").AddComponent<AudioSource>();
		sound.gameObject.AddComponent<SoundManagerScript>().BlastSound = new AudioClip();
		GameObject sub = Box("PlayerPlane", new Vector3(0, 50, 0), 20, "Submarine");
		GameObject heli = Make("Heli", new Vector3(0, 100, 300));
		// Patrolling at speed 10 toward x 100, the helicopter reaches x 10 after 1 second.
		Patrol(heli, 10, false, new Vector3(100, 100, 300));
		heli.AddComponent<HeliFiringScript>().Submarine = sub;
		HeliMissileLaunchScript launcher = heli.AddComponent<HeliMissileLaunchScript>();
		launcher.prefab_timer = TimerPrefab();
		launcher.SpawnPosition = Make("Spawn", new Vector3(0, 95, 300), heli.transform);
		GameObject missile = Engine.Prefab(new GameObject("Missile"));
		missile.AddComponent<BoxCollider>();
		// With gravity off, the stub physics step adds no downward pull to the missile.
		missile.AddComponent<Rigidbody>().useGravity = false;
		HeliMissileBulletHandler m = missile.AddComponent<HeliMissileBulletHandler>();
		m.explosion = Engine.Prefab(new GameObject("Blast"));
		launcher.missile = missile;
		Engine.Run(1);
		Near(new Vector3(10, 100, 300), heli.transform.position);
		// The submarine at (0,90,220) is about 81 units from the helicopter: dx 10, dy 10, dz 80.
		// That must halt the patrol, so the helicopter stays at x 10 while it fires.
		sub.transform.position = new Vector3(0, 90, 220);
		Engine.Run(5.5f);
		Near(new Vector3(10, 100, 300), heli.transform.position);
		// Health falls from 20 to 15 and then to 10, 5 at each step, with one blast one-shot each
		// time.
		Assert.Equal(15f, Constants.playerHealth);
		Assert.NotNull(GameObject.Find("Blast(Clone)"));
		Engine.Run(5);
		Assert.Equal(10f, Constants.playerHealth);
		Assert.Equal(2, sound.oneShots.Count);
	}

	[Fact]
	public void J18_PlaneChasesAndFiresBetween100And200ElsePatrols() {
		GameObject target = Make("Player");
		// The target at the origin is 300 units away, outside the 100 to 200 firing band, so the
		// plane only patrols: 15 units in 1.5 s.
		GameObject plane = Make("Plane", new Vector3(0, 0, 300));
		Way_Points w = Patrol(plane, 10, false, new Vector3(100, 0, 300));
		plane.AddComponent<TestPlaneFollowScript>().Plane = target;
		EnmeyFiringScript fire = plane.AddComponent<EnmeyFiringScript>();
		fire.prefab_timer = TimerPrefab();
		fire.SpawnPosition = plane;
		fire.bullet = Engine.Prefab(Make("Bullet", default, null, "Bullet"));
		Engine.Run(1.5f);
		Near(new Vector3(15, 0, 300), plane.transform.position);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Bullet"));
		// At (10,0,150) the target is about 150 units away, which is inside the band. The plane
		// drops its patrol, closes in and fires three bullets in 2.5 s.
		target.transform.position = new Vector3(10, 0, 150);
		Engine.Run(2.5f);
		Assert.False(w.enabled);
		Assert.True(Vector3.Distance(target.transform.position, plane.transform.position) < 145);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Bullet").Length);
		// A target far out of the band ends the chase: the patrol resumes, firing stops, and the
		// plane moves on toward larger x.
		target.transform.position = new Vector3(0, 0, -500);
		Vector3 at = plane.transform.position;
		Engine.Run(1);
		Assert.True(w.enabled);
		Assert.False(fire.StartFiring);
		Assert.True(plane.transform.position.x > at.x);
	}
}
