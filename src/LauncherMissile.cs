using UnityEngine;

/// <summary>
/// Holds hidden smoke with zero speed until StartIgnition. timerDuration seconds later it slows the
/// smoke and sends "SetMoveEnable" to this object.
/// </summary>
public class LauncherMissile : MonoBehaviour {

	// Assign Smoke coming out of missile
	public GameObject Smoke;
	private ParticleSystem smokeParticles;
	// Create an ignition delay timer and speed acceleration
	// Timer Duration
	public float timerDuration = 1f;
	private Timer ignitionTimer;
	private bool isMissileLaunched;
	
	void Awake () {
		smokeParticles = Smoke.GetComponent<ParticleSystem>();
		// Zero start speed keeps the smoke from drifting before launch.
		smokeParticles.startSpeed = 0f;
		Smoke.SetActive(false);
		// Create Timer
		ignitionTimer = CreateTimer(timerDuration);
	}
	
	void Start () {
	
	}
	
	
	public void StartIgnition(){
		// Once the flag is set, further calls do nothing, so a missile ignites only once.
		if(!isMissileLaunched){
			// Detach from parent
			transform.parent = null;
			// Launch Missile
			isMissileLaunched = true;
			// Start Smoke
			Smoke.SetActive(true);
			// Start Timer
			ignitionTimer.StartTimer();
			// Make Missile Fly
			smokeParticles.startSpeed = -15f;
		}
	}
	
	void Update () {
	
		if(ignitionTimer.Toggle()){
			isMissileLaunched = true;
			// Stop Timer
			ignitionTimer.Stop();
			// Stop Smoke And Move Missile in same direction
			smokeParticles.startSpeed = -1f;
			// Enable Movement
			transform.SendMessage("SetMoveEnable", true, SendMessageOptions.DontRequireReceiver);
		}
	
	}

	
	private Timer CreateTimer(float delay_){
		// A scene object named "Timer" must exist to be cloned. Each missile gets its own copy.
		GameObject tempTimer = Instantiate(GameObject.Find("Timer").gameObject, Vector3.zero, Quaternion.identity) as GameObject;
		Timer timerObj = tempTimer.GetComponent("Timer") as Timer;
		timerObj.SetTimeDuration(delay_);
		return timerObj;
	}
}
