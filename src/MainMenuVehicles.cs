/*
 * Stocks the main menu with moving vehicles. Start places vehicles[0..3] at spawnPoints[0..3],
 * turned 90 degrees one way or the other about y. Update then activates each copy and pushes it
 * forward along its own z axis every frame.
 */
using UnityEngine;

public class MainMenuVehicles : MonoBehaviour {
	
	public GameObject[] spawnPoints;

	public GameObject[] vehicles;


	GameObject newVehicle;
	GameObject newVehicle1;
	GameObject newVehicle2;
	GameObject newVehicle3;
	// Use this for initialization
	void Start () {

		// Both arrays need at least four entries, because indices 0 to 3 are read directly.
		Vector3 position0 =  spawnPoints[0].transform.position;
		Vector3 position1 =  spawnPoints[1].transform.position;
		Vector3 position2 =  spawnPoints[2].transform.position;
		Vector3 position3 =  spawnPoints[3].transform.position;
		// Vehicles 0 and 3 face +90 degrees and vehicles 1 and 2 face -90, so they travel in
		// opposite directions.
		newVehicle =  Instantiate (vehicles[0], position0, Quaternion.Euler(0 ,90,0)) as GameObject;
		newVehicle1 =  Instantiate (vehicles[1], position1, Quaternion.Euler(0 ,-90,0)) as GameObject;
		newVehicle2 =  Instantiate (vehicles[2], position2, Quaternion.Euler(0 ,-90,0)) as GameObject;
		newVehicle3 =  Instantiate (vehicles[3], position3, Quaternion.Euler(0 ,90,0)) as GameObject;

	}
	
	// Update is called once per frame
	void Update () {
		 

			newVehicle.SetActive(true);
			// The step is 0.08 units per frame, not scaled by time, so speed depends on frame
			// rate: 60 frames per second gives 4.8 units per second.
			newVehicle.transform.Translate(0,0,.08f);

			newVehicle1.SetActive(true);
			newVehicle1.transform.Translate(0,0,.08f);

			newVehicle2.SetActive(true);
			newVehicle2.transform.Translate(0,0,.08f);

			newVehicle3.SetActive(true);
			newVehicle3.transform.Translate(0,0,.08f);

	}
}
