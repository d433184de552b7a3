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

	void OnDestroy () {
		EventBroadcaster.EnemySoldierDestroyedEventMsg -= EnemySoldierDestroyed;
	}

	void EnemySoldierDestroyed () {
		enemySoldiersDestroyed++;
	}

	void Update () {
		// A pause layer that starts under the pause sets normal speed; time stays stopped while paused.
		if (Constants.isGamePaused) {
			Time.timeScale = 0;
		}
		if (Constants.isGameOver || Constants.IsLevelCompleted) {
			return;
		}
		if (Constants.playerHealth <= 0) {
			Constants.isGameOver = true;
			GameObject.Find("SoundManager").SendMessage("Play_LevelFailSound");
			PauseOrGameOverLayer.SetActive(true);
			HUDLayer.SetActive(false);
		} else if (enemySoldiers > 0 && enemySoldiersDestroyed >= enemySoldiers) {
			Constants.IsLevelCompleted = true;
			GameObject.Find("SoundManager").SendMessage("Play_LevelCompleteSound");
			LevelCompleteLayer.SetActive(true);
			HUDLayer.SetActive(false);
		}
	}

	void GamePaused () {
		Constants.isGamePaused = true;
		Time.timeScale = 0;
		PauseOrGameOverLayer.SetActive(true);
		HUDLayer.SetActive(false);
	}

	void GameResume () {
		// The game-over menu stays: a run that has ended does not resume.
		if (Constants.isGameOver) {
			return;
		}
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

	// Leaving the level ends its pause: MainMenu runs at normal speed.
	void GoToMainMenu () {
		Constants.isGamePaused = false;
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
	}

	void ContinueGame () {
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	void HideHUDLayer () {
		HUDLayer.SetActive(false);
	}

	// Once the run has ended the HUD stays gone.
	void ShowHUDLayer () {
		HUDLayer.SetActive(!Constants.isGameOver && !Constants.IsLevelCompleted);
	}
}
