/*
 * Runs the loading screen. One coroutine loads the "MainMenu" scene after 5 seconds. Another
 * pulses the child blocks one at a time in turn and restarts itself every half second.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour {

	private int blockNum;
	// Use this for initialization
	void Start () {
		StartCoroutine("animateLoadingBlocks");
		StartCoroutine("replaceScene");
	}
	
	IEnumerator replaceScene(){
		yield return new WaitForSeconds (5);
		print ("Replace Scene");
		Application.LoadLevel("MainMenu");
	}

	IEnumerator animateLoadingBlocks(){
		float time = 1;
		// Needs at least three children, because blockNum cycles through indices 0 to 2.
		Transform child = transform.GetChild(blockNum);
		Hashtable ht = new Hashtable();
		ht.Add("x", 1.4);
		ht.Add("y", 1.4);
		ht.Add("time", time);
		ht.Add("easetype", iTween.EaseType.easeInOutBack);
		iTween.ScaleTo( child.gameObject, ht);
		iTween.ScaleTo( child.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", time, "delay", (time/2), "easetype", iTween.EaseType.easeInOutBack));
		print ("Block Num = " + blockNum);
		// Cycles the pulsed block through 0, 1, 2, 0 and so on.
		if(blockNum == 2){
		    
			blockNum = 0;
		}else{
		    blockNum++;
		}

		iTween.ScaleTo( child.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", time, "delay", (time/2), "easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds(time/2);
		// Each pass starts a fresh coroutine rather than looping, so the pulse repeats every
		// time/2 = 0.5 seconds until the scene changes.
		StartCoroutine("animateLoadingBlocks");
	}
}
