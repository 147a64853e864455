/*
 * Bobs the object up and down around its starting height on a sine wave. The wave's height and
 * speed are each picked once, at random, from the inspector ranges.
 */
using UnityEngine;

public class FloatBehavior : MonoBehaviour
{
	
	float originalY;
	float floatRange;
	float floatStrength;

	public float floatRangeMIN = 1f;
	public float floatRangeMAX = 1f;

	public float floatStrengthMIN = 15f;
	public float floatStrengthMAX = 15f;

	void Start ()
	{
		originalY = transform.position.y;
		floatRange = Random.Range(floatRangeMIN,floatRangeMAX);
		floatStrength = Random.Range(floatStrengthMIN,floatStrengthMAX);
	}

	// Update is called once per frame
	void Update () {
		// Only y is rewritten, so movement on x and z is kept. With range 1 and strength 15, y
		// swings ±1 around originalY about every 0.42 s.
		transform.position = new Vector3 (transform.position.x, originalY + ((float)System.Math.Sin (Time.time * floatStrength) * floatRange), transform.position.z);
	}
}
