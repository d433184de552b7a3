/*
 * Fakes lightning on a timer. One second after start, and every 15 seconds after that, it asks the
 * "Lightning" object to play its sound and starts a coroutine. The coroutine flashes EffectLight
 * on and off three times with short random gaps.
 */
using UnityEngine;
using System.Collections;

public class LightningScript : MonoBehaviour {

	public GameObject EffectLight;
	private bool LightningStatus;
	// Use this for initialization
	void Start () {

		// First strike after 1 second, then one every 15 seconds.
		InvokeRepeating("RepeatingFunction", 1,15);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void RepeatingFunction(){

		GameObject.Find("Lightning").SendMessage("Play_Lightning_Sound");
		StartCoroutine(Lightning());
		
	}


	/// <summary>
	/// The whole flicker lasts between 0.25 and 0.7 seconds, adding the random waits, so it
	/// finishes long before the next 15-second strike.
	/// </summary>
	IEnumerator Lightning(){
		EffectLight.SetActive(true);
		yield return new WaitForSeconds(Random.Range(.05f,.1f));
		EffectLight.SetActive(false);
		yield return new WaitForSeconds(Random.Range(.05f,.15f));
		EffectLight.SetActive(true);
		yield return new WaitForSeconds(Random.Range(.05f,.2f));
		EffectLight.SetActive(false);
		yield return new WaitForSeconds(Random.Range(.05f,.15f));
		EffectLight.SetActive(true);
		yield return new WaitForSeconds(Random.Range(.05f,.1f));
		EffectLight.SetActive(false);
		
	}

}
