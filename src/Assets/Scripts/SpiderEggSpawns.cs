/*
 * When enabled with spawn set, takes one pooled object by name, places it just below this object,
 * and then deactivates this object.
 */
using UnityEngine;
using System.Collections;

public class SpiderEggSpawns : MonoBehaviour {

    public string name;
    public bool spawn;
	// Use this for initialization
	void OnEnable () {
        if (spawn)
        {
            StartCoroutine(KillOnAnimationEnd());
        }
    }


    private void SpawnEnemy()
    {
        GameObject eggFab = ObjectPooler.SharedInstance.GetPooledObject(name);
        if (eggFab != null)
        {
            // TransformPoint turns the local offset (0, -0.2, 0) into world space, so the drop
            // point follows this object's rotation and scale.
            eggFab.transform.position = transform.TransformPoint(0, -0.2f, 0);
            eggFab.transform.rotation = Quaternion.identity;
            eggFab.SetActive(true);
        }
        else
        {
            Debug.Log("Spawn Enemy NULL " + name);
        }
    }
    IEnumerator KillOnAnimationEnd()
    {
        // The spawn comes after 0.375 s and the deactivation 0.25 s later, 0.625 s in all.
        // Enabling the object again restarts this through OnEnable.
        yield return new WaitForSeconds(0.375f);
        SpawnEnemy();
        yield return new WaitForSeconds(0.25f);
        gameObject.SetActive(false);
    }
}
