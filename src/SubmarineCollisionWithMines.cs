/*
 * Handles the submarine striking mines or vessels. A collision with a collider tagged mine,
 * FishingBoat, NavyShip, RescueBoat, WoodenBoat or Yacht runs the same sequence. Time slows to 0.1
 * and three explosions appear off the contact point. ResetTime starts, the Broadcaster gets
 * "MineHitCollision", SoundManager plays the blast, and the struck object is destroyed. ResetTime
 * zeroes Constants.playerHealth and brings back normal speed after a short wait.
 */
using UnityEngine;
using System.Collections;

public class SubmarineCollisionWithMines : MonoBehaviour {



	public GameObject	explosion;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter (Collision collision)
		
		
	{
		// Logs every collision, including those with colliders that no branch below matches.
		Debug.Log ("colliding with "+ collision.collider.name );
		// Taken before the tag checks, so the first contact's point and normal place every
		// explosion.
		ContactPoint contact_1 = collision.contacts[0];
		
		// Each tag has its own block; changing the sequence means editing all six alike.
		if (collision.collider.tag =="mine")
		{
			// Slow motion starts at once, and ResetTime ends it.
			Time.timeScale = 0.1f;
			GameObject explosionInstantiate_1;
			GameObject explosionInstantiate_2;
			GameObject explosionInstantiate_3;
			// Explosions sit 5 units out along the contact normal, away from the surface, and all
			// three share that spot.
			explosionInstantiate_1= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			explosionInstantiate_2= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			explosionInstantiate_3= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			// Started on this component, so the reset still runs after the struck object is
			// destroyed below.
			StartCoroutine(ResetTime());
			// The scene needs objects named Broadcaster and SoundManager, and these message names
			// must match their method names.
			GameObject.Find ("Broadcaster").SendMessage("MineHitCollision");
			GameObject.Find ("SoundManager").SendMessage("Play_Blast_Sound");
			// All three explosions are removed after 5 s.
			Destroy(explosionInstantiate_1,5);
			Destroy(explosionInstantiate_2,5);
			Destroy(explosionInstantiate_3,5);
			// Removes whichever mine or vessel matched the tag.
			Destroy(collision.collider.gameObject);
		}
		// Fishing boats get the same sequence as mines.
		if (collision.collider.tag =="FishingBoat")
		{
			Time.timeScale = 0.1f;
			GameObject explosionInstantiate_1;
			GameObject explosionInstantiate_2;
			GameObject explosionInstantiate_3;
			explosionInstantiate_1= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			explosionInstantiate_2= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			explosionInstantiate_3= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			StartCoroutine(ResetTime());
			GameObject.Find ("Broadcaster").SendMessage("MineHitCollision");
			GameObject.Find ("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy(explosionInstantiate_1,5);
			Destroy(explosionInstantiate_2,5);
			Destroy(explosionInstantiate_3,5);
			Destroy(collision.collider.gameObject);
		}
		// Navy ships get the identical treatment.
		if (collision.collider.tag =="NavyShip")
		{
			Time.timeScale = 0.1f;
			GameObject explosionInstantiate_1;
			GameObject explosionInstantiate_2;
			GameObject explosionInstantiate_3;
			explosionInstantiate_1= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			explosionInstantiate_2= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			explosionInstantiate_3= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			StartCoroutine(ResetTime());
			GameObject.Find ("Broadcaster").SendMessage("MineHitCollision");
			GameObject.Find ("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy(explosionInstantiate_1,5);
			Destroy(explosionInstantiate_2,5);
			Destroy(explosionInstantiate_3,5);
			Destroy(collision.collider.gameObject);
		}
		// Rescue boats, same sequence.
		if (collision.collider.tag =="RescueBoat")
		{
			Time.timeScale = 0.1f;
			GameObject explosionInstantiate_1;
			GameObject explosionInstantiate_2;
			GameObject explosionInstantiate_3;
			explosionInstantiate_1= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			explosionInstantiate_2= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			explosionInstantiate_3= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			StartCoroutine(ResetTime());
			GameObject.Find ("Broadcaster").SendMessage("MineHitCollision");
			GameObject.Find ("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy(explosionInstantiate_1,5);
			Destroy(explosionInstantiate_2,5);
			Destroy(explosionInstantiate_3,5);
			Destroy(collision.collider.gameObject);
		}
		// Wooden boats, same sequence.
		if (collision.collider.tag =="WoodenBoat")
		{
			Time.timeScale = 0.1f;
			GameObject explosionInstantiate_1;
			GameObject explosionInstantiate_2;
			GameObject explosionInstantiate_3;
			explosionInstantiate_1= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			explosionInstantiate_2= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			explosionInstantiate_3= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			StartCoroutine(ResetTime());
			GameObject.Find ("Broadcaster").SendMessage("MineHitCollision");
			GameObject.Find ("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy(explosionInstantiate_1,5);
			Destroy(explosionInstantiate_2,5);
			Destroy(explosionInstantiate_3,5);
			Destroy(collision.collider.gameObject);
		}
		// Yachts, same sequence.
		if (collision.collider.tag =="Yacht")
		{
			Time.timeScale = 0.1f;
			GameObject explosionInstantiate_1;
			GameObject explosionInstantiate_2;
			GameObject explosionInstantiate_3;
			explosionInstantiate_1= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			explosionInstantiate_2= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			explosionInstantiate_3= Instantiate(explosion,contact_1.point+contact_1.normal*5,Quaternion.identity)as GameObject;
			StartCoroutine(ResetTime());
			GameObject.Find ("Broadcaster").SendMessage("MineHitCollision");
			GameObject.Find ("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy(explosionInstantiate_1,5);
			Destroy(explosionInstantiate_2,5);
			Destroy(explosionInstantiate_3,5);
			Destroy(collision.collider.gameObject);
		}
	}
	/// <summary>
	/// Zeroes player health right away, so any hit handled above is fatal to whatever reads
	/// Constants.playerHealth.
	/// </summary>
	IEnumerator ResetTime()
	{
		Constants.playerHealth=0;
		// WaitForSeconds counts scaled time. At time scale 0.1, this 0.2-second wait lasts about 2
		// real seconds.
		yield return new WaitForSeconds(0.2f);

		// Sets the scale to 1, not to any earlier value. A second hit during the wait starts its
		// own coroutine, and the first to finish brings back normal time.
		Time.timeScale = 1;
	}




}
