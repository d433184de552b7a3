/*
 * Turns MissileGun from touch swipes. Each qualifying touch adds its frame delta to the target
 * angles rotx and roty, and SmoothDamp eases the shown angles toward them. Input is ignored while
 * Constants reports paused, level complete or game over. The zoom flag that SniperZoomButtonScript
 * sets lowers the sensitivity.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SmoothRotationScript : MonoBehaviour {
	public float rotx;
	float roty;
	float xSmooth;
	float ySmooth;
	float xVelocity;
	float yVelocity;
	public float speed=0.18f;
	public float speed_zoomed=0.06f;
	public float smoothTime=0.3f;
	public float minRotY =-30f;
	public float maxRoty = 30f;
	public float minRotx =-30f;
	public float maxRotx = 30f;
	/// <summary>
	/// Read once when the component is created, so w keeps the screen width of that moment.
	/// </summary>
	float w = Screen.width;
	float h = Screen.height;
	public Camera FrontViewCamera;
	public GameObject MissileGun;
	bool isZoomed;
	Ray ray;
	RaycastHit hit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame

	void Update () {
	
		Debug.Log ("Smooth Rot");
		if ((Input.touchCount>0)&&(!Constants.isGamePaused)&&(!Constants.IsLevelCompleted)&&!Constants.isGameOver)
		{
			EventSystem event_sys= EventSystem.current;

			// A lone touch while the selected UI object is named "Slider" is left to that slider
			// and does not turn the gun.
			if(((Input.touchCount==1)&&((event_sys!=null)&&(event_sys.currentSelectedGameObject!=null))&&(event_sys.currentSelectedGameObject.name=="Slider")))
			{
				Debug.Log("name is "+event_sys.currentSelectedGameObject.name);
			}
			else
			{
				for (int i = 0; i<Input.touchCount;i++)
				{

					// Only touches right of the left quarter count; at width 1280, x must exceed
					// 320.
					if (Input.GetTouch(i).position.x > w/4)
					{		


						Touch touch = Input.GetTouch(i);
						
						//Ray for checking touch, not for shooting

						ray = FrontViewCamera.ScreenPointToRay(touch.position);

						if (Constants.isGameZoom)
						{
							// Zoomed, a 100-pixel swipe changes the angle by 6 degrees instead of
							// 18.
							rotx -= touch.deltaPosition.x * speed_zoomed;
							roty -= touch.deltaPosition.y * speed_zoomed;
						}
						else
						{
							rotx -= touch.deltaPosition.x * speed;
							roty -= touch.deltaPosition.y * speed;
						}
						// Only pitch is clamped, to minRotY through maxRoty; yaw can keep growing.
						roty = Mathf.Clamp (roty, minRotY, maxRoty);
						
					}
				}
				Debug.Log ("rotx "+rotx);
				xSmooth = Mathf.SmoothDamp (xSmooth, rotx,ref xVelocity,smoothTime);
				ySmooth = Mathf.SmoothDamp (ySmooth, roty,ref yVelocity,smoothTime);
				MissileGun.transform.localEulerAngles = new Vector3(ySmooth,-xSmooth,0);
			}
		}
		
	}
}
