/*
 * Each time this is enabled, spawns the player prefab and then two mechs at fixed positions on a
 * staggered timeline. With the default OdinDelay of 0.2 s, the player appears at 0.2 s, mech2 at
 * 0.4 s and mech1 at 1.1 s. Each re-enable spawns another full set, and the spawned instances are
 * not kept.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MechsSpawner : MonoBehaviour
{
    public GameObject player;
    public GameObject mech1;
    public GameObject mech2;
    public Vector2 playerpos;
    public Vector2 mech1pos;
    public Vector2 mech2pos;
    private int levelReached;

    public float OdinDelay = 0.2f;

    private void OnEnable()
    {
        StartCoroutine(Deployer());
    }

    IEnumerator Deployer()
    {
        yield return new WaitForSeconds(OdinDelay);
        GameObject _player = Instantiate(player,playerpos,Quaternion.identity);

        yield return new WaitForSeconds(0.2f);
        GameObject _mech2 = Instantiate(mech2, mech2pos, Quaternion.identity);

        yield return new WaitForSeconds(0.7f);
        GameObject _mech1 = Instantiate(mech1, mech1pos, Quaternion.identity);
    }
}
