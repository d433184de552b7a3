/*
 * Pans the level-select background sideways with the first touch. Drag deltas pile up in x and y
 * within fixed limits, and SmoothDamp eases toward them each frame. Only the smoothed x, scaled by
 * speed, moves the object. Start resets the time scale to 1.
 */
using UnityEngine;

public class LevelsBackgroundSmoothMovement : MonoBehaviour {

	
	float x, y;
	float xSmooth, ySmooth;
	float xVelocity, yVelocity;
	public float speed_editor = .5f;
	public float speed = .5f;
	public float smoothTime = 0.3f;

	/* _______________________________________
		Start Function
	_______________________________________ */
	
	void Start () {

		// Restores normal time here in case an earlier scene left the game slowed or paused.
		Time.timeScale = 1;

	}


	
	/* _______________________________________
		Update Function
	_______________________________________ */
	void Update () {
		
		if(Input.touchCount > 0){
			
			x += Input.GetTouch(0).deltaPosition.x;
			y += Input.GetTouch(0).deltaPosition.y;
			
			// Keeps the pan within range: x from -270 to 0 and y from -7 to 10, in touch-delta
			// pixels.
			x = Mathf.Clamp(x,-270,0);
			y = Mathf.Clamp(y,-7,10);
		}
	
		// Eases toward the target and reaches it over about smoothTime seconds, so the pan keeps
		// gliding after the finger lifts.
		xSmooth = Mathf.SmoothDamp(xSmooth, x, ref xVelocity, smoothTime);
		ySmooth = Mathf.SmoothDamp(ySmooth, y, ref yVelocity, smoothTime);
		
		transform.position = new Vector3(xSmooth * speed, transform.position.y, transform.position.z);

		
	}
}
