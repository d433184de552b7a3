using UnityEngine;

public class RadarRotationScript1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (!Constants.isGamePaused && !Constants.IsLevelCompleted && !Constants.isGameOver)
        {
            // Turns about local Y by editing Euler angles, 3 degrees per frame; it stops on pause,
            // game over or completion.
            Vector3 temp = transform.localEulerAngles;
            temp.y -= 3;
            transform.localEulerAngles = temp;
        }
	
	}
}
