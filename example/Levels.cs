// The game's levels as the editor's scenes would hold them, built in code from src/'s classes. No rule of the game.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each level method builds its objects with Make and sets their fields directly. Engine.Load calls
/// a method once Register has stored it under its name.
/// </summary>
public static class Levels {
	public static void Register() {
		// Registration order sets the indexes: Loading 0, MainMenu 1, Level1 2.
		// Application.LoadLevel(int) and GameController.ContinueGame (loadedLevel + 1) go by these
		// indexes. Registering a name again appends a duplicate, and LevelIndex finds the first.
		Engine.Register("Loading", Loading);
		Engine.Register("MainMenu", MainMenu);
		Engine.Register("Level1", Level1);
	}

	/// <summary>
	/// The world position is set before parenting, so callers pass world coordinates, as Soldier
	/// does with position plus an offset. A null parent keeps the object at the root.
	/// </summary>
	public static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = "Untagged") {
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = position;
		if (parent != null) go.transform.SetParent(parent);
		return go;
	}

	static void Loading() {
		// Tagged MainCamera so that Camera.main finds it.
		Make("Main Camera", new Vector3(0, 0, -10), null, "MainCamera").AddComponent<Camera>();
		GameObject blocks = Make("LoadingBlocks", Vector3.zero);
		// The blocks come out at x -2, 0 and 2 (i * 2 - 2) under LoadingBlocks, which carries the
		// script.
		for (int i = 0; i < 3; i++) Make("Block" + i, new Vector3(i * 2 - 2, 0, 0), blocks.transform);
		blocks.AddComponent<LoadingScript>();
	}

	static void MainMenu() {
		Make("Main Camera", new Vector3(0, 5, -30), null, "MainCamera").AddComponent<Camera>();
		Slider slider = Make("Slider", Vector3.zero).AddComponent<Slider>();
		// The slider now covers 0 to 100, and MainMenuScript receives this same instance.
		slider.maxValue = 100;
		Make("MainMenu", Vector3.zero).AddComponent<MainMenuScript>().slider = slider;
		MainMenuVehicles vehicles = Make("Vehicles", Vector3.zero).AddComponent<MainMenuVehicles>();
		vehicles.spawnPoints = new GameObject[4];
		vehicles.vehicles = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// The spawn points alternate sides and step 10 along z: i = 0 gives (-40, 0, 0), 1
			// gives (40, 0, 10), 2 gives (-40, 0, 20) and 3 gives (40, 0, 30).
			vehicles.spawnPoints[i] = Make("SpawnPoint" + i, new Vector3(i % 2 == 0 ? -40 : 40, 0, i * 10));
			// Prefab keeps each vehicle out of Engine.Live, so it gets no callbacks. Only the
			// clones that Instantiate makes join the scene.
			vehicles.vehicles[i] = Engine.Prefab(Make("Vehicle" + i, Vector3.zero));
			vehicles.vehicles[i].SetActive(false);
		}
		Make("Submarine", new Vector3(0, -5, 0)).AddComponent<MainMenuSubmarineMovement>();
	}

	static GameObject Button(string name, Camera hud, float x, float y, Transform parent, string tag) {
		// x and y are pixels on the 800 x 480 screen that Engine.Reset sets, with the origin at
		// the bottom left. z 10 puts the button 10 units in front of the HUD camera, and the 0.8 x
		// 0.8 x 0.1 box gives raycasts something to hit.
		GameObject button = Make(name, hud.ScreenToWorldPoint(new Vector3(x, y, 10)), parent, tag);
		button.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.1f);
		button.AddComponent<SpriteRenderer>();
		return button;
	}

	/// <summary>The police boat with the machine-gun rig facing an island: a drum and three soldiers on the line of fire.</summary>
	static void Level1() {
		// A prefab, so scripts clone it through Instantiate(prefab_timer). Each clone is a
		// separate Timer with its own duration, as in BoatEnemyAIscript.CreateTimer.
		GameObject timer = Engine.Prefab(new GameObject("Timer"));
		timer.AddComponent<Timer>();
		// The name must stay "Broadcaster", because BoatEnemyAIscript looks the object up with
		// GameObject.Find.
		Make("Broadcaster", Vector3.zero).AddComponent<EventBroadcaster>();
		// Named "SoundManager" because GameController finds it by that name to send
		// Play_LevelFailSound and Play_LevelCompleteSound. The clips below carry only names.
		SoundManagerScript sound = Make("SoundManager", Vector3.zero).AddComponent<SoundManagerScript>();
		sound.gameObject.AddComponent<AudioSource>();
		sound.BlastSound = new AudioClip { name = "Blast" };
		sound.LevelComplete = new AudioClip { name = "LevelComplete" };
		sound.LevelFail = new AudioClip { name = "LevelFail" };
		sound.MachineGunFiring = new AudioClip { name = "MachineGun" };
		sound.SniperFireSound = new AudioClip { name = "Sniper" };

		// Placed at y 1000 so the HUD sits far from the play area. HUD objects not made by Button
		// sit at the camera's own position.
		Camera hud = Make("HUD Camera", new Vector3(0, 1000, 0)).AddComponent<Camera>();
		GameObject hudLayer = Make("HUD", hud.transform.position);
		// Fire (700, 80) and zoom (620, 80) sit bottom right, pause (760, 440) top right and help
		// (40, 440) top left. Slider, reverse, joystick and switch-weapon get no collider.
		GameObject fire = Button("FireButton", hud, 700, 80, hudLayer.transform, "FireButton");
		GameObject pause = Button("PauseButton", hud, 760, 440, hudLayer.transform, "PauseButton");
		GameObject help = Button("HelpButton", hud, 40, 440, hudLayer.transform, "HelpButton");
		GameObject slider = Make("Slider", hud.transform.position, hudLayer.transform);
		GameObject reverse = Make("ReverseButton", hud.transform.position, hudLayer.transform);
		GameObject zoom = Button("ZoomButton", hud, 620, 80, hudLayer.transform, "SniperZoomButton");
		GameObject joystick = Make("JoyStick", hud.transform.position, hudLayer.transform);
		GameObject switchWeapon = Make("SwitchWeaponButton", hud.transform.position, hudLayer.transform);
		// PauseScript and HelpButtonScript receive references to the same HUD objects, so a change
		// one script makes to an object is seen by the other.
		PauseScript pauseScript = hudLayer.AddComponent<PauseScript>();
		pauseScript.HudCamera = hud; pauseScript.JoyStick = joystick; pauseScript.Slider = slider; pauseScript.HelpButton = help;
		pauseScript.FireButton = fire; pauseScript.ZoomButton = zoom; pauseScript.SwitchWeaponButton = switchWeapon; pauseScript.ReverseButton = reverse;
		HelpButtonScript helpScript = hudLayer.AddComponent<HelpButtonScript>();
		helpScript.HudCamera = hud; helpScript.Slider = slider; helpScript.ReverseButton = reverse; helpScript.SniperZoomButton = zoom;
		GameObject healthBar = Make("HealthBar", hud.transform.position, hudLayer.transform);
		healthBar.AddComponent<SpriteRenderer>();
		// The health bar and timer text live under hudLayer, so GameController hiding HUDLayer
		// hides them too.
		hudLayer.AddComponent<HealthBarManager>().HealthBar = healthBar;
		hudLayer.AddComponent<TimerTextScript>().TimerMinutesText = Make("TimerText", hud.transform.position, hudLayer.transform).AddComponent<TextMesh>();

		// Resume, retry and home form a row across the middle (x 300, 400 and 500 at y 240). The
		// layer starts inactive, and GameController shows it on pause or when playerHealth reaches
		// 0.
		GameObject pauseLayer = Make("PauseOrGameOverLayer", hud.transform.position);
		Button("ResumeButton", hud, 300, 240, pauseLayer.transform, "ResumeButton");
		Button("RetryButton", hud, 400, 240, pauseLayer.transform, "RetryButton");
		Button("HomeButton", hud, 500, 240, pauseLayer.transform, "HomeButton");
		PauseOrGameOverLayerScript pauseMenu = pauseLayer.AddComponent<PauseOrGameOverLayerScript>();
		pauseMenu.HUDCamera = hud; pauseMenu.PauseButton = pause; pauseMenu.HelpButton = help; pauseMenu.FireButton = fire;
		pauseMenu.Slider = slider; pauseMenu.ZoomButton = zoom; pauseMenu.ReverseButton = reverse;
		pauseLayer.SetActive(false);
		// The same row with ContinueButton first. GameController shows this layer once its count
		// of destroyed soldiers reaches the count it took in Start.
		GameObject completeLayer = Make("LevelCompleteLayer", hud.transform.position);
		Button("ContinueButton", hud, 300, 240, completeLayer.transform, "ContinueGame");
		Button("RetryButton", hud, 400, 240, completeLayer.transform, "RetryButton");
		Button("HomeButton", hud, 500, 240, completeLayer.transform, "HomeButton");
		completeLayer.AddComponent<LevelCompleteLayerScript>().HUDCamera = hud;
		completeLayer.SetActive(false);
		// Stays hidden until GameController.ShowObjective, which also pauses the game. GameResume
		// hides it again.
		GameObject objective = Make("Objective", hud.transform.position);
		objective.SetActive(false);
		// GameController.Start counts objects tagged IslandEnemy or BoatEnemy. In this level those
		// are the three soldiers below, so three EnemySoldierDestroyed events complete it. Start
		// runs in the first frame, after this method has built them all.
		GameController controller = Make("GameController", Vector3.zero).AddComponent<GameController>();
		controller.HUDLayer = hudLayer; controller.PauseOrGameOverLayer = pauseLayer; controller.LevelCompleteLayer = completeLayer; controller.Objective = objective;

		// This object is the soldiers' Target. Both boat bodies and the sniper view start
		// inactive.
		GameObject player = Make("PoliceCar", Vector3.zero);
		PoliceBoatSelection selection = player.AddComponent<PoliceBoatSelection>();
		selection.BoatWithMachineGun = Make("BoatWithMachineGun", Vector3.zero, player.transform);
		selection.BoatWithSniperGun = Make("BoatWithSniperGun", Vector3.zero, player.transform);
		selection.SniperviewImage = Make("SniperviewImage", Vector3.zero, player.transform);
		selection.BoatWithMachineGun.SetActive(false);
		selection.BoatWithSniperGun.SetActive(false);
		selection.SniperviewImage.SetActive(false);
		// The rig sits at (0, 2, 0) under the machine-gun boat. Both cameras share that point, and
		// the bullet spawn is 1 unit ahead along z.
		GameObject rig = Make("MachineGun", new Vector3(0, 2, 0), selection.BoatWithMachineGun.transform);
		MachineGunFiring gun = player.AddComponent<MachineGunFiring>();
		gun.HUDCamera = hud;
		gun.prefab_timer = timer;
		gun.player = player;
		// This camera and the sniper's are both tagged MainCamera, and each sits under a boat that
		// starts inactive.
		gun.PlayerCamera = Make("Main Camera", new Vector3(0, 2, 0), rig.transform, "MainCamera").AddComponent<Camera>();
		gun.MachineGunCamera = Make("MachineGunCamera", new Vector3(0, 2, 0), rig.transform).AddComponent<Camera>();
		gun.MachineGunSpawnPosition = Make("MachineGunSpawn", new Vector3(0, 2, 1), rig.transform);
		gun.Bullet = Engine.Prefab(Make("Bullet", Vector3.zero));
		gun.CrossHairImage = Make("CrossHair", Vector3.zero, rig.transform);
		gun.CrossHairImage.AddComponent<SpriteRenderer>();
		gun.CrossHairRed = new Sprite { name = "CrossHairRed" };
		gun.CrossHairGreen = new Sprite { name = "CrossHairGreen" };
		gun.SniperviewImage = selection.SniperviewImage;
		// BloodSplat and BlastEffect are made once and also handed to SniperRig, so both weapons
		// clone the same prefabs.
		gun.BloodSplat = Engine.Prefab(Make("BloodSplat", Vector3.zero));
		gun.BlastEffect = Engine.Prefab(Make("BlastEffect", Vector3.zero));
		gun.SniperGun = SniperRig(selection, hudLayer, hud, timer, gun.BloodSplat, gun.BlastEffect);

		// The drum sits at z 120, between the boat at z 0 and the soldiers from z 200, with a 2 x
		// 3 x 2 box.
		Make("Drum", new Vector3(0, 2, 120), null, "drum").AddComponent<BoxCollider>().size = new Vector3(2, 3, 2);
		// A point 100000 units out along z, far past the island, passed to every soldier as
		// LookPosition.
		GameObject lookPosition = Make("IslandFarSide", new Vector3(0, 0, 100000));
		// Soldiers stand at z 200, 220 and 240 (200 + i * 20), all on x 0 behind the drum.
		for (int i = 0; i < 3; i++) Soldier(i, new Vector3(0, 0, 200 + i * 20), player, lookPosition.transform, timer);
	}

	/// <summary>The sniper boat's rig: PlayerSniper's view turned by the mouse, its camera the main one, the rifle and its bullet; the zoom on the HUD.</summary>
	static GameObject SniperRig(PoliceBoatSelection selection, GameObject hudLayer, Camera hud, GameObject timer, GameObject bloodSplat, GameObject blastEffect) {
		// MouseLooking turns this object, and the camera, rifle and spawner made as its children
		// turn with it.
		GameObject view = Make("PlayerSniper", new Vector3(0, 2, 0), selection.BoatWithSniperGun.transform);
		view.AddComponent<MouseLooking>();
		Camera camera = Make("Main Camera", new Vector3(0, 2, 0), view.transform, "MainCamera").AddComponent<Camera>();
		// Kinematic, so physics forces don't move it. Its 0.2 box is what collides.
		GameObject bullet = Engine.Prefab(Make("SniperBullet", Vector3.zero));
		bullet.AddComponent<Rigidbody>().isKinematic = true;
		bullet.AddComponent<BoxCollider>().size = Vector3.one * 0.2f;
		SniperBulletScript flight = bullet.AddComponent<SniperBulletScript>();
		// The model is a child of the bullet, so Engine.Clone remaps BulletModel to each clone's
		// own copy.
		flight.BulletModel = Make("BulletModel", Vector3.zero, bullet.transform);
		flight.BloodSplat = bloodSplat;
		GameObject rifle = Make("SniperGun", new Vector3(0, 2, 0), view.transform);
		rifle.AddComponent<Animation>();
		GunFireScriptSniper fire = rifle.AddComponent<GunFireScriptSniper>();
		fire.Anim = new GunFireScriptSniper.SniperGunAnimations { Bolt = new AnimationClip { name = "Bolt" }, Shoot = new AnimationClip { name = "Shoot" } };
		fire.BulletPrefab = bullet;
		fire.SniperGunSpawner = Make("SniperGunSpawner", new Vector3(0, 2, 1), view.transform);
		fire.SniperviewImage = selection.SniperviewImage;
		fire.BloodSplat = bloodSplat;
		fire.BlastEffect = blastEffect;
		// Both hole fields point at one prefab.
		fire.HolesPrefab = fire.HolesPrefab1 = Engine.Prefab(Make("BulletHole", Vector3.zero));
		fire.prefab_timer = timer;
		// The zoom script lives on hudLayer with the buttons. The large cross-hair starts inactive
		// and the small one stays shown.
		SniperZoomButtonScript zoom = hudLayer.AddComponent<SniperZoomButtonScript>();
		zoom.HudCamera = hud;
		zoom.SniperCamera = camera;
		zoom.CrossHairSmall = Make("CrossHairSmall", hud.transform.position, hudLayer.transform);
		zoom.CrossHairLarge = Make("CrossHairLarge", hud.transform.position, hudLayer.transform);
		zoom.CrossHairLarge.SetActive(false);
		// The rifle, which carries GunFireScriptSniper, becomes MachineGunFiring.SniperGun.
		return rifle;
	}

	/// <summary>An island soldier: CharacterController on the Ignore Raycast layer, head and body colliders, muzzle, kill cam.</summary>
	static void Soldier(int index, Vector3 position, GameObject target, Transform lookPosition, GameObject timer) {
		// Tagged IslandEnemy, which GameController counts.
		GameObject soldier = Make("IslandSoldier" + index, position, null, "IslandEnemy");
		// Layer 2 is "Ignore Raycast" in Engine.layers. Head and Body keep layer 0, so raycasts
		// that skip that layer land on their tagged colliders instead of the controller.
		soldier.layer = 2;
		NavmeshAgentScript ai = soldier.AddComponent<NavmeshAgentScript>();
		// The controller is read here, not added. It must already be present once
		// NavmeshAgentScript is added, or body is null and the next line throws.
		CharacterController body = soldier.GetComponent<CharacterController>();
		// A center of 1 and a height of 2.2 give a capsule running from -0.1 to 2.1 above the
		// feet.
		body.center = new Vector3(0, 1, 0);
		body.height = 2.2f;
		soldier.AddComponent<Animation>();
		ai.anim = new NavmeshAgentScript.Anim { DeathAnimation = new AnimationClip { name = "Death" }, Fire = new AnimationClip { name = "Fire" },
			IDLE = new AnimationClip { name = "Idle" }, RUN = new AnimationClip { name = "Run" }, Walking = new AnimationClip { name = "Walk" } };
		ai.Target = target;
		ai.prefab_timer = timer;
		ai.LookPosition = lookPosition;
		// Offsets are added to position because Make takes world coordinates. The head box spans
		// 1.7 to 2.1 and the body 0.3 to 1.7, so they meet at 1.7 without overlapping.
		Make("Head", position + new Vector3(0, 1.9f, 0), soldier.transform, "IslandEnemyHead").AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.4f);
		Make("Body", position + new Vector3(0, 1, 0), soldier.transform, "IslandEnemyBody").AddComponent<BoxCollider>().size = new Vector3(0.8f, 1.4f, 0.6f);
		ai.EnemySoldierMuzzle = Make("Muzzle", position + new Vector3(0, 1.4f, 0.5f), soldier.transform);
		ai.EnemySoldierMuzzle.AddComponent<ParticleSystem>();
		// Sits 3 units up and 5 behind the soldier, and stays disabled until it is turned on.
		ai.EnemySoldierCamera = Make("KillCam", position + new Vector3(0, 3, -5), soldier.transform).AddComponent<Camera>();
		ai.EnemySoldierCamera.enabled = false;
	}
}
