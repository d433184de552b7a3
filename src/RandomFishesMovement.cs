/*
 * Spawns a random fish and a mine while this object is below y 75, at most one of each per three
 * seconds. Each coroutine spawns immediately, then clears its flag after the wait so Update can
 * start it again.
 */
using UnityEngine;
using System.Collections;

public class RandomFishesMovement : MonoBehaviour {

    bool isInstantiate;
    bool isMineInstantiate;
    public GameObject[] Fishes;
    public GameObject Mine;
    public GameObject [] SpawnPosition;
	void Start () {	
        isInstantiate = false;
        isMineInstantiate = false;
	}
	
	// Update is called once per frame
	void Update () {
        if ((gameObject.transform.position.y < 75))
        {
            if (!isInstantiate)
            {
                isInstantiate= true;
                StartCoroutine(InstantiateModeEnable());
            }

            if (!isMineInstantiate)
            {
                isMineInstantiate = true;
                StartCoroutine(MineInstantiateModeEnable());                                       
            }            
        }
	}
    IEnumerator InstantiateModeEnable()
    {
        // Integer Random.Range excludes its maximum, so Fishes needs 24 entries and SpawnPosition
        // 2. Only spawn points 0 and 1 are ever used.
        GameObject FishNew = Instantiate(Fishes[Random.Range(0, 24)], SpawnPosition[Random.Range(0, 2)].transform.position, transform.rotation) as GameObject;
        yield return new WaitForSeconds(3);
        isInstantiate = false;
    }
    IEnumerator MineInstantiateModeEnable()
    {
        // The mine is offset from the spawn point by −200 to 199 in x, 20 down and 500 along world
        // z.
        GameObject MineNew = Instantiate(Mine, SpawnPosition[Random.Range(0, 2)].transform.position + new Vector3(Random.Range(-200, 200), -20, 500), transform.rotation) as GameObject;
        yield return new WaitForSeconds(3);
        isMineInstantiate = false;
    }
}
