using UnityEngine;

/// <summary>
/// The visible sniper tracer only; damage is already done by the raycast in GunFireScriptSniper.
/// </summary>
public class SniperBulletScript : MonoBehaviour {

	public float power = 100;
	float Radius = 5f;
	public Vector3 endPoint;

	public GameObject BloodSplat;
	public GameObject mason_body;
	public GameObject BlastEffect;
	public GameObject SniperGunSpawner;
	private Vector3 explosionPos;
	public GameObject SniperviewImage;
	public bool zoomOut;
	public GameObject[] enemiesList;
	public GameObject[] enemiesList1;
	public GameObject[] enemiesList2;

	public GameObject BoatBloodSplash;
	public GameObject ZoomView;


	public float minlimit=55;


	void Start () {

		// Removed after 4 seconds even if it never reaches endPoint.
		Destroy (this.gameObject,4f);

	}

	void Update () {
		// At 17000 units per second it covers about 280 units in a 60 fps frame, so most shots
		// arrive in one frame.
		transform.position = Vector3.MoveTowards(transform.position, endPoint, 17000 * Time.deltaTime);


	}
}
