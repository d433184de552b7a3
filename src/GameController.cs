using UnityEngine;

/// <summary>
/// On the object named "GameController": pauses and resumes, shows the level's layers, ends the run on game over
/// or when every enemy soldier is destroyed, and moves between levels.
/// </summary>
public class GameController : MonoBehaviour {

	public GameObject HUDLayer;
	public GameObject PauseOrGameOverLayer;
	public GameObject LevelCompleteLayer;
	public GameObject Objective;

	int enemySoldiers;
	int enemySoldiersDestroyed;

	// Constants is static and outlives a level, so the run starts clean here, before any Start reads it.
	void Awake () {
		Constants.playerHealth = Constants.playerTotalHealth;
		Constants.TimeForWave = 120;
		Constants.isGameOver = false;
		Constants.IsLevelCompleted = false;
		Constants.isGamePaused = false;
		Constants.isGameSlow = false;
		Constants.isGameZoom = false;
		Constants.ishelpon = false;
		Time.timeScale = 1;
	}

	void Start () {
		enemySoldiers = GameObject.FindGameObjectsWithTag("IslandEnemy").Length + GameObject.FindGameObjectsWithTag("BoatEnemy").Length;
		EventBroadcaster.EnemySoldierDestroyedEventMsg += EnemySoldierDestroyed;
	}

	void EnemySoldierDestroyed () {
		enemySoldiersDestroyed++;
	}

	void Update () {
		if (Constants.isGameOver || Constants.IsLevelCompleted) {
			return;
		}
		if (Constants.playerHealth <= 0) {
			Constants.isGameOver = true;
			GameObject.Find("SoundManager").SendMessage("Play_LevelFailSound");
			PauseOrGameOverLayer.SetActive(true);
		} else if (enemySoldiers > 0 && enemySoldiersDestroyed >= enemySoldiers) {
			Constants.IsLevelCompleted = true;
			GameObject.Find("SoundManager").SendMessage("Play_LevelCompleteSound");
			LevelCompleteLayer.SetActive(true);
		}
	}

	void GamePaused () {
		Constants.isGamePaused = true;
		Time.timeScale = 0;
		PauseOrGameOverLayer.SetActive(true);
		HUDLayer.SetActive(false);
	}

	void GameResume () {
		Constants.isGamePaused = false;
		Constants.ishelpon = false;
		Time.timeScale = 1;
		PauseOrGameOverLayer.SetActive(false);
		Objective.SetActive(false);
		HUDLayer.SetActive(true);
	}

	void ShowObjective () {
		GamePaused();
		Objective.SetActive(true);
	}

	void GoToMainMenu () {
		Application.LoadLevel("MainMenu");
	}

	void ContinueGame () {
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	void HideHUDLayer () {
		HUDLayer.SetActive(false);
	}

	void ShowHUDLayer () {
		HUDLayer.SetActive(true);
	}
}
