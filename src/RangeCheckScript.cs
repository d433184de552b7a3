using UnityEngine;
public class RangeCheckScript : MonoBehaviour
{

	public float range = 1000.0f;
	int enemyLayer;
	public GameObject player;
	Collider[] hitColliders;
	public GameObject FireButton;
	public Camera HudCamera;
	public GameObject MissileCamera;
	public GameObject prefab_timer;
	public GameObject MissileProjectile;
	public Sprite PressedStrikeButton;
	Vector3 EnemyPosition;
	float dist;
	public GameObject Spawn;
	bool FireButtonTapped;
	Timer MissileFireTimer;
	
	RaycastHit hit ;
	Ray ray;
	
	void Start ()
	{
		enemyLayer = 1 << LayerMask.NameToLayer ("EnemyBase");
		MissileFireTimer = CreateTimer (1.0f);
		MissileFireTimer.StartTimer ();
		FireButtonTapped = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (player) {
			hitColliders = Physics.OverlapSphere (player.transform.position, range, enemyLayer);
			Debug.Log ("No of Colliders" + hitColliders.Length);

			if (hitColliders.Length > 0 && !FireButtonTapped) {
				FireButton.SetActive (true);
			} else {
				FireButton.SetActive (false);
			}
		}
	
		#if UNITY_IPHONE || UNITY_ANDROID
		if (Input.touchCount > 0) {
			for (int i = 0, len = Input.touchCount; i < len; i++) {
				ray = HudCamera.ScreenPointToRay (Input.GetTouch (i).position);
				Debug.Log ("Hello");
				if (Physics.Raycast (ray, out hit)) {
					if (hit.collider.tag == "FireButton") {
						hit.collider.gameObject.GetComponent <SpriteRenderer> ().sprite = PressedStrikeButton;
						FireButtonTapped = true;
						if (hitColliders [0].transform.tag == "Enemy") {
							Time.timeScale = 0.5f;
							hit.collider.gameObject.SetActive (false);
							EnemyPosition = hitColliders [0].transform.position;

							if (MissileFireTimer.Toggle ()) {


								MissileCamera.SetActive (true);
								GameObject missile = Instantiate (MissileProjectile, Spawn.transform.position, this.transform.rotation) as GameObject;
								missile.transform.LookAt (EnemyPosition);
								iTween.MoveTo (missile, iTween.Hash ("position", EnemyPosition, "EaseType", "linear", "speed", 400, "time", 0.5f));
							}
						}
					}
				}
			}
		} 
	#endif 
	}

	Timer CreateTimer(float delay_)
	{
		GameObject go = Instantiate(prefab_timer, Vector3.zero, Quaternion.identity) as GameObject;
		Timer temp = go.GetComponent<Timer>();
		temp.SetTimeDuration(delay_);
		return temp;
	}

}
