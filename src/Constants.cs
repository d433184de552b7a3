/// <summary>
/// Game-wide settings, PlayerPrefs keys and the run's state, shared by the scripts.
/// </summary>
public static class Constants {

	public static int playerTotalHealth = 20;
	public static float playerHealth = playerTotalHealth;
	public static float SoldierHealth = 10;
	// One body shot takes a soldier's whole health.
	public static float PlayerBulletFactorSniperGun = 10;
	public static float SniperGunReload = 2;
	public static float TimeForWave = 120;

	public const string GAME_MUSIC = "GAME_MUSIC";
	public const string PLAYER_PREF_CURRENT_LEVEL_WEAPON = "PLAYER_PREF_CURRENT_LEVEL_WEAPON";

	public static bool isGameOver;
	public static bool IsLevelCompleted;
	public static bool isGamePaused;
	public static bool isGameSlow;
	public static bool isGameZoom;
	public static bool isMachineGun;
	public static bool isSniperGun;
	public static bool ishelpon;
}
