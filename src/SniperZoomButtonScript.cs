/*
 * Toggles sniper zoom when a click ray from HudCamera hits the "SniperZoomButton" collider.
 * Zooming in sets Constants.isGameZoom, targets field of view 10, cuts PlayerSniper's MouseLooking
 * sensitivity from 20 to 2.5, enables Noise and swaps crosshairs; zooming out reverses each of
 * these.
 */
using UnityEngine;

public class SniperZoomButtonScript : MonoBehaviour {

public Camera HudCamera;
	RaycastHit hit;
	Ray ray;
	public bool isZoomed;
	public GameObject CrossHairSmall;
	public GameObject CrossHairLarge;
	public Camera SniperCamera;
	public int zoom = 60;
	int normal =60;
	float smooth =5;
	// Use this for initialization
	void Start () {
	
		isZoomed = false;
	
	}
	
	// Update is called once per frame

	void Update () {

		// Eases field of view toward zoom each frame. At 60 fps, going from 60 toward 10 moves
		// about 4.2 degrees on the first frame and less after.
		SniperCamera.fieldOfView = Mathf.Lerp(SniperCamera.fieldOfView, zoom, Time.deltaTime * smooth);
		if (Input.GetMouseButtonDown(0))
		{
			
			ray = HudCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray,out hit ))
			{
				if (hit.collider.tag == "SniperZoomButton")
				{
					Debug.Log ("Camera Zoom Button ");
					Debug.Log ("Zoom status"+ isZoomed);
					// The flip happens before the branch, so isZoomed already holds the new state
					// below.
					isZoomed = !isZoomed;
					if (isZoomed)
					{
						Constants.isGameZoom = true;
						zoom = 10;
						GameObject.Find ("PlayerSniper").GetComponent<MouseLooking>().sensitivityX = 2.5f;
						GameObject.Find ("PlayerSniper").GetComponent<MouseLooking>().sensitivityY = 2.5f;
						GameObject.Find ("PlayerSniper").GetComponent<MouseLooking>().Noise = true;
						CrossHairLarge.SetActive(true);
						CrossHairSmall.SetActive(false);
					}
					else if (!isZoomed)
					{
						GameObject.Find ("PlayerSniper").GetComponent<MouseLooking>().sensitivityX = 20f;
						GameObject.Find ("PlayerSniper").GetComponent<MouseLooking>().sensitivityY = 20f;
						GameObject.Find ("PlayerSniper").GetComponent<MouseLooking>().Noise = false;
						Constants.isGameZoom = false;
						CrossHairLarge.SetActive(false);
						CrossHairSmall.SetActive(true);
						zoom = 60;
					}
					
				}
			}	
		}
	}		
}
