using UnityEngine;

public class RadarRotationScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Spins 3 degrees per frame and freezes while paused, completed or over.
        if (!Constants.isGamePaused && !Constants.IsLevelCompleted && !Constants.isGameOver)
        {
            transform.Rotate(0, 0, -3);
        }
	
	}
}
