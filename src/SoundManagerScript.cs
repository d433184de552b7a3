/*
 * Plays game sound effects on this object's AudioSource. Start begins the source's own clip, and
 * each public method overlays one clip with PlayOneShot, gated on isMusic. Other scripts reach
 * these methods by name through SendMessage, as SubmarineCollisionWithMines does with
 * "Play_Blast_Sound". Renaming a method breaks those calls without a compile error.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour {

	public AudioClip BlastSound;
	public AudioClip LightningSound;
	public AudioClip LevelComplete;
	public AudioClip LevelFail;
	public AudioClip WaterBubbles;
	public AudioClip MissileLaunch;
	public AudioClip MachineGunFiring;
	public AudioClip SniperFireSound;
	public AudioClip AK47FireSound;
	public GameObject EnemyList1;
	public GameObject EnemyList2;

	private bool isSound=true;
	private bool isMusic=true;

	
	// Use this for initialization
	void Start () {

		isMusic=true;
		isSound=true;
		// Needs an AudioSource on the same GameObject.
		GetComponent <AudioSource>().Play();
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void Play_Blast_Sound()
	{
		if (isMusic )
		{
			// PlayOneShot does not stop the clip started in Start.
			GetComponent <AudioSource>().PlayOneShot( BlastSound);
			
		}
		
	}


	public void Play_LevelCompleteSound()
	{
		if (isMusic)
		{
			GetComponent <AudioSource>().PlayOneShot( LevelComplete);
		}
		
	}

	public void Play_LevelFailSound()
	{
		if (isMusic )
		{
			GetComponent <AudioSource>().PlayOneShot(LevelFail);
		}
		
	}

	public void Water_Bubbles()
	{
		if (isMusic)
		{
			GetComponent <AudioSource>().PlayOneShot( WaterBubbles);
		}
		
	}

	public void Missile_Launch()
	{
		if (isMusic)
		{
			GetComponent <AudioSource>().PlayOneShot( MissileLaunch);
		}
		
	}

	public void Machine_Gun_Firing()
	{
		if (isMusic)
		{
			GetComponent <AudioSource>().PlayOneShot(MachineGunFiring);
		}
		
	}


	public void Sniper_Gun_Firing()
	{
		if (isMusic)
		{
			GetComponent <AudioSource>().PlayOneShot(SniperFireSound);
		}
		
	}


	public void AK47_Gun_Sound()
	{
		if (isMusic)
		{
			GetComponent <AudioSource>().PlayOneShot(AK47FireSound);
		}
		

	}	
}
