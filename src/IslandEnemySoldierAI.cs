using UnityEngine;

/// <summary>
/// Has no behaviour; island soldiers are driven by NavmeshAgentScript.
/// </summary>
public class IslandEnemySoldierAI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
