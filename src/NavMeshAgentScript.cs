using UnityEngine;
using System;
[RequireComponent (typeof (CharacterController))]
public class NavmeshAgentScript: MonoBehaviour
{
	public float SoldierHealth = Constants.SoldierHealth;
	[System.Serializable]
	public class Anim
	{
		public AnimationClip DeathAnimation;
		public AnimationClip Fire;
		public AnimationClip IDLE;
		public AnimationClip RUN;
		public AnimationClip Walking;
	}
	public Anim anim;
	public GameObject Target;
	CharacterController character;
	private float finalSpeed = 300.0f;
	public Timer MovementTimer,RunningTimer ,SoldierFireTimer;
	public GameObject prefab_timer;
	public bool ismoving ,isrunning,isDestroyed;
	public Camera EnemySoldierCamera;
	public bool isFiringStart;
	public bool isHeadShotBulletHit;
	public GameObject EnemySoldierMuzzle ;
	bool isFiring;
	public bool isHeadShot;
	public Transform LookPosition;

	public bool HitAPlayer;

	public bool StopForHeadShot;

	void Start()
	{
		MovementTimer = CreateTimer (UnityEngine.Random.Range (3, 10));
		MovementTimer.StartTimer ();
		RunningTimer = CreateTimer (UnityEngine.Random.Range (3, 5));
		RunningTimer.StartTimer ();

		SoldierFireTimer = CreateTimer (1.0f);
		SoldierFireTimer.StartTimer ();
		isDestroyed = false;
		isFiringStart = false;

		character = GetComponent<CharacterController>();
	}
	void Update()
	{
		if (!StopForHeadShot) {
			if (isFiringStart) {
				if (!Constants.isGameOver && !Constants.isGamePaused) {
					if (SoldierFireTimer.Toggle ()) {
						EnemySoldierMuzzle.GetComponent<ParticleSystem> ().Play ();

						if (!Constants.isGameSlow) {
							Constants.playerHealth -= 1;
							GameObject.Find ("Broadcaster").GetComponent<EventBroadcaster> ().SoldierBulletCollidePlayer ();
						}
					}
				}
			}
		}

		#if !UNITY_IPHONE
		if (isDestroyed || StopForHeadShot) 
		{
			EnemySoldierMuzzle.GetComponent<ParticleSystem>().Stop();
		}
		#endif
		if (!isDestroyed && !StopForHeadShot)
		{
			if(!isFiringStart)
			{
				if (ismoving)
				{		
					Vector3 forward = transform.TransformDirection(Vector3.forward);
					character.SimpleMove(forward * Time.deltaTime * finalSpeed);
					GetComponent<Animation>().CrossFade(anim.Walking.name, 0.1f);
				}
				else
				{
					GetComponent<Animation>().CrossFade(anim.IDLE.name, 0.1f);
				}
			}
			if(isFiringStart && !isDestroyed)
			{
				if(isrunning)
				{
					
					isFiring = false;
					Vector3 forward = transform.TransformDirection(Vector3.forward);
					character.SimpleMove(forward * Time.deltaTime * 600);
					#if !UNITY_IPHONE
					EnemySoldierMuzzle.GetComponent<ParticleSystem>().Stop();
					#endif
					GetComponent<Animation>().CrossFade(anim.RUN.name, 0.1f);
				}
				else
				{
					

					isFiring = true;
					transform.LookAt(Target.transform);
					
					GetComponent<Animation>().CrossFade(anim.Fire.name, 0.1f);

					
				}
			}
		}

		
		if(MovementTimer.Toggle() && !isDestroyed)
		{
			ismoving = !ismoving;
			transform.LookAt(new Vector3(LookPosition.position.x+ UnityEngine.Random.Range(-200,200), LookPosition.position.y, LookPosition.position.z+UnityEngine.Random.Range(-50,50)));
		}
		
		if(RunningTimer.Toggle())
		{
			Debug.Log("in toggle");
			if (!isDestroyed)
			{
				isrunning = !isrunning;
				transform.LookAt(new Vector3(LookPosition.position.x+UnityEngine.Random.Range(-200,200),LookPosition.position.y,LookPosition.position.z+UnityEngine.Random.Range(-50,50)));
			}
		}

		if (!isHeadShotBulletHit) {
			if (Vector3.Distance (Target.transform.position, gameObject.transform.position) < 300 || HitAPlayer) {
				isFiringStart = true;
				MovementTimer.Stop ();
				RunningTimer.StartTimer ();
			} else {
				isFiringStart = false;
				MovementTimer.StartTimer ();
				RunningTimer.Stop ();
			}
		}
	}

	Timer CreateTimer(float delay_)
	{
		GameObject go = Instantiate(prefab_timer, Vector3.zero, Quaternion.identity) as GameObject;
		Timer temp = go.GetComponent<Timer>();
		temp.SetTimeDuration(delay_);
		return temp;
	}

	void InitailaizeDeath()
	{
		if (isHeadShot) {
			GameObject.Find ("Broadcaster").SendMessage ("EnemySoldierDestroyedByHeadShot");
		}

		GameObject.Find ("Broadcaster").SendMessage ("EnemySoldierDestroyed");
		GameObject.Find ("GameController").SendMessage ("HideHUDLayer");
		Debug.Log ("In initialize death");
		EnemySoldierCamera.enabled = true;
		isDestroyed = true;
		GetComponent<Animation> ().CrossFade (anim.DeathAnimation.name, 0.1f);
	}
}
