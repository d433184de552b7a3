/*
 * Saves a numbered PNG into Application.dataPath on each right-click. The number is a PlayerPrefs
 * counter under the key "ScreenShot", which survives between runs.
 */
using UnityEngine;

public class ScreenShotScript : MonoBehaviour {

	// Use this for initialization
	string folderPath ;
	string filename = "ScreenShot";
	void Start () {
		folderPath = Application.dataPath ;
		
		Debug.Log (Application.dataPath);
		if(!PlayerPrefs.HasKey(filename))
		{
			PlayerPrefs.SetInt(filename,0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(1))
		{
			
			// The counter is raised before capture, so the first file is 1.png.
			PlayerPrefs.SetInt(filename, PlayerPrefs.GetInt(filename)+1);
			
			Application.CaptureScreenshot(folderPath+"/"+PlayerPrefs.GetInt(filename)+".png", 1);
		}
	}
}
