/*
 * Fires the sniper rifle: Fire refreshes the list of island enemies and plays the shoot animation.
 * When the fire timer allows, it casts one ray from the screen centre and reacts to the tag of
 * what it hit. Head hits on island or boat enemies halt the enemy and launch a bullet object
 * toward the hit point. Body hits cost health, start slow motion and a blood splat, and kill at
 * zero health; drums explode, and every hit other than a drum leaves two hole decals. The fire
 * timer is made in Start, so Fire needs Start to have run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GunFireScriptSniper:MonoBehaviour {

	[System.Serializable]
	public class SniperGunAnimations {
		public AnimationClip Bolt;
		public AnimationClip Idle;
		public AnimationClip Shoot;
	}

	public SniperGunAnimations Anim;
	/// <summary>
	/// Shared by every shot; FireOneShot overwrites it on each raycast.
	/// </summary>
	RaycastHit hit;

	public GameObject BulletPrefab;
	public GameObject SniperGunSpawner;
	public GameObject SniperviewImage;
	public GameObject BloodSplat;
	public GameObject BlastEffect;
	/// <summary>
	/// Set from Constants.SniperGunReload in Start, which replaces any value set in the Inspector.
	/// </summary>
	public float Reload;
	public GameObject prefab_timer;

	Timer SniperFireTimer;

	public GameObject HolesPrefab, HolesPrefab1;
	public bool zoomOut;
	public int RandomHeadShotNumber = 0;

	/// <summary>
	/// Filled by Fire on every call, so FireOneShot's body-hit loop sees the island enemies as of
	/// the last Fire.
	/// </summary>
	GameObject[] enemiesList;
	GameObject[] enemiesList1;
	GameObject[] enemiesList2;
	public GameObject ZoomView;

	Vector3 explosionPos;
	public float power = 100;
	float Radius = 5f;

	// Use this for initialization
	void Start ()
	{
		
		Reload = Constants.SniperGunReload;
		Debug.Log("value of reload"+Reload);
		// The fire timer lasts Reload seconds, so Fire only takes a shot when Toggle reports it,
		// at most one shot per cycle.
		SniperFireTimer = CreateTimer(Reload);
		SniperFireTimer.StartTimer ();
	}

	void Update ()
	{
		
	}
	/// <summary>
	/// Waits one second after a shot, then blends to the bolt animation, so the bolt action follows
	/// the shoot animation Fire started.
	/// </summary>
	IEnumerator ReloadGun ()
	{
		Debug.Log("Coming Here");
		yield return new	WaitForSeconds(1);
		GetComponent<Animation>().CrossFade(Anim.Bolt.name, 0.1f);
	}

	public void FireOneShot(){
		// The sound is sent before the raycast, so a miss still sounds.
		GameObject.Find("SoundManager").SendMessage("Sniper_Gun_Firing");
		float x= Screen.width/2;
		float y = Screen.height /2;
		// The ray runs from the main camera through the screen centre, e.g. (960, 540) on a
		// 1920x1080 screen, and the raycast below has no distance limit.
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(x, y, 0));
		Debug.DrawRay(ray.origin, ray.direction * 1000f, Color.yellow);
		if(Physics.Raycast(ray, out hit)){
			Debug.Log("Collider name"+hit.collider.tag);
			// These are separate ifs rather than else-ifs, but a collider has one tag, so at most
			// one enemy branch runs per shot.
			if(hit.collider.tag=="IslandEnemyHead"){
				// A head hit does no damage here; it sets the agent's head-shot and stop flags and
				// halts its movement and running timers, and the bullet spawned below carries the
				// hit point.
				hit.collider.GetComponentInParent<NavmeshAgentScript>().isHeadShotBulletHit = true;
				hit.collider.GetComponentInParent<NavmeshAgentScript>().ismoving = false;
				hit.collider.GetComponentInParent<NavmeshAgentScript>().MovementTimer.Stop();
				hit.collider.GetComponentInParent<NavmeshAgentScript>().isrunning = false;
				hit.collider.GetComponentInParent<NavmeshAgentScript>().RunningTimer.Stop();
				hit.collider.GetComponentInParent<NavmeshAgentScript>().StopForHeadShot = true;
				if(Constants.isGameZoom){ 
					SniperviewImage.SetActive(false);
				}
				GameObject bullet = Instantiate(BulletPrefab,SniperGunSpawner.transform.position,Quaternion.identity) as GameObject;
				bullet.transform.LookAt(hit.point);
				// The bullet starts at the spawner, faces the hit point and is given it as
				// endPoint.
				bullet.GetComponent<SniperBulletScript>().endPoint=hit.point;

			} 
			// A boat head hit only stops the boat's waypoint following before the same bullet
			// launch.
			if(hit.collider.tag == "BoatEnemyHead"){
				hit.collider.gameObject.GetComponentInParent<Way_Points>().enabled = false;
				if(Constants.isGameZoom){
					SniperviewImage.SetActive(false);
				}
				GameObject bullet = Instantiate(BulletPrefab,SniperGunSpawner.transform.position,Quaternion.identity) as GameObject;             
				bullet.transform.LookAt(hit.point);
				bullet.GetComponent<SniperBulletScript>().endPoint=hit.point;
			}
			
			if(hit.collider.tag=="IslandEnemyBody"){
				// Every island enemy is flagged HitAPlayer, not only the one hit; enemiesList is
				// null until Fire has run once.
				foreach(GameObject u in enemiesList){
					if(u.GetComponent<NavmeshAgentScript>().HitAPlayer==false){
						u.GetComponent<NavmeshAgentScript>().HitAPlayer = true;
					}
				}
				Debug.Log("In colliding Enemy Soldier Body M9");
				// Slows the game to 30% speed and sets isGameSlow; TimeReset is what restores 1.0.
				Time.timeScale=0.3f;
				if(Constants.isGameZoom){ 
					SniperviewImage.SetActive(false);
				}
				GameObject blood = Instantiate(BloodSplat,hit.point, Quaternion.identity) as GameObject;
				Constants.isGameSlow = true;
				Destroy(blood, 0.3f);
				// Relies on an object named PoliceCar that carries a PoliceBoatSelection.
				GameObject.Find("PoliceCar").GetComponent<PoliceBoatSelection>().BackToSniperView();
				// Health falls by the sniper bullet factor per body hit, e.g. 100 health and a
				// factor of 40 go 100, 60, 20, -20, dying on the third hit.
				hit.collider.gameObject.GetComponentInParent<NavmeshAgentScript>().SoldierHealth-= Constants.PlayerBulletFactorSniperGun;
				// isDestroyed keeps further hits during the 2 s before removal from sending
				// InitailaizeDeath again.
				if(hit.collider.gameObject.GetComponentInParent<NavmeshAgentScript>().SoldierHealth<=0 &&!hit.collider.gameObject.GetComponentInParent<NavmeshAgentScript>().isDestroyed){
					hit.collider.gameObject.GetComponentInParent<NavmeshAgentScript>().isDestroyed=true;
					hit.collider.gameObject.GetComponentInParent<NavmeshAgentScript>().SendMessage("InitailaizeDeath");
					Destroy(hit.collider.gameObject.GetComponentInParent<NavmeshAgentScript>().gameObject,2.0f);
				}
			}
			if(hit.collider.tag=="BoatEnemyBody") {
				Time.timeScale = 0.3f;
				if(Constants.isGameZoom){ 
					SniperviewImage.SetActive(false);
				}
				GameObject blood = Instantiate(BloodSplat, hit.point, Quaternion.identity) as GameObject;
				Constants.isGameSlow = true;
				Destroy (blood, 0.3f);
				GameObject.Find("PoliceCar").GetComponent<PoliceBoatSelection>().BackToSniperView();
				
				// Same damage and death rule as island bodies, applied to the BoatEnemyAIscript.
				hit.collider.gameObject.GetComponentInParent<BoatEnemyAIscript>().SoldierHealth-= Constants.PlayerBulletFactorSniperGun;
				if(hit.collider.gameObject.GetComponentInParent<BoatEnemyAIscript>().SoldierHealth<=0 &&!hit.collider.gameObject.GetComponentInParent<BoatEnemyAIscript>().isDestroyed){
					hit.collider.gameObject.GetComponentInParent<BoatEnemyAIscript>().isDestroyed=true;
					hit.collider.gameObject.GetComponentInParent<BoatEnemyAIscript>().SendMessage("InitailaizeDeath");
					Destroy(hit.collider.gameObject.GetComponentInParent<BoatEnemyAIscript>().gameObject,2.0f);
				}
			}
			if(hit.collider.tag=="drum") {
				GameObject blast = Instantiate(BlastEffect, hit.point, Quaternion.identity) as GameObject;
				Destroy(hit.collider.gameObject);
				Destroy(blast,2f);
				
			} else {
				GameObject holes=Instantiate(HolesPrefab, hit.point, transform.rotation)as GameObject;
				GameObject holes1 = Instantiate(HolesPrefab1, hit.point, transform.rotation) as GameObject;
				Destroy(holes,3);
				Destroy(holes1,3);
			}

		}
		
	}
	public void Fire()
	{
		enemiesList=GameObject.FindGameObjectsWithTag("IslandEnemy");
		// The shoot animation plays on every call, even when the timer holds the shot back.
		GetComponent<Animation>().CrossFade(Anim.Shoot.name, 0.1f);
		if(SniperFireTimer.Toggle()){
			FireOneShot();
			StartCoroutine(ReloadGun());
			Debug.Log("Firing bullet new ");

		}

	}
	/// <summary>
	/// Each timer is its own instantiated prefab object; the duration is set here and the caller
	/// starts it.
	/// </summary>
	private Timer CreateTimer(float delay_){
		
		GameObject timer = Instantiate(prefab_timer, Vector3.zero, Quaternion.identity) as GameObject;
		Timer current_timer = timer.GetComponent<Timer> ();
		current_timer.SetTimeDuration (delay_);	
		return current_timer;
	}

	/// <summary>
	/// Clears zoomOut one second after the coroutine starts.
	/// </summary>
	IEnumerator PlayZoomAnimation(){
		yield return new WaitForSeconds(1);
		zoomOut = false;
	}
	IEnumerator PlayReloadSound(){
		yield return new WaitForSeconds(1);
		
	}
	/// <summary>
	/// Re-shows the scope overlay that each hit hides, but only while zoomed.
	/// </summary>
	public void BackToSniperView(){
		if(Constants.isGameZoom){ 
			SniperviewImage.SetActive(true);
		}
		
	}
	IEnumerator TimeReset(){
		// WaitForSeconds counts scaled time, so at timeScale 0.3 this half second lasts about 1.67
		// real seconds.
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 1f;
		Constants.isGameSlow=false;
		ZoomView.SetActive(true);
	}
}
