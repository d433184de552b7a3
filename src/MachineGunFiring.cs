/*
 * Handles machine-gun aiming and firing. Each frame it casts a ray from the screen centre through
 * MachineGunCamera and turns the crosshair red over enemy tags, green otherwise. It then checks
 * every touch against the HUD camera for the "FireButton" collider. With weapon setting 0 and the
 * machine-gun flag on, it fires through a 0.1-second Timer gate; otherwise, if the sniper flag is
 * on, it sends "Fire" to SniperGun. FireMachineGunShot spawns a bullet, damages the island or boat
 * enemy hit, starts slow motion on a kill, and blows up drums.
 */
using UnityEngine;

public class MachineGunFiring : MonoBehaviour {
	public Camera HUDCamera;
	
	public GameObject prefab_timer;
	private Timer SniperFireTimer;
	private Timer MachineGunFireTimer;

	public GameObject player;
	private int enemyLayer;
	GameObject Target;
	GameObject thisBullet;
	public Camera PlayerCamera;
	public Camera MachineGunCamera;
	public GameObject MachineGunSpawnPosition;
	public GameObject Bullet;
	public GameObject CrossHairImage;
	public Sprite CrossHairRed;
	public Sprite CrossHairGreen;
	public GameObject SniperviewImage;
	public GameObject BloodSplat;
	public GameObject BlastEffect;

	public GameObject SniperGun;

	GameObject[] enemiesList;
	/// <summary>
	/// Screen centre, computed with integer division when the component is created; a width of 1081
	/// gives 540.
	/// </summary>
	float centerX = Screen.width/2;
	float centerY = Screen.height/2;

