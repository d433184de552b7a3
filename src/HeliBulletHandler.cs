using UnityEngine;

public class HeliBulletHandler : MonoBehaviour {


	// Use this for initialization
	void Start () {

		// Bullets remove themselves after 2 seconds whatever they hit.
		Destroy(this.gameObject,2f);


	}
	
	// Update is called once per frame
	void Update () {



	}
}
