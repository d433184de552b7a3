/*
 * Handles the HUD pause control. A tap whose HUD-camera ray hits a collider tagged PauseButton
 * asks GameController to pause and hides the reverse, joystick, zoom and weapon-switch controls.
 * The tap only counts while neither game over nor level completed is flagged. Paused performs the
 * same message and hiding for callers that pause from code, with no tap or state check.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

    public Camera HudCamera;
    public GameObject JoyStick;
    public GameObject Slider;
    public GameObject HelpButton;
    public GameObject FireButton;
    public GameObject ZoomButton;
    public GameObject SwitchWeaponButton;
    public GameObject ReverseButton;

	void Start () {
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}

    public void Paused()
    {
        Debug.Log("Games Paused");
        GameObject.Find("GameController").SendMessage("GamePaused");
        ReverseButton.SetActive(false);
        JoyStick.SetActive(false);
        ZoomButton.SetActive(false);
        SwitchWeaponButton.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit pauseHit;
            Ray pauseRay = HudCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(pauseRay, out pauseHit) && pauseHit.transform.tag == "PauseButton"
                && !Constants.isGameOver && !Constants.IsLevelCompleted)
            {
                Debug.Log("Games Paused");
                // The game-end interstitial is requested again on each pause tap, in addition to
                // the request made at start.
                MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
                GameObject.Find("GameController").SendMessage("GamePaused");
                ReverseButton.SetActive(false);
                JoyStick.SetActive(false);
                ZoomButton.SetActive(false);
                SwitchWeaponButton.SetActive(false);
            }
        }
	}
}
