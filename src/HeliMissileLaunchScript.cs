/*
 * Launches a missile from SpawnPosition along the helicopter's heading each time its 5 s timer
 * ticks, but only while isfireActive is on.
 */
using UnityEngine;

public class HeliMissileLaunchScript : MonoBehaviour {

	public GameObject prefab_timer;
	Timer MissileFireTimer;
	public GameObject SpawnPosition;
	public GameObject missile;
	public bool isfireActive;

	void Start () {
		MissileFireTimer = CreateTimer(5f);
		MissileFireTimer.StartTimer();
		// Firing stays off until another script turns it on.
		isfireActive = false;
	}

	void Update () {
		// Toggle is only consulted while firing is on, since && stops at a false isfireActive.
		if(isfireActive && MissileFireTimer.Toggle()){
			FireOneShot();
		}
	}

	public void FireOneShot(){
		Vector3 spawnPoint = SpawnPosition.transform.position;
		Instantiate(missile, spawnPoint, transform.rotation);
	}

	private Timer CreateTimer(float delay_){
		
		GameObject timer = Instantiate(prefab_timer, Vector3.zero, Quaternion.identity) as GameObject;
		Timer current_timer = timer.GetComponent<Timer> ();
		current_timer.SetTimeDuration (delay_);	
		return current_timer;
	}

	void OnDestroy () {
		// The timer is an object of its own, so it goes with the helicopter.
		if (MissileFireTimer) Destroy (MissileFireTimer.gameObject);
	}
}
