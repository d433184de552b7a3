/*
 * Keeps this radar marker over the aircraft by copying its x and z but keeping its own height. It
 * also turns the planeId sprite's z angle to match the aircraft's yaw.
 */
using UnityEngine;

public class RadarController : MonoBehaviour
{
	public GameObject AircraftModel;
	public GameObject AircraftIdSprite;
	
	void Start ()
	{
		AircraftIdSprite = GameObject.Find ("planeId");
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.position = new Vector3 (AircraftModel.transform.position.x, transform.position.y, AircraftModel.transform.position.z);
		AircraftIdSprite.transform.localEulerAngles = new Vector3(0,0,AircraftModel.transform.eulerAngles.y);

	}
}
