/*
 * Turns its own game object off timeInactive seconds (1.5 by default) after every enable, so
 * enabling it shows it for only that long.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SetInactive : MonoBehaviour {
    Animator animator;
    public float timeInactive = 1.5f;

    // Use this for initialization
    void Start () {
        animator = GetComponentInChildren<Animator>();
	}

    void OnEnable()
    {
        gameObject.SetActive(true);
        StartCoroutine(FX());
    }

    IEnumerator FX()
    {
        yield return new WaitForSeconds(timeInactive);
        gameObject.SetActive(false);
    }
}
