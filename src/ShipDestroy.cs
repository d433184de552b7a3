using UnityEngine;

public class ShipDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		Debug.Log ("enter");
		// Destroys whatever enters this trigger, regardless of tag.
		Destroy (other.gameObject);
	}
}
