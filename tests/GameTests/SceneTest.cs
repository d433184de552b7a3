/*
 * Gives the game tests a common base. The constructor resets Engine, points prefs at a new temp
 * file, seeds the engine with 1, restores the static Constants values and clears the recorded ads.
 * It then registers and loads an empty level. These statics are shared across tests, so the
 * assembly attribute turns off parallel runs to keep one test from changing another's state. The
 * helpers build objects through Levels.Make and drive input by setting Engine fields and stepping
 * frames.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty "Test" level with fresh run state, prefs and input.</summary>
public abstract class SceneTest {
	protected SceneTest() {
		Engine.Reset();
		Engine.SetPrefsFile(Path.GetTempFileName());
		Engine.Seed(1);
		// Health is refilled to the total here because tests such as the mine hit in WorldTests
		// drive it to 0.
		Constants.playerHealth = Constants.playerTotalHealth;
		Constants.TimeForWave = 120;
		Constants.isGameOver = Constants.IsLevelCompleted = Constants.isGamePaused = Constants.isGameSlow = false;
		Constants.isGameZoom = Constants.isMachineGun = Constants.isSniperGun = Constants.ishelpon = false;
		MoPubAds.loaded.Clear();
		MoPubAds.shown.Clear();
		Levels.Register();
		Engine.Register("Test", () => { });
		Engine.Load("Test");
	}

	protected static GameObject Make(string name, Vector3 position = default(Vector3), Transform parent = null, string tag = "Untagged") {
		return Levels.Make(name, position, parent, tag);
	}

	/// <summary>An object with a box collider of the given size.</summary>
	protected static GameObject Box(string name, Vector3 position, float size, string tag = "Untagged") {
		GameObject go = Make(name, position, null, tag);
		go.AddComponent<BoxCollider>().size = Vector3.one * size;
		return go;
	}

	protected static Camera Cam(string name, Vector3 position, string tag = "Untagged") {
		return Make(name, position, null, tag).AddComponent<Camera>();
	}

	protected static GameObject TimerPrefab() {
		GameObject timer = Engine.Prefab(new GameObject("Timer"));
		timer.AddComponent<Timer>();
		return timer;
	}

	protected static void Click(float x, float y) {
		Engine.mousePosition = new Vector3(x, y, 0);
		Engine.mouseHeld[0] = true;
		// The button is held for one frame and released on the next, so scripts see both a press
		// and a release.
		Engine.Step();
		Engine.mouseHeld[0] = false;
		Engine.Step();
	}

	/// <summary>Feeds the touch for the next frame and runs it.</summary>
	protected static void Touch(float x, float y, TouchPhase phase = TouchPhase.Stationary, float dx = 0, float dy = 0) {
		Engine.touches.Add(new UnityEngine.Touch { position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), phase = phase });
		Engine.Step();
	}
}
