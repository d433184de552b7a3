/*
 * Chooses the player's boat at start from the saved weapon preference, activating it and setting
 * the matching Constants flag. BackToSniperView later ends a slowdown and restores the HUD.
 */
using UnityEngine;
using System.Collections;

public class PoliceBoatSelection : MonoBehaviour {


    public GameObject BoatWithMachineGun;
    public GameObject BoatWithSniperGun;
    public GameObject SniperviewImage;
	// Use this for initialization
	void Start () {
        // GetInt returns 0 when the key is missing, so a fresh install gets the machine gun. Any
        // nonzero value selects the sniper.
        if (PlayerPrefs.GetInt(Constants.PLAYER_PREF_CURRENT_LEVEL_WEAPON) == 0)
        {
            BoatWithMachineGun.SetActive(true);
            Constants.isMachineGun = true;
        }
        else
        {
            BoatWithSniperGun.SetActive(true);
            Constants.isSniperGun = true;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void BackToSniperView()
    {
        StartCoroutine(TimeReset());       
    }

    IEnumerator TimeReset()
    {
        // WaitForSeconds counts scaled time, so while the game is slowed the real delay exceeds
        // two seconds. Only after it does the sniper overlay return if zoomed, time reset to 1 and
        // the HUD show again.
        yield return new WaitForSeconds(2.0f);
        if (Constants.isGameZoom)
        {
            SniperviewImage.SetActive(true);
        }        
        Time.timeScale = 1.0f;
        Constants.isGameSlow = false;
        GameObject.Find("GameController").SendMessage("ShowHUDLayer");
    }
}
