/*
 * Spawns one active copy of each Persons entry at start. Persons[i] is placed at the position of
 * personPoints' i-th child with identity rotation. In the levels named Level5, Level8, Level9 and
 * Level10, the first two spawned people then get fixed yaw angles.
 */
using UnityEngine;

public class PersonAreaManager : MonoBehaviour {

    public GameObject personAreas;
    public GameObject personPoints;
    GameObject spawnPoint;
    public GameObject[] Persons; 
	// Use this for initialization
	void Start () {
            // personPoints needs at least as many children as Persons has entries, since GetChild
            // fails for an index past its last child.
            for (int i = 0, len = Persons.Length; i < len; i++)
            {
                spawnPoint = personPoints.transform.GetChild(i).gameObject;
                Vector3 pos = spawnPoint.transform.position;
                GameObject person = Instantiate(Persons[i], pos, Quaternion.identity) as GameObject;
                person.SetActive(true);
                // Level names are compared exactly, and only indices 0 and 1 are turned. For
                // example, in Level9 person 0 faces yaw 200 and person 1 faces yaw 250, while any
                // later person keeps the identity rotation.
                if (Application.loadedLevelName == "Level5")
                {
                    if (i == 0) person.transform.rotation = Quaternion.Euler(0, -80, 0);
                    if (i == 1) person.transform.rotation = Quaternion.Euler(0, -115, 0);
                }
                if (Application.loadedLevelName == "Level8")
                {
                    if (i == 0) person.transform.rotation = Quaternion.Euler(0, 95, 0);
                    if (i == 1) person.transform.rotation = Quaternion.Euler(0, 95, 0);
                }
                if (Application.loadedLevelName == "Level9")
                {
                    if (i == 0) person.transform.rotation = Quaternion.Euler(0, 200, 0);
                    if (i == 1) person.transform.rotation = Quaternion.Euler(0, 250, 0);
                }
                if (Application.loadedLevelName == "Level10")
                {
                    if (i == 0) person.transform.rotation = Quaternion.Euler(0, 200, 0);
                    if (i == 1) person.transform.rotation = Quaternion.Euler(0, 250, 0);
                }

            }                     
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
