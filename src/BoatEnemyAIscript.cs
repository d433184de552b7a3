/*
 * Each frame, while not destroyed and within 300 units of Target, the soldier fires whenever its
 * own one-second Timer toggles, unless the run is over, paused or slowed. A shot plays the muzzle
 * particles, takes one point from Constants.playerHealth and raises SoldierBulletCollidePlayer.
 * InitailaizeDeath announces the kill, hides the HUD and plays the death clip.
 */
using UnityEngine;

/// <summary>
/// The soldier on an enemy boat: fires at the Target every second within 300 units and dies like an island soldier.
/// </summary>
public class BoatEnemyAIscript : MonoBehaviour {

	public float SoldierHealth = Constants.SoldierHealth;
	public GameObject Target;
	public GameObject prefab_timer;
	public GameObject EnemySoldierMuzzle;
	public AnimationClip DeathAnimation;
	public bool isDestroyed;
	public bool isHeadShot;
	Timer SoldierFireTimer;

	void Start () {
		SoldierFireTimer = CreateTimer(1.0f);
		SoldierFireTimer.StartTimer();
	}

	void Update () {
		// Target is read before the pause checks, so it must be set even while the game is paused.
		if(!isDestroyed && Vector3.Distance(Target.transform.position, transform.position) < 300){
			if(!Constants.isGameOver && !Constants.isGamePaused && !Constants.isGameSlow && SoldierFireTimer.Toggle()){
				EnemySoldierMuzzle.GetComponent<ParticleSystem>().Play();
				// With playerTotalHealth 20, one soldier alone empties the player's health in 20
				// shots, that is, 20 seconds.
				Constants.playerHealth -= 1;
				GameObject.Find("Broadcaster").GetComponent<EventBroadcaster>().SoldierBulletCollidePlayer();
			}
		}
	}

	Timer CreateTimer(float delay_){
		GameObject go = Instantiate(prefab_timer, Vector3.zero, Quaternion.identity) as GameObject;
		Timer temp = go.GetComponent<Timer>();
		temp.SetTimeDuration(delay_);
		return temp;
	}

	void InitailaizeDeath(){
		// A head shot sends both messages, so GameController's tally, which listens only to
		// EnemySoldierDestroyed, still counts the kill once.
		if(isHeadShot){
			GameObject.Find("Broadcaster").SendMessage("EnemySoldierDestroyedByHeadShot");
		}
		GameObject.Find("Broadcaster").SendMessage("EnemySoldierDestroyed");
		GameObject.Find("GameController").SendMessage("HideHUDLayer");
		isDestroyed = true;
		EnemySoldierMuzzle.GetComponent<ParticleSystem>().Stop();
		GetComponent<Animation>().CrossFade(DeathAnimation.name, 0.1f);
	}
}
