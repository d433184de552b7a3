/*
 * Plays the thunder clip for the lightning effect. At start it reads the music setting and plays
 * or stops this object's AudioSource to match. Play_Lightning_Sound plays the clip only if music
 * was on when the scene started.
 */
using UnityEngine;

public class LightningSound : MonoBehaviour {

	public AudioClip LightningSound1;

	private bool isMusic = true;

	// Use this for initialization
	void Start () {
				// Only a stored value of exactly 1 counts as music on; any other value turns it
				// off.
				if (PlayerPrefs.GetInt (Constants.GAME_MUSIC) == 1) {
						GetComponent<AudioSource>().Play();
						isMusic = true;
				} else {
						GetComponent<AudioSource>().Stop();
						isMusic = false;
				}
	}
		
	// Update is called once per frame
	void Update () {
	}

	public void Play_Lightning_Sound(){
			if (isMusic) {
				GetComponent<AudioSource>().PlayOneShot ( LightningSound1);
			}
		}

}
