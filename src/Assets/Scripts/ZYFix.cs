/*
 * Sets z once in Awake to y times porcentaje, so depth follows height: y 4 gives z 2 at 0.5.
 */
using UnityEngine;

public class ZYFix : MonoBehaviour {
	public float porcentaje = .5f;
	// Use this for initialization
	void Awake () {
		transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.y * porcentaje);
	}
}
