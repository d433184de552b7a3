using UnityEngine;

public class Speed : MonoBehaviour {

	public float speed=0.05f;
	// Use this for initialization
	void Start () {
	
	}
	

}
