/*
 * Lets the player drag this object sideways with the mouse, keeping the grab offset while y and z
 * stay put.
 */
using UnityEngine;

public class Scroller : MonoBehaviour {

	// Use this for initialization
	Vector3 startingPoint;
	Vector3 screenPoint; 
	Vector3 offset;
	public Camera cam;
	Vector3 scanPos;
	Vector3 diff;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		scanPos=transform.position;
		screenPoint = cam.WorldToScreenPoint(scanPos); 
		offset = scanPos - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,screenPoint.z));

	}
	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z); 
		Vector3 curPosition = cam.ScreenToWorldPoint (curScreenPoint) + offset;
		// Only x moves, held within 25.5 to 29.4.
		transform.position = new Vector3(Mathf.Clamp(curPosition.x,25.5f,29.4f),transform.position.y,transform.position.z);
	    // Re-running OnMouseDown takes the offset from the clamped position. After pushing past a
	    // limit, the object follows the mouse back at once.
	    OnMouseDown();
		
	}

}
