/*
 * Removes its own GameObject waitTime seconds after Start, using a coroutine and DestroyImmediate.
 */
using UnityEngine;
using System.Collections;

public class DestroyObjectAfter : MonoBehaviour {

	public float waitTime = 1f;

	void Start()
		{
		StartCoroutine(waiter());
		}
	
	IEnumerator waiter()
	{
	yield return new WaitForSeconds (waitTime);
	DestroyImmediate (gameObject);
	}
}