	// Use this for initialization
	void Start () {
		SniperFireTimer = CreateTimer (2);
		SniperFireTimer.StartTimer();

		MachineGunFireTimer = CreateTimer (0.1f);
		MachineGunFireTimer.StartTimer();
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		// The crosshair is taken to be at the screen centre, so aiming and shooting both cast this
		// same ray.
		Ray ray2 = MachineGunCamera.ScreenPointToRay(new Vector3( centerX , centerY, 0));
		
		RaycastHit hitInfo;
		if (Physics.Raycast(ray2, out hitInfo)) {
			
			
			// Tags that count as targets for the red crosshair.
			if(hitInfo.collider.tag == "IslandEnemyBody" || hitInfo.collider.tag == "IslandEnemyHead" || hitInfo.collider.tag == "drum" || hitInfo.collider.tag == "EnemyHeli" || hitInfo.collider.tag == "BoatEnemyHead" || hitInfo.collider.tag == "BoatEnemyBody")
			{
				CrossHairImage.GetComponent<SpriteRenderer>().sprite = CrossHairRed;
			}
			else{
				CrossHairImage.GetComponent<SpriteRenderer>().sprite = CrossHairGreen;
			}
			
		}
		else{
			// Green also when the ray hits nothing.
			CrossHairImage.GetComponent<SpriteRenderer>().sprite = CrossHairGreen;
			
		}
		
		
		
		if(Input.touchCount > 0){
			Debug.Log("In touch count ");
			int nTouches = Input.touchCount;
			for(int i = 0; i < nTouches; i++) {
				RaycastHit hit;
				
				

				Ray touchRay = HUDCamera.ScreenPointToRay(Input.GetTouch(i).position);
				
				
				if( Physics.Raycast( touchRay,out hit)) {
			
					if(hit.collider.tag == "FireButton"){
						
						// Weapon setting 0 selects the machine gun; any other value goes to the
						// sniper branch. Each branch also needs its flag in Constants to be on.
						if(PlayerPrefs.GetInt(Constants.PLAYER_PREF_CURRENT_LEVEL_WEAPON) == 0){
							if(Constants.isMachineGun){
								
								// Runs on every frame the button is held; MachineGunFire shoots
								// only when MachineGunFireTimer.Toggle() returns true, which
								// limits the firing rate.
								MachineGunFire();
							}
						}else if(Constants.isSniperGun){
							SniperGun.SendMessage("Fire");
						}
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Each timer is its own copy of prefab_timer with its own duration.
	/// </summary>
	private Timer CreateTimer(float delay_)
	{
		GameObject tempTimer = Instantiate(prefab_timer, Vector3.zero, Quaternion.identity) as GameObject;
		Timer timerObj = tempTimer.GetComponent<Timer>();
		timerObj.SetTimeDuration(delay_);
		return timerObj;
		
	}
	
	public void Fire() {
		
		if (SniperFireTimer.Toggle()){
		}

	}

	public void MachineGunFire() {
		if (MachineGunFireTimer.Toggle()){
				FireMachineGunShot();
		}
	}


	public void FireMachineGunShot() {

		float centerX = Screen.width/2;
		float centerY = Screen.height/2;
		Ray ray2 = MachineGunCamera.ScreenPointToRay(new Vector3( centerX , centerY, 0));
		Debug.DrawRay(ray2.origin, ray2.direction * 1000, Color.yellow);
		Debug.DrawRay(new Vector3( centerX , centerY, 0), transform.forward);
		RaycastHit hitInfo;
		Vector3 spawnPos = MachineGunSpawnPosition.transform.position;
		// A bullet is spawned for every shot, hit or miss, and then takes the spawn point's
		// rotation.
		thisBullet = Instantiate(Bullet,spawnPos, transform.rotation) as GameObject;
		thisBullet.transform.rotation = MachineGunSpawnPosition.transform.rotation;
		if (Physics.Raycast(ray2, out hitInfo)) {
			if(hitInfo.collider.tag == "IslandEnemyHead" || hitInfo.collider.tag == "IslandEnemyBody")
			{
				// Any hit on an island enemy sets HitAPlayer on every object tagged "IslandEnemy",
				// not just on the one hit.
				enemiesList = GameObject.FindGameObjectsWithTag("IslandEnemy");
				foreach (GameObject enemy in enemiesList){
					if(!enemy.GetComponent<NavmeshAgentScript>().HitAPlayer){
						enemy.GetComponent<NavmeshAgentScript>().HitAPlayer = true;
					}
				}
				if (Constants.isGameZoom) {
					SniperviewImage.SetActive(false);
				}
				GameObject BloodSplashTemp = Instantiate(BloodSplat, hitInfo.point , Quaternion.identity) as GameObject;
				Destroy(BloodSplashTemp,0.3f);
				// Each shot takes one health point; an enemy with 3 health dies on the third hit.
				hitInfo.collider.gameObject.GetComponentInParent<NavmeshAgentScript>().SoldierHealth--;	
				// The isDestroyed check makes the death sequence run only once, even if more shots
				// land during the 2 seconds before the enemy is destroyed.
				if(hitInfo.collider.gameObject.GetComponentInParent<NavmeshAgentScript>().SoldierHealth <= 0 && !hitInfo.collider.gameObject.GetComponentInParent<NavmeshAgentScript>().isDestroyed){
					// A kill slows time to 0.3, flags the slow state, and sends the view back to
					// sniper mode.
					Time.timeScale = 0.3f;
					Constants.isGameSlow = true;
					GameObject.Find("PoliceCar").GetComponent<PoliceBoatSelection>().BackToSniperView();
					hitInfo.collider.gameObject.GetComponentInParent<NavmeshAgentScript>().isDestroyed = true;
					hitInfo.collider.gameObject.GetComponentInParent<NavmeshAgentScript>().SendMessage("InitailaizeDeath");
					Destroy(hitInfo.collider.gameObject.GetComponentInParent<NavmeshAgentScript>().gameObject,2f);
				}
			}
			if(hitInfo.collider.tag == "BoatEnemyHead" || hitInfo.collider.tag == "BoatEnemyBody"){

				if (Constants.isGameZoom) {
					SniperviewImage.SetActive(false);
				}
				GameObject BloodSplashTemp = Instantiate(BloodSplat, hitInfo.point , Quaternion.identity) as GameObject;
				Destroy(BloodSplashTemp,0.3f);
				hitInfo.collider.gameObject.GetComponentInParent<BoatEnemyAIscript>().SoldierHealth--;	
				if(hitInfo.collider.gameObject.GetComponentInParent<BoatEnemyAIscript>().SoldierHealth <= 0 && !hitInfo.collider.gameObject.GetComponentInParent<BoatEnemyAIscript>().isDestroyed){
					Time.timeScale = 0.3f;
					Constants.isGameSlow = true;
					GameObject.Find("PoliceCar").GetComponent<PoliceBoatSelection>().BackToSniperView();
					hitInfo.collider.gameObject.GetComponentInParent<BoatEnemyAIscript>().isDestroyed = true;
					hitInfo.collider.gameObject.GetComponentInParent<BoatEnemyAIscript>().SendMessage("InitailaizeDeath");
					Destroy(hitInfo.collider.gameObject.GetComponentInParent<BoatEnemyAIscript>().gameObject,2f);
				}
			}
			// A drum is removed at once, and its blast effect is cleaned up after 2 seconds.
			if(hitInfo.collider.tag == "drum"){
				GameObject BlastEffectTemp = Instantiate(BlastEffect, hitInfo.point , Quaternion.identity) as GameObject;

				Destroy(hitInfo.collider.gameObject);
				Destroy(BlastEffectTemp,2f);
			}

		} 
		
		// The firing sound plays on every shot, whether or not the ray hit anything.
		GameObject.Find("SoundManager").SendMessage ("Machine_Gun_Firing");
	}
	
}
