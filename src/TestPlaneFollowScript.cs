/*
 * Makes this object chase Plane while the distance is between 100 and 200. Waypoints are switched
 * off and firing is switched on while the object turns and moves toward a point near the plane.
 * Outside that band, waypoints resume and firing stops.
 */
using UnityEngine;

public class TestPlaneFollowScript : MonoBehaviour {
	public GameObject Plane;
	float time;
	Vector3 targetDir;
	int i;
	// Use this for initialization
	void Start () {
		time = 10;
	}
	
	// Update is called once per frame
	void Update () {
		float dist = Vector3.Distance (Plane.transform.position, gameObject.transform.position);
		if ((dist < 200) && (dist>100) )
		{
			gameObject.GetComponent<Way_Points>().enabled = false;
			
			if (dist > 30)
			{
				gameObject.GetComponent<EnmeyFiringScript>().StartFiring = true;
			}
			else
			{
				gameObject.GetComponent<EnmeyFiringScript>().StartFiring = false;
			}
			

			targetDir = Plane.transform.position - transform.position;
			// step is both the turn angle in radians and the move distance: at 60 fps, about
			// 0.083, roughly 4.8 degrees and 0.083 units.
			float step = 5 * Time.deltaTime;
			Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 0.0f);
			Debug.DrawRay(transform.position, newDir, Color.red);
			transform.rotation = Quaternion.LookRotation(newDir); 
			// Jitters the target by -100 to 99 per axis and picks anew each frame, since integer
			// Random.Range excludes its maximum.
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(Plane.transform.position.x+Random.Range(-100,100),Plane.transform.position.y+Random.Range(-100,100),Plane.transform.position.z+Random.Range(-100,100)), step);
		}
		else
		{
			gameObject.GetComponent<Way_Points>().enabled = true;
			gameObject.GetComponent<EnmeyFiringScript>().StartFiring = false;
		}
	}

}
