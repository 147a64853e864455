/*
 * Pooled spawner egg: each time it is enabled it waits 0.295 s, takes one random enemy from the
 * pool by prefab name and places it just below itself, then after 0.25 s more disables itself, or
 * destroys itself when isCinematic is set.
 */
using System.Collections;
using UnityEngine;




public class BossEgg : MonoBehaviour
{

	public bool isCinematic;
	private int randEnemy;
	public GameObject[] enemies;
	public int enemiesArrayNumber = 8;
	public float yMinSpawnPos = -5f;
    public float yMaxSpawnPos = 5f;
    public float xSpawnPos = -10f;

	void OnEnable()
	{
		StartCoroutine(KillOnAnimationEnd());
	}
	
	void SpawnRandom()
    {
        // enemiesArrayNumber is the exclusive upper bound, so it must not exceed enemies.Length.
        randEnemy = Random.Range(0, enemiesArrayNumber);
        

		
		GameObject enemy = ObjectPooler.SharedInstance.GetPooledObject(enemies[randEnemy].name);
		if (enemy != null)
		{
			enemy.transform.position = transform.TransformPoint(0, -0.2f, 0);
			enemy.transform.rotation = Quaternion.identity;
			enemy.SetActive(true);
		}
		else
		{
			Debug.Log("Enemy Egg null " + enemies[randEnemy].name);
		}
    }

	IEnumerator KillOnAnimationEnd()
	{


		yield return new WaitForSeconds(0.295f);
		Debug.Log("Egg Spawn 1 ");
		SpawnRandom();
		Debug.Log("Egg Spawn 2 ");
		yield return new WaitForSeconds(0.25f);
		Debug.Log("Egg Spawn 3 ");
		if(isCinematic == true){
		Destroy(gameObject);}
		gameObject.SetActive(false);
		
		Debug.Log("Egg Spawn 4 ");
	}
}
