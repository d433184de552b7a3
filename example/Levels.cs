// The game's levels as the editor's scenes would hold them, built in code from src/'s classes. No rule of the game.
using UnityEngine;
using UnityEngine.UI;

public static class Levels {
	public static void Register() {
		Engine.Register("Loading", Loading);
		Engine.Register("MainMenu", MainMenu);
	}

	public static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = "Untagged") {
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = position;
		if (parent != null) go.transform.SetParent(parent);
		return go;
	}

	static void Loading() {
		Make("Main Camera", new Vector3(0, 0, -10), null, "MainCamera").AddComponent<Camera>();
		GameObject blocks = Make("LoadingBlocks", Vector3.zero);
		for (int i = 0; i < 3; i++) Make("Block" + i, new Vector3(i * 2 - 2, 0, 0), blocks.transform);
		blocks.AddComponent<LoadingScript>();
	}

	static void MainMenu() {
		Make("Main Camera", new Vector3(0, 5, -30), null, "MainCamera").AddComponent<Camera>();
		Slider slider = Make("Slider", Vector3.zero).AddComponent<Slider>();
		slider.maxValue = 100;
		Make("MainMenu", Vector3.zero).AddComponent<MainMenuScript>().slider = slider;
		MainMenuVehicles vehicles = Make("Vehicles", Vector3.zero).AddComponent<MainMenuVehicles>();
		vehicles.spawnPoints = new GameObject[4];
		vehicles.vehicles = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			vehicles.spawnPoints[i] = Make("SpawnPoint" + i, new Vector3(i % 2 == 0 ? -40 : 40, 0, i * 10));
			vehicles.vehicles[i] = Engine.Prefab(Make("Vehicle" + i, Vector3.zero));
			vehicles.vehicles[i].SetActive(false);
		}
		Make("Submarine", new Vector3(0, -5, 0)).AddComponent<MainMenuSubmarineMovement>();
	}
}
