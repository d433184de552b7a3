using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the player boat forward by accel, taken from the throttle slider each frame.
/// </summary>
public class VehicleControl : MonoBehaviour {

	public Slider slider;
	public float accel;

	void Update () {
		accel = slider.value;
		transform.Translate(0, 0, accel * Time.deltaTime);
	}
}
