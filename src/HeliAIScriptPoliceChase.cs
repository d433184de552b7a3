/*
 * Drives a helicopter that chases Target and, once within 500 units, switches between flying
 * forward and hovering on each tick of a 7 s timer. While hovering, each tick of a 0.5 s fire
 * timer flashes the muzzle and, outside slow motion, takes one point of player health and notifies
 * the Broadcaster object. Range is tested at the end of Update, so each frame acts on the previous
 * frame's distance.
 */
using UnityEngine;

[RequireComponent (typeof(CharacterController))]
public class HeliAIScriptPoliceChase : MonoBehaviour {

	public GameObject Target;
	private CharacterController character;
	public Timer MovementTimer;
	private Timer heliFireTimer;

	public GameObject prefab_timer;

	public bool isHeliMoving;

	private float finalSpeed = 1000;

	bool HeliInrange;

	public GameObject heliBulletPrefeb;
	public GameObject helispawn;
	public GameObject EnemySoldierMuzzle;

	// Use this for initialization
	void Start () {
		character = GetComponent<CharacterController>();
		MovementTimer = CreateTimer (7f);
		MovementTimer.StartTimer ();
		heliFireTimer = CreateTimer (0.5f);

	}

	// Update is called once per frame
	void Update () {


		if (MovementTimer.Toggle ()) {
			// Each movement timer tick swaps between flying and hovering.
			isHeliMoving = !isHeliMoving;
		}




		if(HeliInrange){
			if(isHeliMoving){
				EnemySoldierMuzzle.GetComponent<ParticleSystem>().Stop();
				heliFireTimer.Stop();
				character.enabled=true;
				var forward = transform.TransformDirection(Vector3.forward);
				character.Move(forward*Time.deltaTime*100);
			} else{
				
				character.enabled=false;
				heliFireTimer.StartTimer();


				// Keeps its own y, so it turns only around the vertical axis toward the target.
				transform.LookAt(new Vector3(Target.transform.position.x, transform.position.y, Target.transform.position.z));


				if(heliFireTimer.Toggle()){
					EnemySoldierMuzzle.GetComponent<ParticleSystem>().Play();
					// No damage while isGameSlow is set, which the sniper sets on a body hit.
					if(!Constants.isGameSlow){
						Constants.playerHealth--;
						GameObject.Find("Broadcaster").GetComponent<EventBroadcaster>().SoldierBulletCollidePlayer();
					}
				}
			}
			
		} else {
			heliFireTimer.Stop();
			
			character.enabled=true;
			transform.LookAt(new Vector3(Target.transform.position.x, transform.position.y, Target.transform.position.z));
			var forward2 = transform.TransformDirection(Vector3.forward);
			// Out of range it closes in at 150 units per second, faster than the 100 of the
			// in-range pass.
			character.Move(forward2*Time.deltaTime * 150);
		}	
		if (Vector3.Distance(Target.transform.position, transform.position) < 500f) {
			MovementTimer.StartTimer (); 
			HeliInrange = true;
		} else {
			MovementTimer.Stop();
			HeliInrange = false;
		}

	}
	private Timer CreateTimer(float delay_){
		
		GameObject timer = Instantiate(prefab_timer, Vector3.zero, Quaternion.identity) as GameObject;
		Timer current_timer = timer.GetComponent<Timer> ();
		current_timer.SetTimeDuration (delay_);	
		return current_timer;
	}

	void OnDestroy () {
		// The timers are objects of their own, so they go with the helicopter.
		if (MovementTimer) Destroy (MovementTimer.gameObject);
		if (heliFireTimer) Destroy (heliFireTimer.gameObject);
	}




}
