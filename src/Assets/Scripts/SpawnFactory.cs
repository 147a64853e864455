/*
 * Each time a countdown of ProductionTime seconds runs out, waits half a second and then creates
 * spawnPrefab at firePoint.
 */
using UnityEngine;
using System.Collections;

public class SpawnFactory : MonoBehaviour {
	

	public float ProductionTime = 5f;
	/// <summary>
	/// Keeps the starting ProductionTime, because ProductionTime itself is counted down and reset
	/// from this value.
	/// </summary>
	private float currentProductionTime;

	public GameObject spawnPrefab;
	public Transform firePoint;

	private int maxAmmo = 1; 
	int currentAmmo;

	Vector3 targetPosition;
	void Start()
	{
		targetPosition = firePoint.position;
		currentProductionTime = ProductionTime;
	}

	// Update is called once per frame
	void Update () {
		// With 5 s, the timer reaches zero after about 5 s, starts DeployTanks and resets to 5.
		// The decrement below then applies in the same frame.
		if (ProductionTime <= 0f) {
			StartCoroutine (DeployTanks ());
			ProductionTime = currentProductionTime;
		}
		ProductionTime -= Time.deltaTime;	
	}

	IEnumerator DeployTanks()
	{
			yield return new WaitForSeconds (0.5f);

			for (int i = 0; i < maxAmmo; i++) {

				// firePoint is put back at the position saved in Start before each spawn. With
				// maxAmmo at 1, each deployment makes one object.
				firePoint.position = targetPosition;
				GameObject bulletGo = Instantiate (spawnPrefab, firePoint.position, firePoint.rotation);
			}
	}
}
