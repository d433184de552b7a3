using UnityEngine;

/// <summary>
/// The sniper bullet: flies to endPoint and, on hitting a soldier, kills it (the head-shot kill; see SniperBulletScript.FlightAndHit.cs).
/// </summary>
public partial class SniperBulletScript : MonoBehaviour {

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

}
