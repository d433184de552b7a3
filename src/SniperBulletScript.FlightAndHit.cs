/*
 * Flies the sniper bullet toward endPoint; a zero endPoint means no target is set, so it stays
 * put. A hit on an "IslandEnemy" or "BoatEnemy" marks that enemy dead once and spawns a short
 * blood splat. It then returns to the sniper view and slows the game to 0.3 speed. It also sets
 * Constants.isGameSlow, which freezes TimerTextScript's countdown.
 */
using UnityEngine;

public partial class SniperBulletScript : MonoBehaviour {

	// Use this for initialization
	public GameObject BulletModel;
	float speed=90f;


	// Update is called once per frame

	void Update () {

		// Spins the model 15 degrees per frame, so the spin rate follows the frame rate.
		BulletModel.transform.Rotate (0,0,-15);
		Debug.Log ("in sniper bullt update"+ endPoint);
		
		if (endPoint!=Vector3.zero)
		{
			// The first step allows up to 17000 units per second, about 283 units at 60 fps; a
			// second step of speed follows.
			transform.position = Vector3.MoveTowards(transform.position, endPoint, 17000 * Time.deltaTime);
			transform.position= Vector3.MoveTowards(gameObject.transform.position,endPoint,Time.deltaTime*speed) ;

			Debug.Log("in sniper bullt after move towards");
		}
	}
	void OnCollisionEnter (Collision collision)
	{
		Debug.Log("name of fighter collider is "+ collision.gameObject.tag);
		if(collision.gameObject.tag =="IslandEnemy")
		{
			// isDestroyed stops a repeat hit from re-running the death. The splat and slow motion
			// below run on every hit.
			if (!collision.gameObject.GetComponent<NavmeshAgentScript>().isDestroyed)
			{
				Debug.Log("coming inside death...");
				collision.gameObject.GetComponent<NavmeshAgentScript>().isDestroyed=true;
				collision.gameObject.GetComponent<NavmeshAgentScript>().isHeadShot=true;
				// SendMessage targets a method by this exact name.
				collision.gameObject.GetComponent<NavmeshAgentScript>().SendMessage("InitailaizeDeath");
				Destroy (collision.gameObject.GetComponentInParent<NavmeshAgentScript>().gameObject,2f);
			}
			GameObject splatInstatiate;
		    splatInstatiate =Instantiate(BloodSplat,collision.contacts[0].point,Quaternion.identity) as GameObject;
			GameObject.Find ("PoliceCar").GetComponent<PoliceBoatSelection>().BackToSniperView();
			Time.timeScale = 0.3f;
			Constants.isGameSlow =true ;
			Destroy (gameObject) ;
			Destroy (splatInstatiate,.3f) ;
		}

		if(collision.gameObject.tag =="BoatEnemy")
		{
            if (!collision.gameObject.GetComponent<BoatEnemyAIscript>().isDestroyed)
            {
				collision.gameObject.GetComponent<BoatEnemyAIscript>().isDestroyed=true;
				collision.gameObject.GetComponent<BoatEnemyAIscript>().isHeadShot = true;
                collision.gameObject.GetComponent<BoatEnemyAIscript>().SendMessage("InitailaizeDeath");

				// Re-enables waypoint following on the boat's parent before the boat is removed
				// after 2 seconds.
				collision.gameObject.GetComponentInParent<Way_Points>().enabled=true;

			    Destroy(collision.gameObject.GetComponentInParent<BoatEnemyAIscript>().gameObject,2f);
              }
		   GameObject splatInstatiate;
		   splatInstatiate =Instantiate(BloodSplat,collision.contacts[0].point,Quaternion.identity) as GameObject;
			
		   GameObject.Find ("PoliceCar").GetComponent<PoliceBoatSelection>().BackToSniperView();
		
		   Time.timeScale = 0.3f;
		   Constants.isGameSlow =true ;
		   Destroy (gameObject) ;
		   Destroy (splatInstatiate,.3f) ;
		}

	}

}
