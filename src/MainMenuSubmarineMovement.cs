/*
 * Moves the main-menu submarine forward along its own z axis at 30 units per second, scaled by
 * frame time.
 */
using UnityEngine;

public class MainMenuSubmarineMovement : MonoBehaviour {

	CharacterController character;
	float finalSpeed = 1000f;
	// Use this for initialization
	void Start () {

		
	}
	
	void Update () {
		
		transform.Translate(Vector3.forward * Time.deltaTime * 30f);
	}
}
