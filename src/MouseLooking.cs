using UnityEngine;

/// <summary>
/// Turns its object by the mouse axes times the sensitivities, pitch held within limits; Noise adds a small scope sway.
/// </summary>
public class MouseLooking : MonoBehaviour {

	public float sensitivityX = 20f;
	public float sensitivityY = 20f;
	public float minimumY = -60f;
	public float maximumY = 60f;
	public bool Noise;
	public float noiseAmount = 0.1f;
	float rotationX;
	float rotationY;

	void Start () {
		rotationX = transform.localEulerAngles.y;
	}

	void Update () {
		rotationX += Input.GetAxis("Mouse X") * sensitivityX;
		rotationY = Mathf.Clamp(rotationY + Input.GetAxis("Mouse Y") * sensitivityY, minimumY, maximumY);
		float sway = 0;
		if (Noise)
		{
			sway = Random.Range(-noiseAmount, noiseAmount);
		}
		transform.localEulerAngles = new Vector3(-rotationY + sway, rotationX + sway, 0);
	}
}
