/*
 * Drives the pause and game-over menu. Start restores normal time, preloads the game-end
 * interstitial and shows it at once when the game is already over. While either state holds, a
 * left click is raycast through the HUD camera, and the tag of the hit collider picks Resume,
 * Retry or Home. Resume and Home hand the real work to GameController by message, while Retry
 * reloads the current level itself. The pause field records whether the menu was reached by
 * pausing, and it changes what Retry and Home do.
 */
using UnityEngine;

public class PauseOrGameOverLayerScript : MonoBehaviour {

    Ray ray;
    RaycastHit hit;
    public Camera HUDCamera;
    public GameObject PauseButton;
    public GameObject HelpButton;
    public GameObject FireButton;
    public GameObject Slider;
    public GameObject ZoomButton;
    public GameObject ReverseButton;
    public bool pause;
    void Start()
    {
        // Time scale goes back to 1 on every start, so a level reloaded from here does not inherit
        // a slowed or stopped clock.
        Time.timeScale = 1.0f;
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        if (Constants.isGameOver)
        {
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            Debug.Log("Game Over : Levelfail");
        }
    }
	// Update is called once per frame
	void Update () {
        if ((Constants.isGamePaused) || (Constants.isGameOver))
        {
            // pause is only ever set true here and is cleared only by a button press. It therefore
            // still reads true if the game ends after a pause that was never resumed.
            if (Constants.isGamePaused)
            {
                pause = true;
            }
            if (Input.GetMouseButtonDown(0))
            {                
                ray = HUDCamera.ScreenPointToRay(Input.mousePosition);

                if (Physics.Raycast(ray, out hit))
                {
                    // The three tag checks are independent, but one collider carries a single tag,
                    // so at most one branch runs per click.
                    if (hit.collider.tag == "ResumeButton")
                    {
                        pause = false;
                        GameObject.Find("GameController").SendMessage("GameResume");
                        PauseButton.SetActive(true);
                        HelpButton.SetActive(true);
                        Slider.SetActive(true);
                        ReverseButton.SetActive(true);
                        // The fire button comes back only when a sniper or machine gun is flagged;
                        // otherwise it is explicitly hidden.
                        if ((Constants.isSniperGun) || (Constants.isMachineGun))
                        {
                            FireButton.SetActive(true);
                        }
                        else FireButton.SetActive(false);
                        ZoomButton.SetActive(true);
                    }
                    if (hit.collider.tag == "RetryButton" )
                    {
                        // Only a retry from the pause menu shows the interstitial and resets the
                        // time scale before reloading. On game over, the reload happens directly.
                        if (pause)
                        {
							MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
                            pause = false;
                            Time.timeScale = 1.0f;
                            Debug.Log("Pause : Restart");
                        }
                        Debug.Log("GameOver : Restart");
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    if (hit.collider.tag == "HomeButton")
                    {
                        // Leaving for home from pause shows the start interstitial before
                        // GameController is asked to open the main menu.
                        if (pause)
                        {
							MoPubAds.showAd(MoPubAds._interstitialOnStartId);
                            pause = false;
                            Debug.Log("Pause : Home");
                        }
                        Debug.Log("GameOver : Home");
                        GameObject.Find("GameController").SendMessage("GoToMainMenu");
                       
                    }
                }
            }
        }
	}
}
