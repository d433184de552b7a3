/*
 * Moves this object as an on-screen joystick knob that the player drags with a finger or the
 * mouse. A press that hits a collider tagged "JoyTouch" claims the knob and records which finger
 * owns it. While that finger moves, the knob follows the pointer on a plane facing the camera, but
 * never goes farther than radius from its starting position. On release the knob snaps back to
 * where it started. GetPosition reports the knob's offset divided by radius, so each axis reads
 * from -1 to 1.
 */
using UnityEngine;

public class JoyStickcontrolll : MonoBehaviour {
	/// <summary>
	/// Largest distance in world units the knob may move from its rest position; GetPosition also
	/// divides by it.
	/// </summary>
	public float radius = 3f;
	
	/// <summary>
	/// Rest position, recorded once in Start; it is the centre of the clamp and where the knob
	/// returns on release.
	/// </summary>
	Vector3 oldPosition;
	
	public GameObject cameraObject;
	Camera _camera;
	float dist;
	/// <summary>
	/// Gap between the knob's centre and the grabbed point on the plane, so the knob keeps that gap
	/// while dragged instead of jumping under the pointer.
	/// </summary>
	Vector3 v3Offset;
	RaycastHit hit;
	
	Plane plane;
	float distanceOffset;
	
	Ray ray;
	
	public bool joystickEnabled = true; 

	/// <summary>
	/// Finger that owns the knob: -1 means none, and 0 stands for the mouse on non-mobile
	/// platforms.
	/// </summary>
	float fingerId = -1;
	
	void Start ()
	{
		oldPosition = transform.position;
		_camera = cameraObject.GetComponent<Camera>();
		
	}
	
	
	void Update ()
	{
		if(joystickEnabled)
		{
		
			if(Application.platform == RuntimePlatform.IPhonePlayer|| Application.platform == RuntimePlatform.Android)
			{
				for(int i =0;i<Input.touchCount;i++)
				{
					ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
	
					// A touch can only claim the knob at the moment it begins, and only over the
					// "JoyTouch" collider.
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
						if(Physics.Raycast(ray,out hit)&&hit.collider!=null)
						{
							if(hit.collider.tag == "JoyTouch")
							{
								fingerId = Input.GetTouch(i).fingerId;
								OnMouseDownEvent(Input.GetTouch(i).position);
							}
						}
					}
					
					if(Input.GetTouch(i).phase == TouchPhase.Moved)
					{
						// Touches from other fingers are ignored, so a second finger elsewhere on
						// screen does not move the knob.
						if(Input.GetTouch(i).fingerId == fingerId)
						{
							OnMouseDragEvent(Input.GetTouch(i).position);
						}
					}
					
					if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
					{
						if(Input.GetTouch(i).fingerId == fingerId)
						{
							OnMouseUpEvent(Input.GetTouch(i).position);
							fingerId = -1;
						}
					}
				}
			}
			
			else
			{
				ray = _camera.ScreenPointToRay(Input.mousePosition);
		
				// The mouse takes the knob only when pressed on a "JoyTouch" collider, as a finger does.
				if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit) && hit.collider.tag == "JoyTouch") {
					fingerId = 0;
					OnMouseDownEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}
		
				if(Input.GetMouseButton(0) && fingerId == 0) {
					OnMouseDragEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}
		
				if(Input.GetMouseButtonUp(0) && fingerId == 0)
				{
					OnMouseUpEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
					fingerId = -1;
				}
			}
		}
			
		
	}
	
	public Vector3 GetPosition ()
	{
		// Example: radius 3 and knob 1.5 units right of rest gives (0.5, 0, 0); the clamp in
		// OnMouseDragEvent keeps the magnitude at most 1.
		return (transform.position - oldPosition) / radius;
	}
	
	void OnMouseDownEvent(Vector2 touch)
	{
		// The plane is fixed here at press time and reused by every drag until the next press.
		plane.SetNormalAndPosition ( _camera.transform.forward , transform.position );
		Ray ray_ = _camera.ScreenPointToRay(touch);
		float dist_ ;
		plane.Raycast (ray_,out dist_ );
		v3Offset = transform.position - ray_.GetPoint (dist_);
	}
	
	void OnMouseDragEvent (Vector2 touch) 
	{
		Ray ray_ = _camera.ScreenPointToRay(touch);
		

		float dist_ ;
		plane.Raycast (ray_,out dist_ );


		Vector3 v3Pos_ = ray_.GetPoint (dist_);

		

		Vector3 myPos = v3Pos_ + v3Offset;
		
		Vector3 position = myPos - oldPosition;
		// Example: radius 3 and a drag that would put the knob at (4, 0, 0) from rest is clamped
		// to (3, 0, 0).
		transform.position = oldPosition + Vector3.ClampMagnitude(position, radius);

	}
	
	void OnMouseUpEvent (Vector2 touch) 
	{
		transform.position = oldPosition;
	}
}
