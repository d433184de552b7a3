using UnityEngine;

public class ShipsFiringScript : MonoBehaviour {

	 /// <summary>
	 /// Declared range of 700 that nothing here reads.
	 /// </summary>
	 float Range = 700;
	// Use this for initialization

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
