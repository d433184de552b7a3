using UnityEngine;

/// <summary>
/// Fires a missile every 5 seconds while isfireActive is set by HeliFiringScript.
/// </summary>
public class HeliMissileLaunchScript : MonoBehaviour {

	public GameObject prefab_timer;
	Timer SniperFireTimer;
	public GameObject SpawnPosition;
	public GameObject missile;
	public bool isfireActive;

	void Start () {
		SniperFireTimer = CreateTimer(5f);
		SniperFireTimer.StartTimer();
		isfireActive = false;
	}

	void Update () {
		// Toggle is only checked while active, because && skips it otherwise.
		if(isfireActive && SniperFireTimer.Toggle()){
			FireOneShot();
		}
	}

	public void FireOneShot(){
		Vector3 spawnPoint = SpawnPosition.transform.position;
		// The missile takes the helicopter's rotation; after that it homes on its own.
		GameObject rocket = Instantiate(missile, spawnPoint, transform.rotation) as GameObject;
	}

	private Timer CreateTimer(float delay_){
		
		GameObject timer = Instantiate(prefab_timer, Vector3.zero, Quaternion.identity) as GameObject;
		Timer current_timer = timer.GetComponent<Timer> ();
		current_timer.SetTimeDuration (delay_);	
		return current_timer;
	}

	void OnDestroy () {
		// The timer is an object of its own, so it goes with the helicopter.
		if (SniperFireTimer) Destroy (SniperFireTimer.gameObject);
	}
}
