/*
 * Moves a CharacterController-driven character from the joystick: speed follows the larger stick
 * axis, the sign of the stick's y picks forward or backward along the facing, and the stick's x
 * turns it each frame. Two flags track a reversed facing that turns the body and its children by
 * 180 degrees. CheckRaycasting reports whether a hurdle or traffic car lies just ahead.
 */
using UnityEngine;
[RequireComponent (typeof(CharacterController))]

public class JoyStickCharacter : MonoBehaviour {
	public GameObject moveJoystickObject;
	private JoyStick moveJoystick;
	
	public GameObject CharacterToMove;
	private float finalSpeed = 0;
	CharacterController character;
	public float speed = 5.0f;
	public float jumpSpeed = 1.0f;
	private bool canJump = true;
	
	private Vector3 moveDirection = Vector3.zero;
	private Vector3 velocity;
	int  hitCount;

	public float radius = 5.0f;

	private DialogButton jumpButton;

	private float distance;

	int enemyLayer;

	GameObject[] List_of_Animals;
		public GameObject camera;

		public AudioClip clickSound;
		AudioSource mainAudioSource;

		GameObject Controllers;

	void Start () {
		moveJoystick = moveJoystickObject.GetComponent<JoyStick>();
		character = GetComponent<CharacterController>();
	
	}

	bool is180,isFirstTime180;
	RaycastHit hit;

	void Update () {
		Vector2 npos = new Vector2(Mathf.Abs(moveJoystick.GetPosition().x), Mathf.Abs((moveJoystick.GetPosition().y)));
		// Speed scales with the larger absolute stick axis, e.g. speed 5 and stick (0.3, -1.2)
		// give 6.
		finalSpeed=speed*((npos.x>npos.y)?npos.x:npos.y);
		var forward = transform.TransformDirection(Vector3.forward);
		if(moveJoystick.GetPosition().y<0){

			if(isFirstTime180){
				character.SimpleMove(forward*finalSpeed);
			} else{
				character.SimpleMove(forward*-finalSpeed);
				
			}
			if(isFirstTime180){
				is180=true;
			}
		} else{

			Debug.Log("inner"+forward);
			
			if(isFirstTime180){
				character.SimpleMove(forward*-finalSpeed);
			} else{
				character.SimpleMove(forward*finalSpeed);

			}
			is180=false;

			if(isFirstTime180){
				for(int i = 0 ; i < transform.childCount; i++){
					transform.GetChild(i).localRotation  = Quaternion.Euler(0f, 0f, 0f);
				}
			}

			isFirstTime180 = false;
		}
		Debug.Log("is180 = " + is180);
		if(is180){
			if(!isFirstTime180){
				for(int i = 0 ; i < transform.childCount; i++){
					Debug.Log(transform.GetChild(i).name);
					transform.GetChild(i).rotation  = Quaternion.Euler(0f, 180f, 0f);
				}
				transform.Rotate(0  , moveJoystick.GetPosition().x + 180, 0);
				isFirstTime180 =  true;
			}
			// The turn is in degrees per frame, not scaled by deltaTime, e.g. 1.5 degrees each
			// frame at full right deflection.
			transform.Rotate(0 , moveJoystick.GetPosition().x , 0);
		} else { 
			transform.Rotate(0  , moveJoystick.GetPosition().x , 0);
		}

		// Gravity builds in moveDirection.y while falling; standing on the ground resets it.
		moveDirection.y -= 13* Time.deltaTime; 
		// E.g. after half a second in the air moveDirection.y is -6.5, moving the character down
		// 6.5 units per second.
		character.Move(moveDirection * Time.deltaTime);
		if(character.isGrounded){
			moveDirection.y = 0;
		}

	}
	public  bool CheckRaycasting()
	{
		
		// The origin is shifted 5 units along world x, not local x, and 2 up; the cast reaches 6
		// units along the facing.
		Vector3 origin  = new Vector3(transform.position.x -5 , transform.position.y  + 2 , transform.position.z );
		Debug.DrawRay(origin,transform.forward * 6 , Color.red);
		if (Physics.Raycast(origin, transform.TransformDirection(Vector3.forward),out hit, 6)) {
			
			Debug.Log("Character hit object:"+hit.transform.name);
			if (hit.transform.tag=="Hurdle" || hit.transform.tag=="trafficCars") {
				
				return true;
			}
		}
		
		
		return false;
	}
		
}
