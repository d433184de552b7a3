using UnityEngine;

/// <summary>
/// Holds hidden smoke with zero speed until StartIgnition. timerDuration seconds later it slows the
/// smoke and sends "SetMoveEnable" to this object.
/// </summary>
public class LauncherMissile : MonoBehaviour {

	//1. Assign Smoke coming out of missile
	public GameObject Smoke;
	private ParticleSystem smokeParticles;
	//3. Create an igintion delay timer and speed acceleration
	//5. Timer Duration
	public float timerDuration = 1f;
	private Timer ignitionTimer;
	private bool isMissileLaunched;
	
	void Awake () {
		smokeParticles = Smoke.GetComponent<ParticleSystem>();
		// Zero start speed keeps the smoke from drifting before launch.
		smokeParticles.startSpeed = 0f;
		Smoke.SetActive(false);
		//6. Create Timer
		ignitionTimer = CreateTimer(timerDuration);
	}
	
	void Start () {
	
	}
	
	
	public void StartIgnition(){
		// Once the flag is set, further calls do nothing, so a missile ignites only once.
		if(!isMissileLaunched){
			//2. Detach from parent
			transform.parent = null;
			//4. Launch Missile
			isMissileLaunched = true;
			//7. Start Smoke
			Smoke.SetActive(true);
			//8. Start Timer
			ignitionTimer.StartTimer();
			//9. Make Missile Fly
			smokeParticles.startSpeed = -15f;
		}
	}
	
	void Update () {
	
		if(ignitionTimer.Toggle()){
			isMissileLaunched = true;
			//10. Stop Timer
			ignitionTimer.Stop();
			//11. Stop Smoke And Move Missile in same direction
			smokeParticles.startSpeed = -1f;
			//12. Enable Movement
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
