/*
 * Tests the sniper rifle against island soldiers, boat soldiers and drums, as well as the zoom
 * button with mouse look and the throttle of the player boat. Rifle builds the scene objects and
 * the bullet prefab, then runs 2.1 seconds before tests fire with SendMessage("Fire"). Each enemy
 * has separate Head and Body colliders at y 1.5 and y 0.5. The main camera's x and height
 * therefore decide which soldier, and which part of it, a shot meets.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SniperTests : SceneTest {
	/// <summary>
	/// Makes a named object and hands it to Engine.Prefab; its copies are later found under the
	/// name plus "(Clone)".
	/// </summary>
	static GameObject P(string name) { return Engine.Prefab(Make(name)); }

	/// <summary>An island soldier as the editor holds it, facing the far-away player.</summary>
	static NavmeshAgentScript Soldier(float x, GameObject player, GameObject timer) {
		// The soldier stands 500 units down range at the given x, while the player it faces waits
		// 1000 units behind the rifle.
		GameObject s = Make("Soldier", new Vector3(x, 0, 500), null, "IslandEnemy");
		s.layer = 2;
		NavmeshAgentScript n = s.AddComponent<NavmeshAgentScript>();
		// The CharacterController is read, not added, so the test relies on NavmeshAgentScript
		// having brought one along; its size is then set.
		CharacterController cc = s.GetComponent<CharacterController>();
		cc.center = new Vector3(0, 1, 0); cc.height = 3; cc.radius = 1;
		Make("Head", new Vector3(x, 1.5f, 500), s.transform, "IslandEnemyHead").AddComponent<BoxCollider>().size = Vector3.one * 0.5f;
		Make("Body", new Vector3(x, 0.5f, 500), s.transform, "IslandEnemyBody").AddComponent<BoxCollider>();
		// One empty clip is shared by every animation slot.
		AnimationClip c = new AnimationClip();
		n.anim = new NavmeshAgentScript.Anim { DeathAnimation = c, Fire = c, IDLE = c, RUN = c, Walking = c };
		s.AddComponent<Animation>();
		s.AddComponent<ParticleSystem>();
		n.EnemySoldierMuzzle = s;
		n.EnemySoldierCamera = s.AddComponent<Camera>();
		n.Target = player; n.LookPosition = player.transform; n.prefab_timer = timer;
		return n;
	}

	/// <summary>The rifle with its bullet prefab and the scene objects it messages, ready to fire.</summary>
	static GameObject Rifle(out Camera cam, out GameObject timer) {
		Make("SoundManager").AddComponent<AudioSource>().gameObject.AddComponent<SoundManagerScript>();
		Make("Broadcaster").AddComponent<EventBroadcaster>();
		Make("GameController");
		PoliceBoatSelection police = Make("PoliceCar").AddComponent<PoliceBoatSelection>();
		police.BoatWithMachineGun = police.BoatWithSniperGun = Make("Boat");
		// The camera at x 20 and y 0.5 lines up with the body of the soldier placed at x 20, so
		// the first shot in each test is a body shot.
		cam = Cam("Main Camera", new Vector3(20, 0.5f, 0), "MainCamera");
		GameObject bullet = P("Bullet");
		timer = TimerPrefab();
		// A kinematic rigidbody is not moved by physics forces, so the bullet keeps its own path
		// while its small collider still registers contacts.
		bullet.AddComponent<Rigidbody>().isKinematic = true;
		bullet.AddComponent<BoxCollider>().size = Vector3.one * 0.2f;
		SniperBulletScript b = bullet.AddComponent<SniperBulletScript>();
		b.BulletModel = Make("BulletModel", Vector3.zero, bullet.transform);
		b.BloodSplat = P("Splat");
		GameObject rifle = Make("SniperGun");
		rifle.AddComponent<Animation>();
		GunFireScriptSniper gun = rifle.AddComponent<GunFireScriptSniper>();
		gun.Anim = new GunFireScriptSniper.SniperGunAnimations { Bolt = new AnimationClip(), Shoot = new AnimationClip() };
		gun.BulletPrefab = bullet; gun.prefab_timer = timer; gun.BloodSplat = b.BloodSplat;
		gun.SniperGunSpawner = Make("Spawner", new Vector3(0, 1.5f, 2));
		gun.HolesPrefab = gun.HolesPrefab1 = P("Hole");
		gun.BlastEffect = P("Blast");
		// Tests fire immediately after this returns, so this wait is the only time the rifle gets
		// before its first Fire.
		Engine.Run(2.1f);
		return rifle;
	}

	[Fact]
	public void J6_BodyShotAlertsAndKillsHeadShotBulletKills() {
		Camera cam;
		GameObject timer, rifle = Rifle(out cam, out timer);
		GameObject player = Make("Player", new Vector3(0, 0, -1000));
		NavmeshAgentScript head = Soldier(0, player, timer), body = Soldier(20, player, timer);
		Engine.Step();
		rifle.SendMessage("Fire");
		// Right after the body shot on the soldier at x 20, the other soldier's HitAPlayer flag is
		// already set.
		Assert.True(head.HitAPlayer);
		Assert.NotNull(GameObject.Find("Hole(Clone)"));
		Engine.Run(7);
		// Unity's == null is true for destroyed objects. So after seven seconds the body-shot
		// soldier is gone and the other one still exists.
		Assert.True(body == null && head != null);
		// Moving the camera to x 0 and y 1.5 lines the next shot up with the remaining soldier's
		// head.
		cam.transform.position = new Vector3(0, 1.5f, 0);
		rifle.SendMessage("Fire");
		Engine.Run(7);
		Assert.True(head == null);
	}

	[Fact]
	public void J6_BoatSoldiersDieAlikeAndDrumsBlowUp() {
		Camera cam;
		GameObject timer, rifle = Rifle(out cam, out timer);
		BoatEnemyAIscript[] soldiers = new BoatEnemyAIscript[2];
		for (int i = 0; i < 2; i++) {
			GameObject boat = Make("EnemyBoat", new Vector3(i * 20, 0, 500));
			boat.AddComponent<Way_Points>().pathWay = Make("Path").AddComponent<PathWay>();
			GameObject s = Make("BoatSoldier", new Vector3(i * 20, 0, 500), boat.transform, "BoatEnemy");
			s.layer = 2;
			s.AddComponent<BoxCollider>().size = new Vector3(2, 4, 2);
			Make("Head", new Vector3(i * 20, 1.5f, 500), s.transform, "BoatEnemyHead").AddComponent<BoxCollider>().size = Vector3.one * 0.5f;
			Make("Body", new Vector3(i * 20, 0.5f, 500), s.transform, "BoatEnemyBody").AddComponent<BoxCollider>();
			s.AddComponent<Animation>();
			soldiers[i] = s.AddComponent<BoatEnemyAIscript>();
			soldiers[i].Target = Make("Player", new Vector3(0, 0, -1000));
			soldiers[i].prefab_timer = timer;
			soldiers[i].EnemySoldierMuzzle = Make("Muzzle", Vector3.zero, s.transform);
			soldiers[i].EnemySoldierMuzzle.AddComponent<ParticleSystem>();
			soldiers[i].DeathAnimation = new AnimationClip();
		}
		Engine.Step();
		rifle.SendMessage("Fire");
		Engine.Run(7);
		// The boat soldier at x 20 dies from a body shot, just as the island soldier did.
		Assert.True(soldiers[1] == null && soldiers[0] != null);
		cam.transform.position = new Vector3(0, 1.5f, 0);
		rifle.SendMessage("Fire");
		// Straight after the head shot, the parent boat's Way_Points is disabled. After 0.1
		// seconds it is enabled again and isHeadShot is set.
		Assert.False(soldiers[0].GetComponentInParent<Way_Points>().enabled);
		Engine.Run(0.1f);
		Assert.True(soldiers[0].isHeadShot && soldiers[0].GetComponentInParent<Way_Points>().enabled);
		Engine.Run(7);
		Assert.True(soldiers[0] == null);
		// The drum sits at the head-shot height 100 units ahead of the camera, so the next shot
		// meets it. One Step later it is gone and a Blast clone exists.
		Box("Drum", new Vector3(0, 1.5f, 100), 2, "drum");
		rifle.SendMessage("Fire");
		Engine.Step();
		Assert.Null(GameObject.Find("Drum"));
		Assert.NotNull(GameObject.Find("Blast(Clone)"));
	}

	[Fact]
	public void J7_ZoomTogglesFovCrosshairsSensitivitySwayAndMouseTurnsView() {
		Box("ZoomButton", new Vector3(0, 0, 10), 2, "SniperZoomButton");
		MouseLooking look = Make("PlayerSniper").AddComponent<MouseLooking>();
		SniperZoomButtonScript zoom = Make("Zoom").AddComponent<SniperZoomButtonScript>();
		zoom.HudCamera = Cam("Hud", Vector3.zero);
		zoom.SniperCamera = Cam("Sniper", Vector3.zero);
		zoom.CrossHairLarge = Make("Large");
		zoom.CrossHairSmall = Make("Small");
		// The first click at (400, 240) turns zoom on and the second click turns it off.
		Click(400, 240);
		Engine.axes["Mouse X"] = 2;
		Engine.Run(2);
		Assert.Equal(10, zoom.SniperCamera.fieldOfView, 0);
		Assert.True(zoom.CrossHairLarge.activeSelf && !zoom.CrossHairSmall.activeSelf && look.Noise);
		// Zoomed, Mouse X = 2 for two seconds turns the view only 5 degrees. Unzoomed, Mouse X = 1
		// for two seconds adds 20 more to reach 25, so zooming lowers the look sensitivity and
		// turns on Noise.
		Assert.Equal(5, look.transform.localEulerAngles.y, 0);
		Click(400, 240);
		Engine.axes["Mouse X"] = 1;
		Engine.axes["Mouse Y"] = 5;
		Engine.Run(2);
		Assert.Equal(60, zoom.SniperCamera.fieldOfView, 0);
		Assert.True(!zoom.CrossHairLarge.activeSelf && zoom.CrossHairSmall.activeSelf && !look.Noise);
		Assert.True(look.transform.localEulerAngles == new Vector3(300, 25, 0));
	}

	[Fact]
	public void J12_ThrottleDrivesBoatIslandStopsItUnlessReversing() {
		// The island box spans z 90 to 110. The boat at slider value 30 covers 30 units in the
		// first second, then is stopped short of z 41, with the slider and accel both zeroed.
		Box("Island", new Vector3(0, 0, 100), 20, "island");
		Slider slider = Make("Slider").AddComponent<Slider>();
		slider.maxValue = 30;
		slider.value = 30;
		GameObject boat = Make("PlayerBoat");
		VehicleControl car = boat.AddComponent<VehicleControl>();
		car.slider = slider;
		RayCastBoat stop = boat.AddComponent<RayCastBoat>();
		stop.CarControl = car;
		Engine.Run(1);
		Assert.Equal(30, boat.transform.position.z, 1);
		Engine.Run(2);
		Assert.True(slider.value == 0 && car.accel == 0 && boat.transform.position.z < 41);
		// With ReverseButtonPressed set, a new slider value of 10 survives a frame and becomes
		// accel, so reversing is not stopped by the island.
		stop.ReverseButtonPressed = true;
		slider.value = 10;
		Engine.Step();
		Assert.True(slider.value == 10 && car.accel == 10);
	}
}
