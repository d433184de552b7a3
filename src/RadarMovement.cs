/*
 * Spins the object each frame: clock turns 0.4 degrees about Y, anticlock turns −20 about Y, and
 * backFan turns 20 about X. Set flags add together.
 */
using UnityEngine;

public class RadarMovement : MonoBehaviour {

	public bool anticlock;
	public bool backFan;
	public bool clock;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (clock) {
			transform.Rotate (0f, 0.4f, 0f);
		}
		
		if (anticlock) {
			transform.Rotate (0f, -20f, 0f);
		}
		
		if (backFan) {
			transform.Rotate (20f, 0f, 0f);
		}
	
	}
}
