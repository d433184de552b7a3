using UnityEngine;

/// <summary>
/// Fires its bullet from SpawnPosition in its facing every FireDelay seconds while StartFiring is set by TestPlaneFollowScript.
/// </summary>
public class EnmeyFiringScript : MonoBehaviour {

	public GameObject prefab_timer;
	public GameObject SpawnPosition;
	public GameObject bullet;
	public float FireDelay = 1f;
	public bool StartFiring;
	Timer FireTimer;

	void Start () {
		FireTimer = CreateTimer(FireDelay);
		FireTimer.StartTimer();
	}

	void Update () {
		if(StartFiring && FireTimer.Toggle()){
			Instantiate(bullet, SpawnPosition.transform.position, transform.rotation);
		}
	}

	Timer CreateTimer(float delay_){
		GameObject timer = Instantiate(prefab_timer, Vector3.zero, Quaternion.identity) as GameObject;
		Timer current_timer = timer.GetComponent<Timer>();
		current_timer.SetTimeDuration(delay_);
		return current_timer;
	}
}
