using UnityEngine;

/// <summary>
/// Moves out to a random point within ±distance of the start and back over each speed seconds, then
/// picks a new point.
/// </summary>
public class Wiggle : MonoBehaviour {

	public AnimationCurve curve;
	public Vector3 distance;
	public float speed;

	private Vector3 startPos,toPos;
	private float timeStart;

	void randomToPos(){
		toPos = startPos;
		toPos.x += Random.Range(-1.0f, 1.0f) * distance.x;
		toPos.y += Random.Range(-1.0f, 1.0f) * distance.y;
		toPos.z += Random.Range(-1.0f, 1.0f) * distance.z;
		
		timeStart = Time.time;
	}

	// Use this for initialization
	void Start () {
		// Captured once, so the object always wiggles around where it started.
		startPos = transform.position;
		randomToPos();
	}
	
	// Update is called once per frame
	void Update () {
		// Runs from 0 to 1 over speed seconds. With speed 2, 1.5 s in gives 0.75. speed must be
		// above 0.
		float frac = ((Time.time - timeStart) / speed);
		float lerp = curve.Evaluate(frac);
		

		// With a linear 0–1 curve, frac 0.25 gives t = 0.5 on the way out and frac 0.75 gives t =
		// 0.5 on the way back. Lerp clamps t to 0..1.
		if (frac > 1) {
			randomToPos();
		} else if (frac < 0.5) {
			//interpolate from start to end
			transform.position = Vector3.Lerp(startPos, toPos, lerp * 2.0f);
		} else {
			//interpolate from end to start
			transform.position = Vector3.Lerp(toPos, startPos, (lerp - 0.5f) * 2.0f);
		}
	}
}
