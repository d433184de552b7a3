/*
 * Switches a helicopter between patrolling its waypoints and attacking: within Range of Submarine
 * and with Submarine above y 83, it drops waypoints, enables missile fire and faces the target;
 * otherwise it reverts, rechecked every frame.
 */
using UnityEngine;

public class HeliFiringScript : MonoBehaviour {

	public GameObject Submarine;
	public float Range = 1000f;

	void Start () {

	}

	void Update () {
		float distance = Vector3.Distance(gameObject.transform.position, Submarine.transform.position);
		Debug.Log("Distance is" + distance);
		if(distance < Range && Submarine.transform.position.y > 83f){
			gameObject.GetComponent<Way_Points>().enabled = false;
			gameObject.GetComponent<HeliMissileLaunchScript>().isfireActive = true;
			gameObject.transform.LookAt(Submarine.transform.position);
		} else {
			gameObject.GetComponent<Way_Points>().enabled = true;
			gameObject.GetComponent<HeliMissileLaunchScript>().isfireActive = false;
		}
	}
}
