/*
 * A wave as set in the inspector: which prefab, how many, and how many spawn per second.
 */
using UnityEngine;

[System.Serializable]
public class Wave {

    public string name;
    public GameObject enemyPrefab;
    public int count;
    public float rate;
}
