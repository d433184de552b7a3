/*
 * Counts down the shared Constants.TimeForWave each frame unless the game is in slow motion, and
 * shows the whole seconds. Setting RestartTimer resyncs Timing for one frame.
 */
using UnityEngine;

public class TimerTextScript : MonoBehaviour {
	
	public TextMesh TimerMinutesText;
	public float Timing;
	int TimeValue;
	float TimerForMinutes;
	float TimerForSeconds;
	public bool RestartTimer;
	// Use this for initialization
	void Start () {
	
		Timing = Constants.TimeForWave;
	}

	
	// Update is called once per frame
	void Update () {
	
	if (!RestartTimer )
		{
			if (!Constants.isGameSlow)
			{
				Timing -= Time.deltaTime;
				Constants.TimeForWave-=Time.deltaTime;
			}
			// The cast truncates, so 4.9 seconds shows as 4.
			TimeValue=(int)Constants.TimeForWave;
			TimerMinutesText.text = ((TimeValue)).ToString();
		
		}
		else 
		{
		   Timing = Constants.TimeForWave;
		   RestartTimer=false;
		}

	}

}
