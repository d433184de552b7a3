/*
 * Runs the level-complete screen. On start it shows an interstitial ad and logs the game-over
 * state. Each mouse press is raycast through the HUD camera, and the tag of the hit collider picks
 * the action: continue and home are passed by message to the "GameController" object, and retry
 * reloads the current scene.
 */
using UnityEngine;

public class LevelCompleteLayerScript : MonoBehaviour {

	public Camera HUDCamera;
	// Use this for initialization
	void Start () {
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			Debug.Log("Game Over : LevelComplete");	
		
	}
	
	// Update is called once per frame
	void Update () {


		if (Input.GetMouseButtonDown(0)) {
			RaycastHit hit;
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition );
			if( Physics.Raycast( ray,out hit)) {
				Debug.Log("button hit tag "+hit.collider.tag);

				//CONTINUE BUTTON
				if( hit.collider.tag == "ContinueGame") {
					GameObject.Find("GameController").SendMessage("ContinueGame");
				}
				
				//HOME BUTTON
				if( hit.collider.tag == "HomeButton") {
					GameObject.Find("GameController").SendMessage("GoToMainMenu");
				}
				
				//RESTART BUTTON
				if( hit.collider.tag == "RetryButton") {
					// Reloads whichever scene is loaded now, so a retry restarts the same level.
					Application.LoadLevel( Application.loadedLevel );
				}
			}
		}

	}
}
