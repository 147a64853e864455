/*
 * Once its parent EnemyAI is active on enable, keeps taking an enemy by name from the shared
 * object pool and placing it at spawnPoint's position and rotation.
 */
using UnityEngine;
using System.Collections;

public class SingleEnemySpawn : MonoBehaviour {
    public Transform spawnPoint;
    public string name;
    public bool spawn;
    public bool empezo;
    public EnemyAI Padre;
    // Use this for initialization
    void OnEnable() 
    {
        // empezo is cleared on every enable, and CheckTime sets it again. Clearing it from
        // elsewhere ends the loop after the current cycle's second spawn.
        empezo = false;
        if (Padre.isActive)
        {
            StartCoroutine(CheckTime());
        }
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    private void SpawnEnemy()
    {
        GameObject eggFab = ObjectPooler.SharedInstance.GetPooledObject(name);
        if (eggFab != null)
        {
            eggFab.transform.position = spawnPoint.position;
            eggFab.transform.rotation = spawnPoint.rotation;
            eggFab.SetActive(true);
        }
        else
        {
            // A null from the pool only logs the name, and the cycle goes on.
            Debug.Log("Spawn Enemy NULL " + name);
        }
    }
    IEnumerator CheckTime()
    {
        empezo = true;
        while (empezo)
        {
            // Each cycle spawns twice, with waits of 3.5 s and then 2.5 s, so it makes two enemies
            // every 6 s.
            yield return new WaitForSeconds(3.5f);
            SpawnEnemy();

            yield return new WaitForSeconds(2.5f);
            SpawnEnemy();

        }
        
    }
}
