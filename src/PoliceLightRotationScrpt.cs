/*
 * Spins the light rig 1.5 degrees about Y each frame and flickers the point light's intensity
 * between 0 and 8 using Perlin noise over time.
 */
using UnityEngine;

public class PoliceLightRotationScrpt : MonoBehaviour
{

    public GameObject PointLight;
    float random;
	void Start () {
	
        // A random noise row per instance keeps separate lights from flickering in step.
        random = Random.Range(0.0f, 65535.0f);
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(0, 1.5f, 0);

        float noise = Mathf.PerlinNoise(random, Time.time);
        PointLight.GetComponent<Light>().intensity = Mathf.Lerp(0.0f, 8.0f, noise);
	}
}
