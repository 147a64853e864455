/*
 * Sets the required Light's intensity each frame from Perlin noise, between minIntensity and
 * maxIntensity.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class SoftFlicker : MonoBehaviour {
	
	private float random;

	public float minIntensity = .25f;
	public float maxIntensity = .5f;

	void Start()
	{
		// A random row of the noise field makes each light flicker out of step with the others.
		// Time × 7 sets how fast it flickers.
		random = Random.Range(0.0f, 65535.0f);
	}

	void Update()
	{
		float noise = Mathf.PerlinNoise(random, Time.time * 7);
		GetComponent<Light>().intensity = Mathf.Lerp(minIntensity, maxIntensity, noise);
	}
}
