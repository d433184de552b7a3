/*
 * Opens the help screen from either the UI button handler or a click whose ray from HudCamera hits
 * a collider tagged HelpButton; both set Constants.ishelpon and ask the GameController object to
 * show the objective.
 */
using UnityEngine.UI;
using UnityEngine;

public class HelpButtonScript : MonoBehaviour
{
    public Camera HudCamera;

    public GameObject Slider;

    public GameObject ReverseButton;
    public GameObject AimButton;
    public GameObject SniperZoomButton;

    void Start()
    {

    }

    public void HelpButtonClcik()
    {
        Debug.Log("Games Paused");
        Constants.ishelpon = true;
        GameObject.Find("GameController").SendMessage("ShowObjective");
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            Ray ray = HudCamera.ScreenPointToRay(Input.mousePosition);
            // The help button needs a physics collider, since Physics.Raycast hits nothing else.
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.tag == "HelpButton")
                {
                    Debug.Log("Games Paused");
                    Constants.ishelpon = true;
                    GameObject.Find("GameController").SendMessage("ShowObjective");
                  

                }

            }
        }
    }

}
