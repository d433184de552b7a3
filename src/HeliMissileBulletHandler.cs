/*
 * Homes a missile on the object named PlayerPlane, turning to face it every frame and setting a
 * noisy velocity each physics step. On striking a Submarine-tagged collider it spawns an
 * explosion, takes 5 health and notifies the broadcaster and sound objects.
 */
using UnityEngine;

public class HeliMissileBulletHandler : MonoBehaviour {

	GameObject Submarine;
	public GameObject explosion;
	public bool Seeker;
	bool locked;
	int timetorock;
	float timeCount;
	public float Damping = 3f;
	public float Speed = 80f;
	public float SpeedMax = 80f;
	public float SpeedMult = 1f;
	public Vector3 Noise = new Vector3(20f, 20f, 20f);
	public float TargetLockDirection = 0.5f;
	public int DistanceLock = 70;
	public int DurationLock = 40;
	public float LifeTime = 5f;

	void Start () {
		Submarine = GameObject.Find("PlayerPlane");
	}

	void Update () {
		if(Submarine){
			gameObject.transform.LookAt(Submarine.transform.position);
		}
	}

	void FixedUpdate () {
		Debug.Log("");
		// Velocity is in units per second, for example 80 along the heading before the noise.
		GetComponent<Rigidbody>().velocity = new Vector3(transform.forward.x * Speed, transform.forward.y * Speed, transform.forward.z * Speed);
		// The noise is added to a freshly set velocity each step, so it jitters the path by up to
		// 20 per axis without building up.
		GetComponent<Rigidbody>().velocity += new Vector3(Random.Range(-Noise.x, Noise.x), Random.Range(-Noise.y, Noise.y), Random.Range(-Noise.z, Noise.z));
		// With the defaults Speed already equals SpeedMax (80), so it never grows; a lower start
		// gains SpeedMult per second.
		if(Speed < SpeedMax){
			Speed += SpeedMult * Time.fixedDeltaTime;
		}
	}

	void OnCollisionEnter(Collision collision){
		Debug.Log("colliding with " + collision.collider.name);
		ContactPoint contact = collision.contacts[0];
		// Collisions with anything else leave the missile flying.
		if(collision.collider.tag == "Submarine"){
			GameObject blast = Instantiate(explosion, contact.point + contact.normal * 5f, Quaternion.identity) as GameObject;
			Constants.playerHealth -= 5f;
			GameObject.Find("Broadcaster").SendMessage("HeliBulletCollision");
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy(blast, 5f);
			Destroy(this.gameObject);
		}
	}
}
