/*
 * Keeps a shared pool of inactive copies of configured prefabs so that spawners reuse objects
 * instead of creating new ones. Awake publishes the instance through SharedInstance. Start builds
 * amountToPool copies of each entry. GetPooledObject hands out an inactive copy by prefab name,
 * and grows the pool for entries marked shouldExpand. Every copy tagged Enemy lowers both
 * spawners' EnemiesAlive counters by one, whether it was built in Start or during an expansion.
 * GetPooledObject relies on Start having filled pooledObjects.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ObjectPoolItem
{
    public GameObject objectToPool;
    public int amountToPool;
    public bool shouldExpand;
}

public class ObjectPooler : MonoBehaviour
{
    public static ObjectPooler SharedInstance;
    public List<ObjectPoolItem> itemsToPool;
    public List<GameObject> pooledObjects;

    void Awake()
    {
        SharedInstance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        pooledObjects = new List<GameObject>();

        foreach (ObjectPoolItem item in itemsToPool)
        {
            for(int i = 0; i < item.amountToPool; i++)
            {
                GameObject obj = Instantiate(item.objectToPool);
                obj.SetActive(false);
                pooledObjects.Add(obj);

                if(obj.tag == "Enemy")
                {
                    WaveSpawner.EnemiesAlive--;
                    WaveSpawnerSurvival.EnemiesAlive--;
                }
            }
        }
    }

    public GameObject GetPooledObject(string name)
    {
        for(int i = 0; i < pooledObjects.Count; i++)
        {
            
            // Instantiate names each copy "<prefab>(Clone)", so the lookup adds that suffix to the
            // prefab name. Only inactive copies count as free.
            if(!pooledObjects[i].activeInHierarchy && (pooledObjects[i].name == name + "(Clone)"))
            {
                return pooledObjects[i];
            }
        }
        foreach (ObjectPoolItem item in itemsToPool)
        {
            if (item.objectToPool.name == name && item.shouldExpand)
            {
                GameObject obj = Instantiate(item.objectToPool);
                obj.SetActive(false);
                pooledObjects.Add(obj);

                if (obj.tag == "Enemy")
                {
                    WaveSpawner.EnemiesAlive--;
                    WaveSpawnerSurvival.EnemiesAlive--;
                }

                return obj;
            }
        }

        return null;
    }
}
