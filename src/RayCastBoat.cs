/*
 * Each frame, casts a 50-unit ray along the object's forward axis. If the hit is tagged "island"
 * and reverse is not held, it zeroes VehicleControl's acceleration and drops its slider to the
 * minimum.
 */
using UnityEngine;

public class RayCastBoat : MonoBehaviour {
	public VehicleControl CarControl;
	public bool ReverseButtonPressed;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame

	void Update () {
		RaycastHit hit;
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position, fwd*50, Color.green);
		if (Physics.Raycast(transform.position, fwd, out hit,50))
		{

			Debug.Log("collider is"+hit.collider.tag);
			if  (hit.collider.tag =="island")
			{
				// Holding reverse lets the boat back away without being stopped.
				if (!ReverseButtonPressed)
				{
					CarControl.accel = 0;
					CarControl.slider.value = CarControl.slider.minValue;

				}

				Debug.Log("Close to enemy");
			}
		}	
	}
}
