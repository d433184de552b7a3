using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {

	public Slider slider;

	// Use this for initialization
	void Start () {
		// Starts the slider full, whatever its range is.
		slider.value = slider.maxValue;	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
