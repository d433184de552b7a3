/*
 * Makes an on-screen stick that the player drags within a radius of its rest position, and reports
 * the displacement through GetPosition. Update claims the stick for the touch or mouse press whose
 * ray hits its collider. It then feeds that pointer's moves to the drag step and its release to
 * the reset. The pointer's screen position is projected onto a plane through the stick facing the
 * camera, keeping the grab offset so the stick does not jump to the finger.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour
{
    public float radius = 3.0f;
    /// <summary>
    /// World-space rest position captured in Start; drags are clamped around it and release returns
    /// to it.
    /// </summary>
    private Vector3 oldPosition;
    public GameObject cameraObject;

    private Camera _camera;
    private float dist;

    /// <summary>
    /// -1 means no pointer holds the stick; touches store their fingerId, the mouse uses 0.
    /// </summary>
    private float fingerId = -1;

    private Vector3 v3Offset;
    
    private Plane plane;
    private float distanceOffset;

    public bool isVertical;

    public bool isHorizontal;

    public int btnIndex;

    public bool joystickEnabled = true;


    private Ray ray;
    private RaycastHit hit;

    void Start()
    {
        oldPosition = gameObject.transform.position;
        _camera = cameraObject.GetComponent<Camera>();
    }

    void Update()
    {
       
        // While disabled no input is read, so the stick stays at its current position.
        if(joystickEnabled){
         if (Application.platform==RuntimePlatform.Android || Application.platform==RuntimePlatform.IPhonePlayer){
                Debug.Log("Player is in device");
                // Every touch is checked each frame; only the one that began on the stick moves
                // it, so other fingers can press elsewhere.
                for (int i = 0; i < Input.touchCount; i++) {
                    ray=_camera.ScreenPointToRay(Input.GetTouch(i).position);
                    if (Input.GetTouch(i).phase == TouchPhase.Began) {
                        if (Physics.Raycast(ray, out hit) && hit.collider != null && hit.collider.transform == this.transform)
                        {
                            fingerId = Input.GetTouch(i).fingerId;
                            Debug.Log("Collider hit on Touch Begin:" + hit.collider.transform.name + "--fingeid:" + fingerId);
                            OnMouseDownEvent(Input.GetTouch(i).position);

                        }

                    }

                    if (Input.GetTouch(i).phase == TouchPhase.Moved) {
                        if (Input.GetTouch(i).fingerId == fingerId) {
                            OnMouseDragEvent(Input.GetTouch(i).position);
                        }
                    }
                    if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled) {
                        if (Input.GetTouch(i).fingerId == fingerId) {
                            OnMouseUpEvent(Input.GetTouch(i).position);
                            fingerId = -1;
                        }
                    }
                }
                



            } else {
                // The mouse takes the stick only when pressed on its collider, as a finger does.
                ray = _camera.ScreenPointToRay(Input.mousePosition);
                if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit) && hit.collider.transform == this.transform)
                {
                    fingerId = 0;
                    OnMouseDownEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));

                }
                if (Input.GetMouseButton(0) && fingerId == 0)
                {
                    OnMouseDragEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }

                if (Input.GetMouseButtonUp(0) && fingerId == 0)
                {
                    OnMouseUpEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                    fingerId = -1;
                }
            }
        
        }
    }

    public Vector3 GetPosition()
    {
        // Offset from rest divided by radius and scaled by 1.5, so a full deflection reads 1.5;
        // e.g. radius 3 and a drag of 2 units right give x = 1.0.
        return ((gameObject.transform.position - oldPosition) / radius * 1.5f);
    }

    private void OnMouseDownEvent(Vector2 touch) {
        
        // The plane is fixed at touch-down and reused by every drag until the next press.
        plane.SetNormalAndPosition( _camera.transform.forward, gameObject.transform.position);
        
        var Ray = _camera.ScreenPointToRay(touch);
        float dist;
        plane.Raycast(Ray, out dist);
        // Offset between the stick centre and the touch point on the plane, added back during
        // drags.
        v3Offset = this.transform.position - Ray.GetPoint(dist);
    }

    private void OnMouseDragEvent(Vector2 touch) {
        var Ray = _camera.ScreenPointToRay(touch);
        float dist;
        plane.Raycast(Ray, out dist);
        Vector3 v3Pos = Ray.GetPoint(dist);
        v3Pos = v3Pos + v3Offset;
        Vector3 vmoved = v3Pos-oldPosition;
        // ClampMagnitude keeps the stick within radius of rest, e.g. radius 3 and a pull of (4, 0,
        // 0) put it at (3, 0, 0) from rest.
        gameObject.transform.position = oldPosition + Vector3.ClampMagnitude(vmoved, radius);
        // With only one axis flag set, the other local axis is forced to 0; with both or neither,
        // the position stays as clamped.
        if (isVertical && !isHorizontal)
        {
            gameObject.transform.localPosition = new Vector3(0, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
        }
        else if(isHorizontal && !isVertical)
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, 0, gameObject.transform.localPosition.z);
        }
        else
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
        }
    }

    private void OnMouseUpEvent(Vector2 touch) {
        gameObject.transform.position = oldPosition;
    }
}
